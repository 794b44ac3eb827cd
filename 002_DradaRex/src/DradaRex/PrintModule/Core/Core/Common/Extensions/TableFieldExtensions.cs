using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;

namespace DradaRex.PrintModule.Core.Core.Common.Extensions
{
    /// <summary>Поля таблиц ФР под именами перехватчиков</summary>
    internal static class TableFieldExtensions
    {
        /// <summary>Поле таблицы по номеру поля и строки (null, если его нет)</summary>
        public static TableField GetFieldStruct(this Table table, byte field, ushort row)
        {
            return table.GetField(row, field);
        }

        /// <summary>Записывает значение поля байтами</summary>
        public static void SetByUInt64(this TableField field, byte[] value)
        {
            field.SetValue(value);
        }
    }
}
