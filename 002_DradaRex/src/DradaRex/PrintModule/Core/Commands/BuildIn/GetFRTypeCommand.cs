#region Using Directives

using DradaRex.PrintModule.Core.Bases;
using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.LowFunctions;
using DradaRex.PrintModule.Core.Serial;
using DradaRex.PrintModule.Core.Shtrih.Enums;

#endregion

namespace DradaRex.PrintModule.Core.Commands.BuildIn
{
    /// <summary>
    /// Получить тип устройства
    /// </summary>
    [FrInfo(0x00FC, "Получить тип устройства", InterceptorType.None, "1.12")]
    class GetFRTypeCommand : Command
    {
        public GetFRTypeCommand(CommandQueue queue, MessageOut data) : base(queue, data)
        {
            FlagsNeeded.Add(FrCondition.ShiftOpened);
        }

        protected override MessageOut GetAnswer()
        {
            return new MessageOut(data.Command, new Payload().Add(Messages.NoError.Code)
                .Add(FR.DeviceMetrics.DeviceType)
                .Add(FR.DeviceMetrics.DeviceSubType)
                .Add((byte)FR.DeviceMetrics.Major)
                .Add((byte)FR.DeviceMetrics.Minor)
                .Add(FR.DeviceMetrics.DeviceModel)
                .Add(FR.DeviceMetrics.Language)
                .Add(BitConverterExtension.GetLittleBytes(FR.DeviceMetrics.DeviceName, FR.DeviceMetrics))
                .Bytes);
        }
    }
}
