using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DradaRex.Constants.Enums;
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

        /// <summary>Собирает документ последнего отчёта по виду команды и печатает его на принтере кассы</summary>
        public void Add<TCommand>(TCommand command)
        {
            var report = _reports.LastOrDefault();
            if (report == null || _kkt.ControlManager.Devices == null)
                return;
            var document = new PrintDocument(_kkt.ControlManager.Devices.Printer);
            var kind = command is CommandSectionReport ? "ОТЧЁТ ПО СЕКЦИЯМ" : command is CommandTaxReport ? "ОТЧЁТ ПО НАЛОГАМ" : command is CommandZReport ? "Z-ОТЧЁТ" : "X-ОТЧЁТ";
            document.Append(x => x.Center(kind), true);
            document.Append(x => x.Left("СМЕНА").Right(report.ShiftNumber.ToString()), true);
            var operations = new[] { Tuple.Create("ПРОДАЖА", report.Sell), Tuple.Create("ПОКУПКА", report.Buy), Tuple.Create("ВОЗВРАТ ПРОДАЖИ", report.ReturnSell), Tuple.Create("ВОЗВРАТ ПОКУПКИ", report.ReturnBuy) };
            foreach (var operation in operations.Where(item => item.Item2 != null))
            {
                var sum = operation.Item2.PaymentsByTypesApiModel == null ? 0 : operation.Item2.PaymentsByTypesApiModel.Sum(payment => payment.Sum);
                document.Append(x => x.Left(operation.Item1 + " " + operation.Item2.Count).Right(sum.ToString("0.00")), true);
                if (command is CommandTaxReport)
                    document.Append(x => x.Left("  НДС").Right(operation.Item2.VAT.ToString("0.00")), true);
            }
            document.Append(x => x.Left("ВНЕСЕНИЯ").Right(report.PutMoneySum.ToString("0.00")), true);
            document.Append(x => x.Left("ИЗЪЯТИЯ").Right(report.TakeMoneySum.ToString("0.00")), true);
            document.Append(x => x.Left("НАЛИЧНЫЕ В КАССЕ").Right(report.SumInCashbox.ToString("0.00")), true);
            document.Print();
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
