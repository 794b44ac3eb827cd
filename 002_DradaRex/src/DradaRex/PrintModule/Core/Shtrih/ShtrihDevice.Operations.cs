using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Bases;
using DradaRex.PrintModule.Core.Shtrih.Information;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// ФР для встроенных команд операций (FF46): его таблицы налогов и отделов, версия ФФД и условие его документа.
    /// </summary>
    internal partial class ShtrihDevice
    {
        private RegInformation _regInformation;

        /// <summary>Сведения регистрации ФР: таблицы налоговых групп и отделов</summary>
        public RegInformation RegInformation
        {
            get { return _regInformation ?? (_regInformation = new RegInformation(this)); }
        }

        /// <summary>Сведения об устройстве: ФР работает по ФФД 1.05, цены — в сотых долях (как у 0x80–0x83)</summary>
        public FrDeviceInfo DevInfo
        {
            get { return new FrDeviceInfo { FFDVersion = new FFDVersion(FFDVersion.V105, DeviceState.CasheboxManager.StatePOS.SumDevisor) }; }
        }

        /// <summary>
        /// Условие документа ФР: открытый чек — условие его типа операции; без чека — открытая смена, если она открыта
        /// </summary>
        public FrConditionState FLG
        {
            get
            {
                var receipt = DeviceState.Receipt;
                if (receipt != null)
                    return OperationCondition(receipt.OperationType);
                return DeviceState.CasheboxManager.StatePOS.IsSessionOpened ? FrCondition.ShiftOpened : FrCondition.None;
            }
        }

        /// <summary>Условие открытого чека операции этого типа</summary>
        public static FrCondition OperationCondition(OperationTypeEnum operationType)
        {
            switch (operationType)
            {
                case OperationTypeEnum.Income:
                    return FrCondition.PaymentByCash;
                case OperationTypeEnum.IncomeReturn:
                    return FrCondition.PaymentByElectrical;
                case OperationTypeEnum.Expense:
                    return FrCondition.PaymentByPrepaid;
                default:
                    return FrCondition.PaymentByCredit;
            }
        }
    }
}
