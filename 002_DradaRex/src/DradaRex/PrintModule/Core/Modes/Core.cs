using System;
using System.Collections.Generic;
using System.Text;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Modes
{
    /// <summary>
    /// Ядро режимов протокола: устройство, его режим и подрежим печати, версия протокола, журнал запросов и чеки.
    /// </summary>
    internal class Core
    {
        public Core(Version protocolVersion)
        {
            ProtocolVersion = protocolVersion;
            Encoding = Encoding.GetEncoding(1251);
            Device = new ModeDevice(this);
            Journal = new ModeJournal();
            Mode = DeviceMode.SessionClosed;
            SubMode = SubMode.HasPaper;
        }

        public Encoding Encoding { get; private set; }

        public ModeDevice Device { get; private set; }

        public DeviceMode Mode { get; set; }

        public SubMode SubMode { get; set; }

        public Version ProtocolVersion { get; private set; }

        public ModeJournal Journal { get; private set; }

        /// <summary>Запросы печати ждут конца текущей печати</summary>
        public bool CheckPrinting { get; set; }

        /// <summary>Чек, который закрывает текущий запрос</summary>
        public object PendingReceipt { get; set; }

        /// <summary>Открытый чек</summary>
        public object CurrentReceipt { get; set; }

        /// <summary>Режим смены: открыта, открыта дольше 24 часов (заблокирована) или закрыта</summary>
        public DeviceMode GetShiftMode()
        {
            var openedAt = Device.Register.ShiftOpenedAt;
            if (!openedAt.HasValue)
                return DeviceMode.SessionClosed;
            return DateTime.Now - openedAt.Value > TimeSpan.FromHours(24) ? DeviceMode.ShiftBlocked : DeviceMode.ShiftOpened;
        }

        /// <summary>Аварийный выход из запроса: чеки запроса отброшены</summary>
        public void EmergencyExit()
        {
            PendingReceipt = null;
            CurrentReceipt = null;
        }
    }

    /// <summary>Обработчик, который вызывается после проверок каждого запроса</summary>
    internal interface IFiscalWriteEvent
    {
        void AfterRequest(ModeRequest request);
    }

    /// <summary>
    /// Устройство режимов: выполняет запросы по одному, хранит параметры по тегам и регистр документов.
    /// </summary>
    internal class ModeDevice
    {
        private readonly object sync = new object();
        private readonly Core core;
        private readonly Dictionary<int, int> parameters = new Dictionary<int, int>();

        public ModeDevice(Core core)
        {
            this.core = core;
            Register = new ModeRegister();
            FiscalWriteEvents = new List<IFiscalWriteEvent>();
        }

        public ModeRegister Register { get; private set; }

        public List<IFiscalWriteEvent> FiscalWriteEvents { get; private set; }

        public string ModeDescription
        {
            get { return core.Mode.ToString(); }
        }

        /// <summary>Протянуто строк ленты</summary>
        public int FedLines { get; private set; }

        /// <summary>Параметр устройства по тегу (0, если не задан)</summary>
        public int this[int tag]
        {
            get
            {
                int value;
                return parameters.TryGetValue(tag, out value) ? value : 0;
            }
            set { parameters[tag] = value; }
        }

        public Frame Execute(Func<Frame> request)
        {
            lock (sync)
                return request();
        }

        public void Submit(Action action)
        {
            action();
        }

        /// <summary>Запрос выполнен: устройство переходит в его следующий режим</summary>
        public void Submit<T>(T request) where T : ModeRequest
        {
            core.Mode = request.NextMode;
        }

        public void ExecutePaperFeed(int lines)
        {
            FedLines += Math.Max(lines, 1);
        }
    }

    /// <summary>Положение десятичной точки сумм: сумма в запросе делится на 10 в степени числа знаков</summary>
    internal sealed class PointPosition
    {
        public PointPosition(int digits)
        {
            PowerRoot = (decimal)Math.Pow(10, digits);
        }

        public decimal PowerRoot { get; private set; }
    }

    /// <summary>
    /// Регистр документов устройства: смена, номер документа и журнал внесений и выплат.
    /// </summary>
    internal class ModeRegister
    {
        public ModeRegister()
        {
            PointPosition = new PointPosition(2);
            Log = new List<CloseTransactionLogData>();
        }

        public PointPosition PointPosition { get; private set; }

        public List<CloseTransactionLogData> Log { get; private set; }

        public DateTime? ShiftOpenedAt { get; set; }

        public bool IsShiftOpen
        {
            get { return ShiftOpenedAt.HasValue; }
        }

        public int ReceiptNumber { get; set; }

        public void AddLogEntry(CloseTransactionLogData entry)
        {
            Log.Add(entry);
        }

        /// <summary>Документ закрыт: следующий получит следующий номер</summary>
        public void MoveToMode()
        {
            ReceiptNumber++;
        }

        public int GetReceiptNumber()
        {
            return ReceiptNumber;
        }
    }

    /// <summary>Журнал запросов режимов: начатые и не отменённые запросы</summary>
    internal class ModeJournal
    {
        public ModeJournal()
        {
            IsEnabled = true;
            Entries = new List<ModeRequest>();
        }

        public bool IsEnabled { get; set; }

        public List<ModeRequest> Entries { get; private set; }

        public void Begin(ModeRequest request)
        {
            Entries.Add(request);
        }

        public void Cancel(ModeRequest request)
        {
            Entries.Remove(request);
        }
    }
}
