using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Storage.Tables.Data;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices
{
    /// <summary>
    /// Таблица ФР: название, число строк и полей, поле по номерам строки и поля.
    /// </summary>
    internal interface Table
    {
        string Name { get; }

        ushort RowCount { get; }

        byte FieldCount { get; }

        TableField GetField(ushort row, byte field);
    }

    /// <summary>
    /// Поле таблицы ФР со значением байтами.
    /// </summary>
    internal interface TableField : Core.TableField
    {
        byte[] GetValue();

        void SetValue(byte[] value);
    }

    /// <summary>
    /// Строковое поле таблицы ФР.
    /// </summary>
    internal interface StringTableField : TableField
    {
    }

    /// <summary>
    /// Таблица сведений о ФР.
    /// </summary>
    internal interface FrInfoTable : Table
    {
    }

    /// <summary>
    /// Таблица параметров регистрации ККТ (её поля — теги ФН).
    /// </summary>
    internal interface RegistrationTable : Table
    {
    }

    /// <summary>
    /// ФН эмулятора. Таблиц регистрации (<see cref="RegistrationTable"/>) у эмулятора нет, поэтому из полей таблиц
    /// он тегов не берёт.
    /// </summary>
    internal class FnEmulator
    {
        /// <summary>Режим ФН</summary>
        public object Mode { get; private set; }

        /// <summary>Начинает теги регистрации значением поля</summary>
        public void InitTlv(TableField field)
        {
        }

        /// <summary>Записывает поле в теги регистрации</summary>
        public void SetTlv(TableField field)
        {
        }
    }

    /// <summary>
    /// Режим ФН: активен, работа остановлена.
    /// </summary>
    internal class ModeActiveStopped
    {
    }

    /// <summary>
    /// Таблицы ФР по номерам. Значения полей хранятся (<see cref="ITablesStorage"/>, в базе кассы): при создании
    /// поля получают сохранённые значения, а каждое записанное значение сохраняется сразу.
    /// </summary>
    internal class FrTables : IEnumerable<Table>
    {
        private readonly SortedDictionary<byte, Table> tables = new SortedDictionary<byte, Table>();
        private readonly ITablesStorage storage;

        public FrTables(ITablesStorage storage, PrintModule.Core.Enums.EmulatorModelEnum model, IDictionary<byte, Table> tables)
        {
            this.storage = storage;
            foreach (var pair in tables)
                this.tables.Add(pair.Key, pair.Value);
            Load(model);
        }

        /// <summary>Таблица по номеру (null, если её нет)</summary>
        public Table this[byte number]
        {
            get
            {
                Table table;
                return tables.TryGetValue(number, out table) ? table : null;
            }
        }

        /// <summary>Таблица</summary>
        public Table this[Table table]
        {
            get { return table; }
        }

        private void Load(PrintModule.Core.Enums.EmulatorModelEnum model)
        {
            var data = storage.Load(model);
            foreach (var table in tables)
            {
                var tableData = data.Tables.SingleOrDefault(item => item.Number == table.Key);
                if (tableData == null)
                    data.Tables.Add(tableData = new Storage.Tables.Data.Table { Number = table.Key });
                foreach (var row in (IEnumerable<FrTableRow>)table.Value)
                {
                    var rowData = tableData.Rows.SingleOrDefault(item => item.Number == row.pjvxwv);
                    if (rowData == null)
                        tableData.Rows.Add(rowData = new TableRow { Number = row.pjvxwv });
                    foreach (var field in row)
                    {
                        var fieldData = rowData.Fields.SingleOrDefault(item => item.Number == field.Number);
                        if (fieldData == null)
                            rowData.Fields.Add(fieldData = new Storage.Tables.Data.TableField { Number = field.Number, Value = field.GetBytes() });
                        else
                            field.SetBytes(fieldData.Value);
                        fieldData.Code = field.Code ?? string.Empty;
                        var tableNumber = table.Key;
                        field.Decoded += (changed, value) => storage.SetField(tableNumber, row.pjvxwv, changed.Number, changed.GetBytes());
                    }
                }
            }
            storage.Save(data);
        }

        public IEnumerator<Table> GetEnumerator()
        {
            return tables.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
