/*
 * Holds the figures an X- or Z-report prints: shift number and times, per-operation summaries for
 * Sell, Buy, ReturnSell and ReturnBuy, non-nullable sums at start and end, money placements,
 * per-section totals and the cash in the box. Report builders read it, and Revenue is derived from
 * the Sell and ReturnSell summaries.
 */
using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.PrintModule.Core.Commands
{
    /// <summary>Данные X- или Z-отчёта для печати: смена, итоги операций, необнуляемые суммы, внесения и выплаты, секции</summary>
    internal class ReportTemplateData
    {
        /// <summary>
        /// Every summary, sums holder and dictionary starts as an empty instance, so builders can
        /// read them without null checks unless a setter later assigns null.
        /// </summary>
        public ReportTemplateData()
        {
            Sell = new OperationTypeSummaryApiModel();
            Buy = new OperationTypeSummaryApiModel();
            ReturnSell = new OperationTypeSummaryApiModel();
            ReturnBuy = new OperationTypeSummaryApiModel();
            StartNonNullable = new NonNullableSumsData();
            EndNonNullable = new NonNullableSumsData();
            MoneyPlacementOperations = new Dictionary<MoneyPlacementTypeEnum, MoneyPlacementTemplateData>();
            Sections = new Dictionary<int, Dictionary<OperationTypeEnum, OperationTotalData>>();
        }

        public ReportTypeEnum Type { get; set; }

        public int ShiftNumber { get; set; }

        public DateTime StartOn { get; set; }

        public DateTime? CloseOn { get; set; }

        public DateTime ReportOn { get; set; }

        public bool OfflineMode { get; set; }

        public OperationTypeSummaryApiModel Sell { get; set; }

        public OperationTypeSummaryApiModel Buy { get; set; }

        public OperationTypeSummaryApiModel ReturnSell { get; set; }

        public OperationTypeSummaryApiModel ReturnBuy { get; set; }

        public NonNullableSumsData StartNonNullable { get; set; }

        public NonNullableSumsData EndNonNullable { get; set; }

        public Dictionary<MoneyPlacementTypeEnum, MoneyPlacementTemplateData> MoneyPlacementOperations { get; set; }

        /// <summary>Итоги операций по секциям (отделам), по номеру секции</summary>
        public Dictionary<int, Dictionary<OperationTypeEnum, OperationTotalData>> Sections { get; set; }

        public decimal SumInCashbox { get; set; }

        /// <summary>Выручка: продажи за вычетом возвратов продаж</summary>
        public decimal Revenue
        {
            // Net sales taken minus change, less net return-sell taken minus change. For example,
            // Sell taken 1000 and change 50 with ReturnSell taken 200 and change 0 gives 950 − 200
            // = 750.
            get { return (decimal)(Sell.Taken - Sell.Change - (ReturnSell.Taken - ReturnSell.Change)); }
        }
    }

    /// <summary>
    /// Four totals, one per operation type; a report keeps two of these, StartNonNullable and
    /// EndNonNullable.
    /// </summary>
    internal class NonNullableSumsData
    {
        public decimal Sell { get; set; }

        public decimal Buy { get; set; }

        public decimal ReturnSell { get; set; }

        public decimal ReturnBuy { get; set; }
    }
}
