#region Using Directives

using DradaRex.PrintModule.Core.Bases;
using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.LowFunctions;
using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using System;
using DradaRex.PrintModule.Core.Serial;

#endregion

namespace DradaRex.PrintModule.Core.Commands.BuildIn
{
    /// <summary>
    /// Короткий запрос состояния
    /// </summary>
    [FrInfo(0x0010, "Короткий запрос состояния", InterceptorType.None, "1.12")]
    class GetStatusCommand : SimpleReportCommand<StatusResponseCollection>
    {
        public GetStatusCommand(CommandQueue queue, MessageOut data) : base(queue, data)
        {
            FlagsNeeded.Add(FrCondition.ShiftOpened);
        }

        protected override void ExecuteCase()
        {
            base.ExecuteCase();
            if (FlagsRequested == FrCondition.CaseCoverOpened)
            {
                CurrentCondition = ReadCondition();
            }
        }

        protected override MessageOut GetAnswer()
        {
            var bf = BitConverter.GetBytes(FR.DeviceMetrics.OperationCount);
            return new MessageOut(data.Command, new Payload().Add(Messages.NoError.Code)
                .Add(((ResponseCollection)Response).OperatorNumber)
                .Add((ushort)FR.DeviceMetrics)
                .Add(CurrentCondition?.Mode ?? FR.DeviceMetrics.Mode)
                .Add((byte)FR.DeviceMetrics)
                .Add(bf[0x0])
                .Add((byte)0x9F)
                .Add((byte)0xDB)
                .Add(Messages.NoError.Code)
                .Add(Messages.NoError.Code)
                .Add(bf[0x1])
                .Add(new byte[3])
                .Bytes);

        }

        protected override void LogAnswer(MessageOut answer)
        {
            Logger.Debug(string.Format("\n[{0} {1}]\nX {2}\nT {3}\nA {4}"
                , FR.DeviceMetrics.Flags.ToString(), FR.DeviceMetrics.Flags.ToString()
                , FR.DeviceMetrics.DeviceFirmwareMajor, FR.DeviceMetrics.DeviceFirmwareMinor
                , FR.DeviceMetrics.DeviceFirmwareDate.ToString()));
        }
    }
}
