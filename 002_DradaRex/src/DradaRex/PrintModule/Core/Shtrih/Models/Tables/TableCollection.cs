using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih.Models.Tables;
using DradaRex.PrintModule.Core.Shtrih.Storage;
using DradaRex.PrintModule.Core.Shtrih.Storage.Tables;
using DradaRex.PrintModule.Core.Shtrih.Storage.Tables.Data;

namespace DradaRex.PrintModule.Core.Shtrih.Models.Tables
{
    internal class TableCollection : IEnumerable<ITable>
    {
        private readonly EmulatorModelEnum emulatorModel;
		private readonly Dictionary <byte, ITable> tables;
        private TablesData tablesData;
        private readonly ITablesStorage storage;

		public TableCollection (EmulatorModelEnum emulatorModel, Mediator mediator)
        {
            this.emulatorModel = emulatorModel;
            tables = new Dictionary <byte, ITable>();
            storage = new TablesStorage(mediator, emulatorModel);

            InitializeTables();
            LoadTables();
        }

		public ITable this [byte number] {
            get {
                if (!tables.ContainsKey(number))
                    return null;

                return tables[number];
            }
        }

		public IEnumerator<ITable> GetEnumerator()
        {
			return tables.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void InitializeTables()
        {
            switch (emulatorModel) {
                case EmulatorModelEnum.ShtrihFrF:
                    AddTable(new ShtrihFrFTable());
                    break;
                case EmulatorModelEnum.ShtrihFrPTKZ:
                    AddTable(new ShtrihFrPTKZTable());
                    AddTable(new ModelSettingsTable(emulatorModel));
                    AddTable(new ExtendedTable1());
                    AddTable(new ExtendedTable2());
                    AddTable(new PtkzExtraTable());
                    break;
                case EmulatorModelEnum.ShtrihMFr:
                    AddTable(new ShtrihMFrTable());
                    AddTable(new ModelSettingsTable(emulatorModel));
                    break;
                case EmulatorModelEnum.ShtrihLightFKZ:
                    AddTable(new ShtrihLightFKZTable());
                    AddTable(new ModelSettingsTable(emulatorModel));
                    break;
                case EmulatorModelEnum.ShtrihFrK:
                    AddTable(new ShtrihFrKTable());
                    break;
                case EmulatorModelEnum.ShtrihOnline:
                    AddTable(new ShtrihOnlineTable());
                    AddTable(new ModelSettingsTable(emulatorModel));
                    AddTable(new ExtendedTable1());
                    AddTable(new ExtendedTable2());
                    AddTable(new OnlineTable1());
                    AddTable(new OnlineTable2());
                    AddTable(new OnlineTable3());
                    AddTable(new OnlineTable4());
                    AddTable(new OnlineTable5());
                    AddTable(new OnlineTable6());
                    AddTable(new OnlineTable7());
                    AddTable(new OnlineTable8());
                    AddTable(new OnlineTable9());
                    AddTable(new OnlineTable10());
                    AddTable(new OnlineTable11());
                    AddTable(new OnlineTable12());
                    AddTable(new OnlineTable13());
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            AddTable(new CommonTable1());
            AddTable(new CommonSizedTable((byte)(emulatorModel == EmulatorModelEnum.ShtrihFrPTKZ || emulatorModel == EmulatorModelEnum.ShtrihOnline ? 16 : 12)));
			AddTable (new CommonModelTable (emulatorModel));
            AddTable(new CommonTable2());
            AddTable(new CommonTable3());
            AddTable(new CommonTable4());
            AddTable(new CommonTable5());
            AddTable(new CommonTable6());
        }

        private void LoadTables()
        {
            tablesData = storage.Load(emulatorModel);

			foreach (var table in this.OrderBy (item => item.Number)) {
                var tableData = tablesData.Tables.SingleOrDefault(item => item.Number == table.Number);
                if (tableData == null) {
                    tableData = new Table {
                        Number = table.Number
                    };
                    tablesData.Tables.Add(tableData);
                }

				foreach (Row row in table) {
                    var rowData = tableData.Rows.SingleOrDefault(item => item.Number == row.Number);
                    if (rowData == null) {
                        rowData = new TableRow {
                            Number = row.Number
                        };
                        tableData.Rows.Add(rowData);
                    }

                    foreach (var field in row) {
                        var fieldData = rowData.Fields.SingleOrDefault(item => item.Number == field.Number);
                        if (fieldData == null) {
                            fieldData = new TableField {
                                Value = field.GetValue(),
                                Number = field.Number
                            };
                            rowData.Fields.Add(fieldData);
                        } else {
                            field.SetValue(fieldData.Value);
                        }

                        fieldData.Code = field.Code;
                        field.ValueChanged += UpdateStorage;
                    }
				}
			}
            storage.Save(tablesData);
        }

        public T GetTable <T> () where T : class, ITable
        {
            if (tables.Any(row => row.Value is T) == false)
                return null;

            var entry = tables.Single(row => row.Value is T);
            return entry.Value as T;
        }

        private void AddTable(ITable table)
        {
            tables.Add(table.Number, table);
        }

        private void UpdateStorage (Field field, byte [] value)
        {
            var fieldData = tablesData.Tables.Single (row => row.Number == field.Row.Table.Number).Rows.Single (row => row.Number == field.Row.Number).Fields.Single (row => row.Number == field.Number);
            fieldData.Value = value;

            storage.Save (field.Row.Table.Number, field.Row.Number, field.Number, value);
            storage.Save (tablesData);
        }
    }
}
