using System.Drawing;

namespace DradaRex.PrintModule.Window.Properties
{
    /// <summary>Ресурсы окна.</summary>
    internal static class Resources
    {
        /// <summary>Значок программы в трее.</summary>
        internal static Icon icon => SystemIcons.Application;
    }
}
