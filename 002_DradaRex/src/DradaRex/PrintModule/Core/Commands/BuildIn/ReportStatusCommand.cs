#region Using Directives

using System;
using System.Collections;
using DradaRex.PrintModule.Core.Bases;
using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.LowFunctions;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Finance;
using DradaRex.PrintModule.Core.Shtrih.Responses;

#endregion
namespace DradaRex.PrintModule.Core.Commands.BuildIn
{
    /// <summary>
    /// Расширенный запрос
    /// </summary>
    [FrInfo(0x00F7, "Расширенный запрос", InterceptorType.None, "1.16")]
    class ReportStatusCommand : Command
    {
        private byte msgNum;
        private byte[] reserved;

        public byte MessageNumber
        {
            get { return msgNum; }
            set { msgNum = value; }
        }

        public byte[] Reserved
        {
            get { return reserved; }
            set { reserved = value; }
        }

        public ReportStatusCommand(CommandQueue queue, MessageOut data)
            : base(queue, data)
        {
            FlagsNeeded.Add(FrCondition.ShiftOpened);
            FlagsNeeded.Remove(FrCondition.NotPaperOut);
        }

        protected override void ExecuteCase()
        {
            base.ExecuteCase();
            if (FlagsRequested == FrCondition.CaseCoverOpened)
            {
                CurrentCondition = ReadCondition();
            }
        }

        protected override void ExtractParams()
        {
            base.ExtractParams();
            MessageNumber = ExtractIntFromPassword();
            Reserved = ExtractBytesFromPassword();
        }

        protected override MessageOut GetAnswer()
        {
            FR FRDev = FR.DeviceMetrics;
            System.Collections.BitArray frFlag = new System.Collections.BitArray(64, false);

            frFlag.Set(0, FRDev.Flags.HasFlag(FrFlag.OperationJournalRoll)); // рулон операционного журнала
            frFlag.Set(1, FRDev.Flags.HasFlag(FrFlag.NotPaperNearEnd)); // бумага не близка к концу
            frFlag.Set(2, FRDev.Flags.HasFlag(FrFlag.OperationJournalHasPaper)); // бумага в операционном журнале
            frFlag.Set(3, FRDev.Flags.HasFlag(FrFlag.NotPaperOut)); // бумага не закончилась
            frFlag.Set(4, FRDev.Flags.HasFlag(FrFlag.CaseCoverOpened)); // крышка корпуса открыта
            frFlag.Set(5, FRDev.Flags.HasFlag(FrFlag.ControlTapeThermalHeadLowered)); // термоголовка опущена
            frFlag.Set(6, FRDev.Flags.HasFlag(FrFlag.PaperFixated)); // бумага зафиксирована
            frFlag.Set(7, FRDev.Flags.HasFlag(FrFlag.TopSensorExist)); // есть верхний датчик
            frFlag.Set(8, FRDev.Flags.HasFlag(FrFlag.BottomSensorExist)); // есть нижний датчик
            frFlag.Set(15, FRDev.Flags.HasFlag(FrFlag.MoneyBoxOpened)); // денежный ящик открыт

            frFlag.Set(13, true);
            bool UsingBlankJournal = true;
            frFlag.Set(43, UsingBlankJournal);
            bool UsingFiscalMemory = true;
            frFlag.Set(47, UsingFiscalMemory);
            byte opState = 0x00;
            byte SubState = 0x00;
            byte OperationMode = 0x01;
            byte ModeHi = 0x0C;
            byte ModeLo = 0x0C;
            byte ErrorCode = 0x00;
            byte ShopCode = 0x00;
            byte[] Today = new byte[4];
            byte[] UniSoft = new byte[] { 0x00, 0x00, 0x00, 0x1E };
            byte devFlags = 0x00;
            byte RRRR = 0x00;
            byte[] Sixtyeighth = new byte[2];
            byte Sixtyonst = 0x28;
            byte Reserve = 0x00;
            byte[] Sixtysixth = new byte[2];
            return new MessageOut(data.Command,
                new Payload()
                    .Add(Messages.NoError.Code)
                    .Add(BitArrayConverter.ToBytes(frFlag))
                    .Add(opState)
                    .Add(SubState)
                    .Add(OperationMode)
                    .Add(ModeHi)
                    .Add(ModeLo)
                    .Add(ErrorCode)
                    .Add(ShopCode)
                    .Add(Today)
                    .Add(UniSoft)
                    .Add(devFlags)
                    .Add(RRRR)
                    .Add(Sixtyeighth)
                    .Add(Sixtyonst)
                    .Add(Reserve)
                    .Add(Sixtysixth)
                    .Bytes);
        }

        protected override void LogAnswer(MessageOut answer)
        {
            Logger.Debug(string.Format("Прошивка ККТ: {0}\nНеобходимые для подключения: {1}\nПрошивка кассы: {2:D2}.{3:D2}\n[{4}]"
                , FR.DeviceMetrics.Flags.ToString(), FR.DeviceMetrics.Flags.ToString()
                , FR.DeviceMetrics.DeviceFirmwareMajor, FR.DeviceMetrics.DeviceFirmwareMinor
                , FR.DeviceMetrics.DeviceFirmwareDate.ToString()));
        }

    }
}
