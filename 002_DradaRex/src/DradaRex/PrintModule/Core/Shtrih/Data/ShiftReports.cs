/*
 * Turns cloud shift reports into printed documents and asks the cloud for X- and Z-reports on
 * behalf of the emulated fiscal register. ReportConnectionHandler runs the cloud operations and
 * keeps the last X and Z results. It also copies the registers before a Z-report, closes the
 * device shift when the cloud result allows it, and stores the non-nullable totals. ShiftReports
 * keeps the non-null reports passed to Add and, when Add gets a command, builds documents from the
 * last one. These documents mix cloud figures with department, discount, markup and cash-movement
 * counters from the registers; for a Z-report those counters come from the pre-close copy, so
 * ZReport must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Commands;
using DradaRex.PrintModule.Core.Contracts;
using DradaRex.PrintModule.DAL.Discount;
using DradaRex.PrintModule.Core.Commands.ZReport;
using DradaRex.PrintModule.Core.CloudOperations;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.OFD.Responses;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.PrintModule.Core.Shtrih.Data
{
    /// <summary>
    /// Отчёты смены ФР: запрос в облако (<see cref="ConnectionHandler"/>) и документы отчётов, собранные из ответов.
    /// </summary>
    internal class ShiftReports
    {
        /// <summary>
        /// Grows with each non-null report given to Add and is not cleared in this class;
        /// Add&lt;TCommand&gt; reads only its last entry.
        /// </summary>
        private readonly List<ReportResponse> _reports = new List<ReportResponse>();
        private readonly CashboxFiscalRegister _kkt;
        /// <summary>
        /// Holds the registers for the print in progress. Add&lt;TCommand&gt; sets it before
        /// UserData, Sections and Model read it, and those helpers depend on that order.
        /// </summary>
        private CasheboxManager _registers;

        public ShiftReports(CashboxFiscalRegister kkt)
        {
            _kkt = kkt;
            ConnectionHandler = new ReportConnectionHandler(kkt);
        }

        /// <summary>Связь ФР с облаком для отчётов</summary>
        public ReportConnectionHandler ConnectionHandler { get; private set; }

        /// <summary>Отчёты, полученные от облака</summary>
        public IList<ReportResponse> Reports
        {
            // Returns the live list rather than a copy, so reports added later also appear through
            // an earlier reference.
            get { return _reports; }
        }

        /// <summary>Запоминает отчёт облака</summary>
        public void Add(ReportResponse report)
        {
            // A null report is dropped, so the last entry is always a real report.
            if (report != null)
                _reports.Add(report);
        }

        /// <summary>
        /// Печатает последний отчёт на принтере кассы: X- и Z-отчёт — <see cref="ZReportDocumentTemplateBuilder"/> и за ним
        /// скидки и наценки смены (<see cref="ModifiersReportBuilder"/>), отчёт по секциям — <see cref="SectionsReportBuilder"/>,
        /// по налогам — <see cref="TaxesReportBuilder"/>.
        /// </summary>
        public void Add<TCommand>(TCommand command)
        {
            // Only the most recent report is used; with no report yet, or with
            // ControlManager.Devices null, nothing is built.
            var report = _reports.LastOrDefault();
            if (report == null || _kkt.ControlManager.Devices == null)
                return;
            // A Z-report reads ZReportRegisters, the copy taken in ReportConnectionHandler.ZReport
            // before the cloud call; until ZReport has run, that property is null. All other
            // commands read the live registers.
            _registers = command is CommandZReport ? ConnectionHandler.ZReportRegisters : _kkt.DeviceState.CasheboxManager;
            // Built before branching because every report kind uses it; it reads _registers, which
            // the line above has just set.
            var userData = UserData(report);
            // Section and tax reports each end here with their own builder and skip the printer
            // document; every other command falls through to the full shift report.
            if (command is CommandSectionReport)
            {
                new SectionsReportBuilder(_kkt.CreateReportContext()).WithHeaderAndFooter(true).FillModel(userData).Build();
                return;
            }
            if (command is CommandTaxReport)
            {
                new TaxesReportBuilder(_kkt.CreateReportContext()).WithHeaderAndFooter(true).FillModel(userData).Build();
                return;
            }
            // For the full report, the main template is printed on the receipt printer first, and
            // the discount and markup summary is built afterwards from the same UserData.
            var document = new PrintDocument(_kkt.ControlManager.Devices.Printer);
            new ZReportDocumentTemplateBuilder(new TemplateBuilderData(Configuration(report), document)).FillModel(Model(report)).FillModel(false).Build();
            document.Print(false);
            new ModifiersReportBuilder(_kkt.CreateReportContext()).FillModel(userData).Build();
        }

        /// <summary>Данные отчёта для построителей на принтере чека: отчёт облака и регистры отделов, скидок и наценок ФР</summary>
        private ReportUserData UserData(ReportResponse report)
        {
            // Cloud operation summaries replace the defaults only when present; a missing Sell,
            // Buy or return block keeps whatever ReportUserData starts with.
            var data = new ReportUserData { ShiftNumber = report.ShiftNumber, OfflineMode = report.OfflineMode };
            data.Sell = report.Sell ?? data.Sell;
            data.Buy = report.Buy ?? data.Buy;
            data.ReturnSell = report.ReturnSell ?? data.ReturnSell;
            data.ReturnBuy = report.ReturnBuy ?? data.ReturnBuy;
            var manager = _registers;
            // Only departments with a non-zero amount for some operation appear, each with its
            // per-operation count and amount.
            foreach (var section in Sections())
            {
                var summary = new SectionSummary { Code = section.Key };
                foreach (var operation in section.Value)
                    summary.Operations[operation.Key] = operation.Value;
                data.Sections.Add(summary);
            }
            // Tax lines come from the VAT of the cloud summaries, one per operation type in the
            // order of Operations, and not from device registers.
            foreach (var type in Operations)
                data.Taxes.Add(new TaxSummary { OperationType = type, Amount = (decimal)Operation(data, type).VAT });
            // Discount and markup each get all four operation types, zero or not. The count comes
            // from the operation register and the amount from the cash register that
            // ReportSettings maps for that pair.
            foreach (var modifier in new[] { ModifierTypeEnum.Discount, ModifierTypeEnum.Markup })
            {
                var summary = new ModifierSummary { Type = modifier };
                foreach (var type in Operations)
                    summary.Operations[type] = new OperationSummary {
                        Count = manager.GetOperReg(ReportSettings.ModifierCountRegister(modifier, type)).Value,
                        Amount = manager.GetCashRegValue(ReportSettings.ModifierRegister(modifier, type)).Value
                    };
                data.Modificators.Add(summary);
            }
            return data;
        }

        /// <summary>
        /// The fixed order Sell, Buy, ReturnSell, ReturnBuy sets the order of tax lines and of the
        /// department scan.
        /// </summary>
        private static readonly OperationTypeEnum[] Operations = { OperationTypeEnum.Sell, OperationTypeEnum.Buy, OperationTypeEnum.ReturnSell, OperationTypeEnum.ReturnBuy };

        private static OperationTypeSummaryApiModel Operation(ReportUserData data, OperationTypeEnum type)
        {
            // Any type other than Sell, Buy or ReturnSell maps to ReturnBuy.
            return type == OperationTypeEnum.Sell ? data.Sell : type == OperationTypeEnum.Buy ? data.Buy : type == OperationTypeEnum.ReturnSell ? data.ReturnSell : data.ReturnBuy;
        }

        /// <summary>Итоги операций по отделам ФР, в которых они были: число и сумма из регистров отдела</summary>
        private Dictionary<int, Dictionary<OperationTypeEnum, OperationTotalData>> Sections()
        {
            var manager = _registers;
            var sections = new Dictionary<int, Dictionary<OperationTypeEnum, OperationTotalData>>();
            // Scans 4 operation types × 16 departments, which is 64 register numbers; the same
            // number is used for both the cash amount and the operation count.
            foreach (var type in Operations)
                for (byte department = 1; department <= 16; department++)
                {
                    var register = ReportSettings.SectionRegister(type, department);
                    var amount = manager.GetCashRegValue(register).Value;
                    // A zero amount skips the department for that type without reading its
                    // counter, so a department with only zero-sum operations does not appear.
                    if (amount == 0m)
                        continue;
                    // For example, Sell 150.00 and ReturnSell 20.00 in department 3 give one key,
                    // 3, that holds two entries.
                    if (!sections.ContainsKey(department))
                        sections[department] = new Dictionary<OperationTypeEnum, OperationTotalData>();
                    sections[department][type] = new OperationTotalData { Count = manager.GetOperReg(register).Value, Amount = amount };
                }
            return sections;
        }

        /// <summary>Реквизиты кассы из отчёта облака</summary>
        private static TemplateConfiguration Configuration(ReportResponse report)
        {
            var configuration = new TemplateConfiguration();
            var requisites = configuration.Device.Requisites;
            requisites.Xin = report.TaxPayerIN;
            requisites.SerialNumber = report.CashboxSN;
            requisites.CodeSrc = report.CashboxRN;
            // The OFD name stays null when the report has no Ofd block; the other requisites are
            // copied as given.
            requisites.OfdName = report.Ofd == null ? null : report.Ofd.Name;
            return configuration;
        }

        /// <summary>Данные отчёта для печати: ответ облака и суммы секций из денежных регистров отделов ФР</summary>
        private ReportTemplateData Model(ReportResponse report)
        {
            // Sums turns a missing non-nullable block into an empty NonNullableSumsData, so the
            // model never gets null there.
            var model = new ReportTemplateData {
                Type = report.Type, ShiftNumber = report.ShiftNumber, StartOn = report.StartOn, CloseOn = report.CloseOn, ReportOn = report.ReportOn,
                OfflineMode = report.OfflineMode, SumInCashbox = (decimal)report.SumInCashbox,
                StartNonNullable = Sums(report.StartNonNullable), EndNonNullable = Sums(report.EndNonNullable)
            };
            model.Sell = report.Sell ?? model.Sell;
            model.Buy = report.Buy ?? model.Buy;
            model.ReturnSell = report.ReturnSell ?? model.ReturnSell;
            model.ReturnBuy = report.ReturnBuy ?? model.ReturnBuy;
            var manager = _registers;
            // Deposit and withdrawal mix sources: the count comes from a device register, while
            // the amount comes from PutMoneySum or TakeMoneySum in the cloud report.
            model.MoneyPlacementOperations[MoneyPlacementTypeEnum.Deposit] = new MoneyPlacementTemplateData {
                Count = manager.GetOperReg(ReportSettings.DepositCountRegister).Value, Amount = (decimal)report.PutMoneySum };
            model.MoneyPlacementOperations[MoneyPlacementTypeEnum.Withdrawal] = new MoneyPlacementTemplateData {
                Count = manager.GetOperReg(ReportSettings.WithdrawalCountRegister).Value, Amount = (decimal)report.TakeMoneySum };
            // Runs the register scan a second time, separately from UserData; both scans read the
            // same _registers.
            model.Sections = Sections();
            return model;
        }

        private static NonNullableSumsData Sums(NonNullableApiModel sums)
        {
            // A null block yields an object with default sums instead of null.
            return sums == null ? new NonNullableSumsData() : new NonNullableSumsData {
                Sell = (decimal)sums.Sell, Buy = (decimal)sums.Buy, ReturnSell = (decimal)sums.ReturnSell, ReturnBuy = (decimal)sums.ReturnBuy
            };
        }
    }

    /// <summary>
    /// Запросы отчётов ФР в облако: X-отчёт и Z-отчёт, закрывающий смену ФР.
    /// </summary>
    internal partial class ReportConnectionHandler
    {
        private readonly CashboxFiscalRegister _kkt;

        public ReportConnectionHandler(CashboxFiscalRegister kkt)
        {
            _kkt = kkt;
        }

        /// <summary>Последний X-отчёт</summary>
        public ReportResponse XReportResult { get; private set; }

        /// <summary>Последний Z-отчёт</summary>
        public ReportResponse ZReportResult { get; private set; }

        /// <summary>Регистры ФР перед последним Z-отчётом, который их гасит: по ним он печатается</summary>
        public CasheboxManager ZReportRegisters { get; private set; }

        /// <summary>X-отчёт (<see cref="CloudXReportOperation"/>); облако недоступно или отказало — ошибка 11</summary>
        public void XReport()
        {
            // The cloud X-report reads the live registers. Only ApiException and
            // InvalidOperationException become a device error below; other exceptions leave this
            // method as they are.
            var report = new CloudXReportOperation(_kkt.feobdi.hnlvmw, Registers, _kkt.Worker);
            try
            {
                report.CreateXReport();
            }
            catch (Exception e) when (e is ApiException || e is InvalidOperationException)
            {
                AppLog.WriteWarning("X-отчёт не получен: {0}", e.Message);
                // RequestCommand.Execute turns this exception into a reply that carries its
                // ResultCode; on this path XReportResult keeps its previous value.
                throw new ShtrihCommandException(ResultCode.ExchangeError);
            }
            XReportResult = report.Report;
            Remember(XReportResult);
        }

        /// <summary>Z-отчёт (<see cref="CloudZReportOperation"/>): облако закрывает смену, ФР закрывает свою</summary>
        public ZreportResponse ZReport()
        {
            var report = new CloudZReportOperation(_kkt, _kkt.feobdi.hnlvmw, Registers, new ZReportShiftState(_kkt));
            // The copy is taken before CloseShift runs, so a later print of this Z-report uses the
            // values from before the cloud operation. Each call replaces the previous copy, even
            // when the cloud call then fails.
            ZReportRegisters = _kkt.DeviceState.CasheboxManager.CopyRegisters();
            ZreportResponse response;
            try
            {
                response = new ZreportResponse((CloudApiResult<ReportResponse>)report.CloseShift());
            }
            catch (ApiException e)
            {
                // Only ApiException is caught here; the reply then carries NetworkError with the
                // message, and any other exception propagates.
                AppLog.WriteWarning("Облако недоступно: {0}", e.Message);
                response = new ZreportResponse(new CloudApiResult<ReportResponse>());
                response.AddError(ApiErrorCode.NetworkError, e.Message);
            }
            // Assigned even after a failure, so ZReportResult can become null instead of still
            // holding an earlier Z-report.
            ZReportResult = report.Report;
            Remember(ZReportResult);
            var pos = _kkt.DeviceState.CasheboxManager.StatePOS;
            // When a report came back, the device shift closes with the cloud's shift number. With
            // InvalidStatus it closes with the device's own number, and any other failure, such as
            // NetworkError, leaves the shift open.
            if (ZReportResult != null)
                pos.CloseSession((ushort)ZReportResult.ShiftNumber);
            else if (response.HasError(ApiErrorCode.InvalidStatus))
            {
                // в облаке смена не открыта (в ней не было документов): ФР закрывает свою
                pos.CloseSession(_kkt.DeviceMetrics.ShiftNumber);
            }
            return response;
        }

        /// <summary>Регистры ФР для отчётов</summary>
        private CloudOperationRegisters Registers
        {
            // Builds a new wrapper around the live register manager on every access, so XReport
            // and ZReport each get their own.
            get { return new CloudOperationRegisters(_kkt.DeviceState.CasheboxManager); }
        }

        /// <summary>Необнуляемые суммы последнего отчёта облака</summary>
        private void Remember(ReportResponse report)
        {
            // Without a report or its EndNonNullable block, the stored totals keep their earlier
            // values.
            if (report == null || report.EndNonNullable == null)
                return;
            var totals = _kkt.feobdi.hnlvmw.pvcwpe;
            totals.LastReportSellTotal = (decimal)report.EndNonNullable.Sell;
            totals.LastReportBuyTotal = (decimal)report.EndNonNullable.Buy;
            totals.LastReportReturnSellTotal = (decimal)report.EndNonNullable.ReturnSell;
            totals.LastReportReturnBuyTotal = (decimal)report.EndNonNullable.ReturnBuy;
        }
    }
}
