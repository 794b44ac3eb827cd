/*
 * Reads a table field's address from the request and resolves it to a field. After the base
 * command's fields, it reads a two-byte row number and a one-byte field number. The row and field
 * are then checked against the base command's Table, and the field is kept for the later steps of
 * the command.
 */
using System;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.Printers.Commands
{
    /// <summary>
    /// Команда над полем таблицы: за номером таблицы — номер строки (2 байта) и номер поля.
    /// </summary>
    internal abstract class CommandFieldByIndex : CommandEntryByIndex
    {
        protected CommandFieldByIndex(FiscalRegister fr, Command awaiter)
            : base(fr, awaiter)
        {
        }

        [DataContract("Row", DataContractTags.BinaryReverse)]
        public ushort Row { get; private set; }

        [DataContract("Field", DataContractTags.BinaryReverse)]
        public byte FieldNumber { get; private set; }

        /// <summary>Поле таблицы</summary>
        protected TableField Field { get; private set; }

        /// <summary>
        /// The base fields come first because the row and field bytes follow them in the request.
        /// </summary>
        protected override void ParseData()
        {
            base.ParseData();
            // The first byte is the low byte, since `<<` binds tighter than `|` and the operands
            // are read left to right: bytes 0x05, 0x01 give row 0x0105 = 261.
            Row = (ushort)(FR.GetByte() | FR.GetByte() << 8);
            FieldNumber = FR.GetByte();
        }

        protected override void CheckParameters()
        {
            base.CheckParameters();
            // Rows are numbered from 1 to RowCount and fields from 1. With RowCount 10, row 0 or
            // 11 is rejected, as is a field the table does not have. Exec throws, so Field is set
            // only for a valid address.
            if (Row < 1 || Row > Table.RowCount || FieldNumber < 1 || Table.GetField(Row, FieldNumber) == null)
                Exec(StatusResult.IncorrectParameters);
            Field = Table.GetField(Row, FieldNumber);
        }
    }
}
