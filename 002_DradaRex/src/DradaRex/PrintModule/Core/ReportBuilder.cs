/*
 * Builds shift reports for the receipt printer as text lines added through the base builder's Add
 * and AddSeparatorLine. The header reads UserData, so FillModel must run before it; until then an
 * empty ReportUserData is used, which prints shift number 0. ReportUserData and the summary
 * classes hold the figures by operation type, section, tax rate and modifier. ToSummary reduces a
 * cloud operation summary to a count and a net amount.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Comparers;
using DradaRex.PrintModule.DAL.Discount;
using DradaRex.Resources;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Построитель отчёта смены на принтере чека: данные отчёта (<see cref="UserData"/>), заголовок с номером смены,
    /// итоги операций по видам, подвал.
    /// </summary>
    internal abstract class ReportBuilder : PrintBuilder
    {
        protected ReportBuilder(ReceiptContext receipt)
            : base(receipt)
        {
            // Starts with an empty data set, so the builder can run before FillModel with shift
            // number 0.
            UserData = new ReportUserData();
        }

        protected ReportUserData UserData { get; private set; }

        /// <summary>
        /// Replaces the whole data object rather than merging into it, and returns the same builder
        /// so calls can be chained.
        /// </summary>
        public ReportBuilder FillModel(ReportUserData data)
        {
            UserData = data;
            return this;
        }

        protected void AddHeader(string title)
        {
            // The title and the upper-cased shift-number line are framed by two '=' separators.
            AddSeparatorLine('=');
            Add(line => line.AddTitle(title));
            Add(line => line.AddLabel(NameResource.ReportZXShiftNumber.ToUpper()).AddValue(UserData.ShiftNumber.ToString()));
            AddSeparatorLine('=');
        }

        protected void AddOperations(Dictionary<OperationTypeEnum, OperationSummary> operations)
        {
            // Print order comes from OperationTypeComparer, not from the dictionary, so callers
            // may pass operations in any order. An empty dictionary prints nothing.
            foreach (var operation in operations.OrderBy(item => item.Key, new OperationTypeComparer()))
            {
                // Each line joins the count and the upper-cased plural name through
                // TotalOperationMessage. The amount always has two decimals and a dot, whatever
                // the current culture: 1234.5 prints as 1234.50 and 0 as 0.00.
                Add(line => line.AddLabel(string.Format(CommonResource.TotalOperationMessage, operation.Value.Count, Name(operation.Key).ToUpper()))
                    .AddValue(operation.Value.Amount.ToString("0.00", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>Название операций во множественном числе</summary>
        private static string Name(OperationTypeEnum operation)
        {
            // Only Sell, Buy and ReturnSell are tested. Every other operation type, not just
            // ReturnBuy, gets the return-purchases name.
            return operation == OperationTypeEnum.Sell ? CommonResource.SalesPlural : operation == OperationTypeEnum.Buy ? CommonResource.PurchasesPlural
                : operation == OperationTypeEnum.ReturnSell ? CommonResource.ReturnSalesPlural : CommonResource.ReturnPurchasesPlural;
        }

        protected void AddTotals(OperationSummary sell, OperationSummary buy, OperationSummary returnSell, OperationSummary returnBuy)
        {
            // All four kinds are always printed, zero ones included, and AddOperations then sorts
            // them with the comparer.
            AddOperations(new Dictionary<OperationTypeEnum, OperationSummary> {
                { OperationTypeEnum.Sell, sell }, { OperationTypeEnum.Buy, buy }, { OperationTypeEnum.ReturnSell, returnSell }, { OperationTypeEnum.ReturnBuy, returnBuy }
            });
        }

        /// <summary>Подвал документа, сформированного без связи</summary>
        protected void AddFooter()
        {
            // The offline footer is a '-' rule and a fixed note, with no registration number.
            AddSeparatorLine('-');
            Add(line => line.AddLabel(CommonResource.DocumentGeneratedOffline));
        }

        /// <summary>Подвал с регистрационным номером кассы</summary>
        protected void AddFooter(string registrationNumber)
        {
            AddSeparatorLine('-');
            // A null registration number prints as an empty value instead of failing.
            Add(line => line.AddLabel(NameResource.CashboxCodeSRC).AddValue(registrationNumber ?? string.Empty));
        }
    }

    /// <summary>Данные отчёта смены: итоги операций, секции, налоги, скидки и надбавки</summary>
    internal class ReportUserData
    {
        public ReportUserData()
        {
            // Every summary and list starts non-null, so report code can read them without null
            // checks. The lists have private setters, so they can only be filled, not replaced.
            Sell = new OperationTypeSummaryApiModel();
            Buy = new OperationTypeSummaryApiModel();
            ReturnSell = new OperationTypeSummaryApiModel();
            ReturnBuy = new OperationTypeSummaryApiModel();
            Sections = new List<SectionSummary>();
            Taxes = new List<TaxSummary>();
            Modificators = new List<ModifierSummary>();
        }

        public int ShiftNumber { get; set; }

        public bool OfflineMode { get; set; }

        public OperationTypeSummaryApiModel Sell { get; set; }

        public OperationTypeSummaryApiModel Buy { get; set; }

        public OperationTypeSummaryApiModel ReturnSell { get; set; }

        public OperationTypeSummaryApiModel ReturnBuy { get; set; }

        public List<SectionSummary> Sections { get; private set; }

        public List<TaxSummary> Taxes { get; private set; }

        public List<ModifierSummary> Modificators { get; private set; }
    }

    /// <summary>Итоги операций секции (отдела)</summary>
    internal class SectionSummary
    {
        public SectionSummary()
        {
            Operations = new Dictionary<OperationTypeEnum, OperationSummary>();
        }

        public int Code { get; set; }

        public Dictionary<OperationTypeEnum, OperationSummary> Operations { get; private set; }
    }

    /// <summary>Налог операций одного вида по ставке</summary>
    internal class TaxSummary
    {
        public OperationTypeEnum OperationType { get; set; }

        public int Type { get; set; }

        public decimal Percent { get; set; }

        public decimal Amount { get; set; }
    }

    /// <summary>Скидки или надбавки по видам операций</summary>
    internal class ModifierSummary
    {
        public ModifierSummary()
        {
            Operations = new Dictionary<OperationTypeEnum, OperationSummary>();
        }

        public ModifierTypeEnum Type { get; set; }

        public Dictionary<OperationTypeEnum, OperationSummary> Operations { get; private set; }
    }

    internal static class ReportSummaryExtensions
    {
        /// <summary>Число операций и их сумма (получено за вычетом сдачи)</summary>
        public static OperationSummary ToSummary(this OperationTypeSummaryApiModel operation)
        {
            // The net amount is money taken minus change given: 1000 taken with 150 change gives
            // 850. The subtraction happens first and its result is then converted to decimal.
            return new OperationSummary { Count = operation.Count, Amount = (decimal)(operation.Taken - operation.Change) };
        }
    }
}
