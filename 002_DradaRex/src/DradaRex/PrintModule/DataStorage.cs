using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Logic;
using DradaRex.PrintModule.DAL.Entities.Base;
using DradaRex.ServiceContracts.Cashbox.Tickets;

namespace DradaRex.PrintModule
{
    /// <summary>
    /// Данные кассы для клиента облака: база кассы (очередь операций без связи, пользователи), её настройки,
    /// учётные данные и таймауты запросов.
    /// </summary>
    internal class DataStorage : CashboxRepository, IDaoFactory
    {
        private readonly Dictionary<OtherSettingType, int> otherSettings = new Dictionary<OtherSettingType, int>();

        public DataStorage(string fiscalNumber, FiscalizationClientSettings credentials, TimeSpan timeout) : base(fiscalNumber)
        {
            FiscalNumber = fiscalNumber;
            Credentials = credentials;
            OpenSessionTimeout = TicketTimeout = SellTicketTimeout = XZReportTimeout = timeout;
            DeviceSettings = new DeviceSettings(fiscalNumber);
        }

        public string FiscalNumber { get; private set; }

        public FiscalizationClientSettings Credentials { get; private set; }

        public DeviceSettings DeviceSettings { get; private set; }

        /// <summary>Состояние связи кассы (его режим ведёт и отправитель автономной очереди)</summary>
        public ConnectionState Connection { get; set; }

        /// <summary>Сессия кассира: её токен обновляется до истечения срока</summary>
        public SessionState Session { get; set; }

        public TimeSpan OpenSessionTimeout { get; private set; }

        public TimeSpan TicketTimeout { get; private set; }

        public TimeSpan SellTicketTimeout { get; private set; }

        public TimeSpan XZReportTimeout { get; private set; }

        /// <summary>Единица измерения для позиций без своей</summary>
        public Nomenclature Nomenclature { get; set; }

        public int this[OtherSettingType type]
        {
            get { int value; return otherSettings.TryGetValue(type, out value) ? value : 0; }
            set { otherSettings[type] = value; }
        }

        public T Add<T>(T entity) where T : AbstractEntity
        {
            return Save(entity);
        }
    }

    /// <summary>Настройки кассы из её базы (<see cref="CashboxSettings"/>), перечитываемые перед документом</summary>
    internal class DeviceSettings
    {
        private readonly DataRepository repository;

        public DeviceSettings(string fiscalNumber)
        {
            repository = new DataRepository(fiscalNumber);
            Reload();
        }

        public CashboxSettings Cashbox { get; private set; }

        public DeviceSettings Options
        {
            get { return this; }
        }

        public OfflineSupportMode OfflineSupportMode
        {
            get { return Cashbox.OfflineSupportMode; }
        }

        /// <summary>Округление суммы чека до 10 тиын</summary>
        public bool UseTenPenceRounding { get; set; }

        public void Reload()
        {
            Cashbox = new CashboxSettings(repository);
        }
    }
}
