using DradaRex.PrintModule.Core.Shtrih.Enums;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using System;
using DradaRex.PrintModule.Core.Data;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Базовый класс команд работы с таблицей
    /// </summary>
    internal abstract class CommandEntryByIndex : Command<DeviceResult>
    {
        private Table _table;
        private Byte _tableNumber;

        protected CommandEntryByIndex(FiscalRegister fr, Command awaiter) : base(fr, awaiter) { _requestFlags.AddItem(RequestFlags.RequireConnection); }

        protected Table Table
        {
            get { return _table; }
            private set { _table = value; }
        }

        [DataContract("Table", DataContractTags.BinaryReverse)]
        public Byte TableNumber
        {
            get { return _tableNumber; }
            private set { _tableNumber = value; }
        }

        protected override void ParseData()
        {
            base.ParseData();
            TableNumber = FR.GetByte();
        }

        protected override void CheckParameters()
        {
            base.CheckParameters();
            if (FR.Tables[TableNumber] != null)
            {
                Table = FR.Tables[TableNumber];
                return;
            }
            Exec(StatusResult.WrongTableNumberOrIndexException);
        }

        protected override void UpdateState()
        {
            base.UpdateState();
        }
    }
}
