using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using DradaRex.PrintModule.Core.Exceptions;
using DradaRex.PrintModule.Core.Shtrih.Storage.Tables.Data;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.DAL.Entities;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Storages
{
    internal class TableFieldValuesTablesStorage : ITablesStorage
    {
        private readonly IEntityContext _context;
        private readonly byte _emulatorModel;

        public TableFieldValuesTablesStorage(IEntityContext context, PrintModule.Core.Enums.EmulatorModelEnum emulatorModel)
        {
            _context = context;
            _emulatorModel = (byte)emulatorModel;
        }
        
        public void SetField(byte table, ushort row, byte field, byte[] value)
        {
            TableFieldValue entity = _context.Get<TableFieldValue>().Single(
                ch => ch.TableNumber == table
                && ch.RowNumber == row
                && ch.FieldNumber == field
                && ch.Emulator == _emulatorModel);

            entity.Value = value;
            entity.Emulator = _emulatorModel;

            _context.Save(entity);
            _context.Save();
        }
        
        public void Save(TablesData tablesData)
        {
            TableFieldValue[] currentEntitys = _context.Get<TableFieldValue>().Where(ch => ch.Emulator == _emulatorModel).ToArray();

            if (currentEntitys.Length == 0)
            {
                currentEntitys = _context.Get<TableFieldValue>().Where(ch => ch.Emulator == null).ToArray();
            }

            if (currentEntitys.Length == 0)
            {
                TableFieldValue[] removeEntitys = _context.Get<TableFieldValue>().ToArray();

                for (int i = 0; i < removeEntitys.Length; i++)
                {
                    var removeEntity = removeEntitys[i];
                    _context.Remove(removeEntity);
                }
            }
            
            foreach (Table table in tablesData.Tables)
            {
                foreach (TableRow row in table.Rows)
                {
                    foreach (TableField field in row.Fields)
                    {
                        var entity = currentEntitys.SingleOrDefault(ch => ch.TableNumber == table.Number
                                                                       && ch.RowNumber == row.Number
                                                                       && ch.FieldNumber == field.Number);

                        if (entity == null)
                        {
                            entity = new TableFieldValue()
                            {
                                TableNumber = table.Number,
                                RowNumber = row.Number,
                                FieldNumber = field.Number,
                                Code = field.Code,
                                Emulator = _emulatorModel,
                            };
                        }

                        if (entity.Id != 0
                            && entity.Value.SequenceEqual(field.Value)
                            && entity.Code.SequenceEqual(field.Code)
                            && entity.Emulator.HasValue)
                        {
                            continue;
                        }

                        entity.Value = field.Value;
                        entity.Code = field.Code;
                        entity.Emulator = _emulatorModel;
                        _context.SaveLater(entity);
                    }
                }
            }

            _context.SaveLater();
        }
        
        public TablesData Load(PrintModule.Core.Enums.EmulatorModelEnum modelEnum)
        {
            TableFieldValue[] valuesEntitys = _context.Get<TableFieldValue>().Where(ch => ch.Emulator == null || ch.Emulator == _emulatorModel).ToArray();

            TablesData tablesData = new TablesData()
            {
                EmulatorModel = modelEnum,
            };

            foreach (TableFieldValue valuesEntity in valuesEntitys)
            {
                Table table = tablesData.Tables.SingleOrDefault(ci => ci.Number == valuesEntity.TableNumber);

                if (table == null)
                {
                    table = new Table()
                    {
                        Number = valuesEntity.TableNumber,
                    };
                    tablesData.Tables.Add(table);
                }

                TableRow row = table.Rows.SingleOrDefault(cj => cj.Number == valuesEntity.RowNumber);

                if (row == null)
                {
                    row = new TableRow()
                    {
                        Number = valuesEntity.RowNumber,
                    };
                    table.Rows.Add(row);
                }

                TableField field = new TableField()
                {
                    Number = valuesEntity.FieldNumber,
                    Code = valuesEntity.Code,
                    Value = valuesEntity.Value,
                };
                row.Fields.Add(field);
            }

            return tablesData;
        }
    }
}
