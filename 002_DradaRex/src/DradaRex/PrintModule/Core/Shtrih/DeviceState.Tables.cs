using System;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.PrintModule.Core.Shtrih
{
    partial class DeviceState
    {
        /// <summary>Таблицы ФР</summary>
        internal Func<FrTables> Tables { get; set; }

        /// <summary>Таблица ФР по номеру (null, если её нет)</summary>
        public Table this[int number]
        {
            get { return Tables() == null ? null : Tables()[(byte)number]; }
        }
    }

    partial class CasheboxManager
    {
        private CheckOperationResponse _iterationOperations = new CheckOperationResponse { CheckNumber = string.Empty, Cashbox = new DradaRex.ServiceContracts.Response.CashboxInfo(string.Empty, string.Empty, null, null, null) };

        /// <summary>Последний зарегистрированный чек: номер, время, регистрационный и заводской номер кассы</summary>
        public CheckOperationResponse IterationOperations
        {
            get { return _iterationOperations; }
            set { _iterationOperations = value; }
        }
    }
}
