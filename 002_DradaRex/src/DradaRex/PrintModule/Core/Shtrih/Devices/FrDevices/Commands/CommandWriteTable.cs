using DradaRex.PrintModule.Core.Data;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Core.Shtrih.Devices.Printers.Commands;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Запись таблицы
    /// </summary>
    [IOInterceptor(30, "Запись таблицы", InterceptorType.None, "1.12")]
    internal class CommandWriteTable : CommandFieldByIndex
    {
        private Byte[] _value;

        Boolean _skipStms = false;

        public CommandWriteTable(FiscalRegister fr, Command awaiter)
            : base(fr, awaiter)
        {
            _requestFlags.Remove(RequestFlags.NoFiscalDay);
            _requestFlags.Remove(RequestFlags.PaperPresent);
            _requestFlags.Remove(RequestFlags.PrinterReady);
            _requestFlags.Remove(RequestFlags.ActiveDocument);
            _requestFlags.Remove(RequestFlags.FnReady);
        }

        [DataContract("Value", DataContractTags.BinaryReverse)]
        public Byte[] Value
        {
            get { return _value; }
            private set { _value = value; }
        }

        Boolean Skip { get { return _skipStms; } set { _skipStms = value; } }

        protected override void CheckState()
        {
            base.CheckState();
            if (FR.SubMode == SubMode.PassiveOutOfPaper)
                Exec(StatusResult.NoPaper);
            if (FR.SubMode == SubMode.ActiveOutOfPaper)
                Exec(StatusResult.PrinterNoPaper);
            if (FR.SubMode == SubMode.AfterActiveOutOfPaper)
                Exec(StatusResult.AwaitingPrintContinuation);
        }

        protected override void ParseData()
        {
            base.ParseData();
            Value = FR.GetBytes();
        }

        protected override void CheckParameters()
        {
            base.CheckParameters();
            TableField field = FR.Tables[TableNumber].GetField(Row, FieldNumber);
            Byte[] value = field.GetValue();
            if (field is StringTableField)
            {
                Value = Value.TakeWhile(b => b != 0).ToArray();
                value = value.TakeWhile(b => b != 0).ToArray();
            }
            if (Table is FrInfoTable && FieldNumber == 1 && Encoding.ASCII.GetString(Value) != "7777")
                Exec(StatusResult.OFDWriteTLVTableWithValue7777Exception);
            Skip = !Value.SequenceEqual(value);
        }

        protected override void UpdateState()
        {
            base.UpdateState();
            if (Skip)
                Field.SetValue(Value);
            if (!(Table is RegistrationTable))
                return;
            if (FR.Fn.Mode is ModeActiveStopped)
                FR.Fn.InitTlv(Field);
            if (FR.Fn is FnEmulator)
                FR.Fn.SetTlv(Field);
        }

        protected override Command GetNextCommand()
        {
            return new Command(FR, StatusResult.OK);
        }
    }
}
