#region Using Directives

using DradaRex.PrintModule.Core.Bases;
using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.LowFunctions;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Responses;

#endregion
namespace DradaRex.PrintModule.Core.Commands.BuildIn
{
    /// <summary>
    /// Запрос параметров текущей смены
    /// </summary>
    [FrInfo(0xFF40, "Запрос параметров текущей смены", InterceptorType.None, "1.16")]
    class ReportCurrentShiftParamCommand : Command
    {
        public ReportCurrentShiftParamCommand(CommandQueue queue, MessageOut data)
            : base(queue, data)
        {
            FlagsNeeded.Add(FrCondition.ShiftOpened);
        }

    }
}
