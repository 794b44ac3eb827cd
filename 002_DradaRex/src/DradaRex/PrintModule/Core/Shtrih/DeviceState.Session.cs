using System;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Contracts;
using DradaRex.PrintModule.Core.Shtrih.Base;

namespace DradaRex.PrintModule.Core.Shtrih
{
    partial class DeviceState
    {
        /// <summary>Показатели ФР: режим, смена, заводской номер, ИНН</summary>
        public DeviceMetrics Metrics { get; private set; }

        /// <summary>Регистрационный номер ККТ из сведений облака о кассе</summary>
        public string RegistrationNumber { get; set; }

        /// <summary>Регистры ФН: итоги, ИНН, регистрационный номер, смена</summary>
        public RegisterSet Registers
        {
            get { return new RegisterSet(this); }
        }

        /// <summary>ЭКЛЗ эмулируемого ФР всегда на месте</summary>
        public bool IsEklzAvailable
        {
            get { return true; }
        }

        /// <summary>Связывает состояние с показателями ФР</summary>
        public void Attach(DeviceMetrics metrics)
        {
            Metrics = metrics;
            CasheboxManager.StatePOS.Metrics = metrics;
        }
    }

    partial class CasheboxManager
    {
        /// <summary>Денежный регистр «внесения за смену»</summary>
        public const byte ShiftDepositsRegister = 242;

        /// <summary>Денежный регистр «выплаты за смену»</summary>
        public const byte ShiftWithdrawalsRegister = 243;

        /// <summary>Наличные в кассе</summary>
        public decimal Cash
        {
            get { return GetCashRegValue(ShtrihDevice.CashRegister).Value; }
            set { CashRegisters[ShtrihDevice.CashRegister] = value; }
        }

        /// <summary>Копия денежных и операционных регистров (регистры смены, какими они были до гашения Z-отчётом)</summary>
        public CasheboxManager CopyRegisters()
        {
            var copy = new CasheboxManager();
            foreach (var register in CashRegisters)
                copy.CashRegisters.Add(register.Key, register.Value);
            foreach (var register in OperRegisters)
                copy.OperRegisters.Add(register.Key, register.Value);
            return copy;
        }

        /// <summary>Проводит внесение или выплату, принятую облаком; наличные в кассе — из его ответа</summary>
        public void PlaceMoney(MoneyPlacementTypeEnum type, decimal sum, decimal cashAfter)
        {
            var register = type == MoneyPlacementTypeEnum.Withdrawal ? ShiftWithdrawalsRegister : ShiftDepositsRegister;
            CashRegisters[register] = GetCashRegValue(register).Value + sum;
            var count = type == MoneyPlacementTypeEnum.Withdrawal ? ReportSettings.WithdrawalCountRegister : ReportSettings.DepositCountRegister;
            OperRegisters[count] = (ushort)(GetOperReg(count).Value + 1);
            Cash = cashAfter;
            if (!StatePOS.IsSessionOpened)
                StatePOS.OpenSession(DateTime.Now);
        }
    }

    partial class StatePOS
    {
        /// <summary>Режим ФР: 2 — смена открыта, 3 — открыта более 24 часов, 8 — открыт документ</summary>
        internal DeviceMetrics Metrics { get; set; }

        /// <summary>Смена открыта</summary>
        public bool IsSessionOpened
        {
            get { return Metrics.Mode == 2 || Metrics.Mode == 3 || Metrics.Mode == 8; }
        }

        /// <summary>Режим ФР в его показателях</summary>
        private void SetMode(byte mode)
        {
            if (Metrics != null)
                Metrics.Mode = mode;
        }

        /// <summary>Закрывает смену с её номером</summary>
        public void CloseSession(ushort shiftNumber)
        {
            CloseSession();
            Metrics.ShiftNumber = shiftNumber;
        }
    }
}
