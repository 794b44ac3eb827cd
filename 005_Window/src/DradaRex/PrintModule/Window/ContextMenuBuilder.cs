using System.Windows.Forms;

namespace DradaRex.PrintModule.Window
{
    /// <summary>Меню значка в трее (то же, что строит <see cref="TrayMenuBuilder"/>).</summary>
    internal static class ContextMenuBuilder
    {
        public static ContextMenu Build(ApplicationMenuSet cashboxService, ApplicationUpdaterSet observer)
        {
            return TrayMenuBuilder.CreateContextMenu(cashboxService, observer);
        }
    }
}
