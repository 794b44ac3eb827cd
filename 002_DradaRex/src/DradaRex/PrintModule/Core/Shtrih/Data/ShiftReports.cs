using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Contracts;
using DradaRex.PrintModule.Core.Commands;
using DradaRex.PrintModule.Core.Commands.ZReport;
using DradaRex.PrintModule.Core.jfimov;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands;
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
        private readonly List<ietgie> _reports = new List<ietgie>();
        private readonly dyfmbf _kkt;

        public ShiftReports(dyfmbf kkt)
        {
            _kkt = kkt;
            ConnectionHandler = new ReportConnectionHandler(kkt);
        }

        /// <summary>Связь ФР с облаком для отчётов</summary>
        public ReportConnectionHandler ConnectionHandler { get; private set; }

        /// <summary>Отчёты, полученные от облака</summary>
        public IList<ietgie> Reports
        {
            get { return _reports; }
        }

        /// <summary>Запоминает отчёт облака</summary>
        public void Add(ietgie report)
        {
            if (report != null)
                _reports.Add(report);
        }

        /// <summary>
        /// Печатает последний отчёт на принтере кассы: X- и Z-отчёт — <see cref="ZReportDocumentTemplateBuilder"/>,
        /// отчёт по секциям и по налогам — их сборщики с заголовком.
        /// </summary>
        public void Add<TCommand>(TCommand command)
        {
            var report = _reports.LastOrDefault();
            if (report == null || _kkt.ControlManager.Devices == null)
                return;
            var data = new TemplateBuilderData(Configuration(report), new PrintDocument(_kkt.ControlManager.Devices.Printer));
            var model = Model(report);
            if (command is CommandSectionReport)
                new SectionsTemplateBuilder(data).WithTitle(true).FillModel(model).Build();
            else if (command is CommandTaxReport)
                new TaxesTemplateBuilder(data).WithTitle(true).FillModel(model).Build();
            else
                new ZReportDocumentTemplateBuilder(data).FillModel(model).Build();
        }

        /// <summary>Реквизиты кассы из отчёта облака</summary>
        private static TemplateConfiguration Configuration(ietgie report)
        {
            var configuration = new TemplateConfiguration();
            var requisites = configuration.Device.Requisites;
            requisites.Xin = report.TaxPayerIN;
            requisites.SerialNumber = report.CashboxSN;
            requisites.CodeSrc = report.CashboxRN;
            requisites.OfdName = report.Ofd == null ? null : report.Ofd.Name;
            return configuration;
        }

        /// <summary>Данные отчёта для печати: ответ облака и суммы секций из денежных регистров отделов ФР</summary>
        private ReportTemplateData Model(ietgie report)
        {
            var model = new ReportTemplateData {
                Type = report.Type, ShiftNumber = report.ShiftNumber, StartOn = report.StartOn, CloseOn = report.CloseOn, ReportOn = report.ReportOn,
                OfflineMode = report.OfflineMode, SumInCashbox = (decimal)report.SumInCashbox,
                StartNonNullable = Sums(report.StartNonNullable), EndNonNullable = Sums(report.EndNonNullable)
            };
            model.Sell = report.Sell ?? model.Sell;
            model.Buy = report.Buy ?? model.Buy;
            model.ReturnSell = report.ReturnSell ?? model.ReturnSell;
            model.ReturnBuy = report.ReturnBuy ?? model.ReturnBuy;
            model.MoneyPlacementOperations[MoneyPlacementTypeEnum.Deposit] = new MoneyPlacementTemplateData { Amount = (decimal)report.PutMoneySum };
            model.MoneyPlacementOperations[MoneyPlacementTypeEnum.Withdrawal] = new MoneyPlacementTemplateData { Amount = (decimal)report.TakeMoneySum };
            var manager = _kkt.DeviceState.CasheboxManager;
            foreach (OperationTypeEnum type in new[] { OperationTypeEnum.Sell, OperationTypeEnum.Buy, OperationTypeEnum.ReturnSell, OperationTypeEnum.ReturnBuy })
                for (var department = 1; department <= 16; department++)
                {
                    var register = ReportSettings.SectionRegister(type, (byte)department);
                    var amount = manager.GetCashRegValue(register).Value;
                    if (amount == 0m)
                        continue;
                    if (!model.Sections.ContainsKey(department))
                        model.Sections[department] = new Dictionary<OperationTypeEnum, OperationTotalData>();
                    model.Sections[department][type] = new OperationTotalData { Amount = amount, Count = manager.GetOperReg(register).Value };
                }
            return model;
        }

        private static NonNullableSumsData Sums(NonNullableApiModel sums)
        {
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
        private readonly dyfmbf _kkt;

        public ReportConnectionHandler(dyfmbf kkt)
        {
            _kkt = kkt;
        }

        /// <summary>Последний X-отчёт</summary>
        public ietgie XReportResult { get; private set; }

        /// <summary>Последний Z-отчёт</summary>
        public ietgie ZReportResult { get; private set; }

        /// <summary>X-отчёт (<see cref="dyfmnd"/>); без ответа облака отчёта нет</summary>
        public void XReport()
        {
            var report = new dyfmnd(_kkt.feobdi.hnlvmw, Registers, _kkt.Worker);
            try
            {
                report.CreateXReport();
            }
            catch (Exception e) when (e is ApiException || e is InvalidOperationException)
            {
                nmdmip.nwbhez("X-отчёт не получен: {0}", e.Message);
            }
            XReportResult = report.Report;
            Remember(XReportResult);
        }

        /// <summary>Z-отчёт (<see cref="dyfmne"/>): облако закрывает смену, ФР закрывает свою</summary>
        public ZreportResponse ZReport()
        {
            var report = new dyfmne(_kkt, _kkt.feobdi.hnlvmw, Registers, new dyfmmz(_kkt));
            ZreportResponse response;
            try
            {
                response = new ZreportResponse((ietgcz<ietgie>)report.CloseShift());
            }
            catch (ApiException e)
            {
                nmdmip.nwbhez("Облако недоступно: {0}", e.Message);
                response = new ZreportResponse(new ietgcz<ietgie>());
                response.AddError(ApiErrorCode.NetworkError, e.Message);
            }
            ZReportResult = report.Report;
            Remember(ZReportResult);
            var pos = _kkt.DeviceState.CasheboxManager.StatePOS;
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
        private dyfmna Registers
        {
            get { return new dyfmna(_kkt.DeviceState.CasheboxManager); }
        }

        /// <summary>Необнуляемые суммы последнего отчёта облака</summary>
        private void Remember(ietgie report)
        {
            if (report == null || report.EndNonNullable == null)
                return;
            var totals = _kkt.feobdi.hnlvmw.pvcwpe;
            totals.gavfvj = (decimal)report.EndNonNullable.Sell;
            totals.gavfvk = (decimal)report.EndNonNullable.Buy;
            totals.gavfvl = (decimal)report.EndNonNullable.ReturnSell;
            totals.gavfvm = (decimal)report.EndNonNullable.ReturnBuy;
        }
    }
}
