using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Models.App;
using DradaRex.PrintModule.DAL.Models.Check;

namespace DradaRex.ServiceContracts.App.AcceptOfflineOrders
{
    /// <summary>Запрос сведений о текущей смене (отчёт без связи)</summary>
    internal class GetCurrentShiftInfo_Request
    {
    }

    /// <summary>Сведения о текущей смене, посчитанные по регистрам ФР: X-отчёт без связи</summary>
    internal class GetCurrentShiftInfo_Ok_Value
    {
        public ReportTypeEnum Type { get; set; }

        public int ShiftNumber { get; set; }

        public int ReportNumber { get; set; }

        public DateTime StartOn { get; set; }

        public DateTime? CloseOn { get; set; }

        public DateTime ReportOn { get; set; }

        public bool OfflineMode { get; set; }

        public bool CashboxOfflineMode { get; set; }

        public DateTime? StartOfflineMode { get; set; }

        public GetCurrentShiftInfo_Ok_Value_Section[] Sections { get; set; }

        public GetCurrentShiftInfo_Ok_Value_Modificator[] Modificators { get; set; }

        public GetCurrentShiftInfo_Ok_Value_Tax[] Taxes { get; set; }

        public GetCurrentShiftInfo_Ok_Value_Section_Item Sell { get; set; }

        public GetCurrentShiftInfo_Ok_Value_Section_Item Buy { get; set; }

        public GetCurrentShiftInfo_Ok_Value_Section_Item ReturnSell { get; set; }

        public GetCurrentShiftInfo_Ok_Value_Section_Item ReturnBuy { get; set; }

        public Dictionary<MoneyPlacementTypeEnum, GetCurrentShiftInfo_Ok_Value_MoneyPlacementOperation> MoneyPlacementOperations { get; set; }

        public decimal SumInCashbox { get; set; }

        /// <summary>Выручка: продажи − покупки + возвраты покупок − возвраты продаж</summary>
        public decimal Revenue { get; set; }

        /// <summary>Необнуляемые суммы на начало смены</summary>
        public GetCurrentShiftInfo_Ok_Value_Current StartNonNullable { get; set; }

        /// <summary>Необнуляемые суммы на момент отчёта</summary>
        public GetCurrentShiftInfo_Ok_Value_Current EndNonNullable { get; set; }
    }

    /// <summary>Суммы по типам операций</summary>
    internal class GetCurrentShiftInfo_Ok_Value_Current
    {
        public decimal Sell { get; set; }

        public decimal Buy { get; set; }

        public decimal ReturnSell { get; set; }

        public decimal ReturnBuy { get; set; }
    }

    /// <summary>Отдел: итоги по типам операций</summary>
    internal class GetCurrentShiftInfo_Ok_Value_Section
    {
        public string Name { get; set; }

        public Dictionary<OperationTypeEnum, SectionReportDAL> Operations { get; } = new Dictionary<OperationTypeEnum, SectionReportDAL>();
    }

    /// <summary>Скидки или надбавки: итоги по типам операций</summary>
    internal class GetCurrentShiftInfo_Ok_Value_Modificator
    {
        public ModifierTypeEnum Type { get; set; }

        public Dictionary<OperationTypeEnum, SectionReportDAL> Operations { get; } = new Dictionary<OperationTypeEnum, SectionReportDAL>();
    }

    /// <summary>Налог по ставке и типу операции</summary>
    internal class GetCurrentShiftInfo_Ok_Value_Tax
    {
        public TaxTypeEnum Type { get; set; }

        public byte Percent { get; set; }

        public OperationTypeEnum OperationType { get; set; }

        public decimal Amount { get; set; }

        public decimal Turnover { get; set; }
    }

    /// <summary>Тип операции: чеков за смену и всего, оплаты по видам, принято и сдача</summary>
    internal class GetCurrentShiftInfo_Ok_Value_Section_Item
    {
        public int Count { get; set; }

        public int TotalCount { get; set; }

        public PaymentTypeReportDAL[] PaymentsByTypesApiModel { get; set; }

        public decimal Taken { get; set; }

        public decimal Change { get; set; }
    }

    /// <summary>Внесения или выплаты: сумма и число за смену, число всего</summary>
    internal class GetCurrentShiftInfo_Ok_Value_MoneyPlacementOperation
    {
        public decimal Amount { get; set; }

        public int Count { get; set; }

        public long TotalCount { get; set; }
    }
}
