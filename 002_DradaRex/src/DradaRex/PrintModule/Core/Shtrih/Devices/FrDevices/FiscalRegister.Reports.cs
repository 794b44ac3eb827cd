using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Data;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Data;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.ServiceContracts;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices
{
    partial class FiscalRegister
    {
        private ShiftReports _zreport;

        /// <summary>Отчёты смены и их связь с облаком</summary>
        public ShiftReports Zreport
        {
            get { return _zreport ?? (_zreport = new ShiftReports((CashboxFiscalRegister)this)); }
        }

        /// <summary>Открытый документ ФР (null — документа нет)</summary>
        public object CurrentDocument { get; set; }
    }

    /// <summary>
    /// Суточный отчёт: проверки состояния ФР, запрос отчёта (<see cref="UpdateState"/>) и ответ.
    /// </summary>
    internal abstract class CommandDayReport : Command<DeviceResult>
    {
        protected CommandDayReport(FiscalRegister fr, Command awaiter)
            : base(fr, awaiter)
        {
        }

        /// <summary>Запрашивает отчёт и меняет состояние ФР</summary>
        protected abstract void UpdateState();

        /// <summary>Отвечает ошибкой облака</summary>
        protected void Exec(ErrorItem error)
        {
            AppLog.WriteWarning("Облако отказало в отчёте: {0} {1}", error.Code, error.Text);
            throw new ShtrihCommandException(ResultCode.FromApiError(error.Code));
        }

        protected override Command GetNextCommand()
        {
            UpdateState();
            return new Command(FR, StatusResult.OK);
        }
    }
}
