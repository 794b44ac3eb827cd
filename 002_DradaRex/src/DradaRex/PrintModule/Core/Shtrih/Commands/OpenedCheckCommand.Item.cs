/*
 * Both opened-check command types read their base parameters first, then the item fields, from the
 * same sequential request stream.
 */
namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    internal abstract partial class OpenedCheckCommand
    {
        protected override void ParseParameters()
        {
            base.ParseParameters();
            // Must follow the base call, because reads continue where the base call stopped.
            ParseItem();
        }
    }

    internal partial class OpenedReturnRececeryCommand
    {
        protected override void ParseParameters()
        {
            base.ParseParameters();
            ParseItem();
        }
    }

    /// <summary>
    /// Команда регистрации позиции, которую видят перехватчики.
    /// </summary>
    internal interface IInterceptCommand
    {
    }
}
