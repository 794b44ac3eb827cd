/*
 * Adapts storage fields to the table-row field interface of the device. Size, GetValue and
 * SetValue are mapped onto the field's own Length and byte accessors, and numeric fields reject
 * out-of-range writes before storing anything.
 */
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>Поле строки таблицы как поле таблицы ФР</summary>
    internal abstract partial class StorageField : ITableRowField
    {
        /// <summary>Размер поля в байтах</summary>
        public byte Size
        {
            get { return Length; }
        }

        public byte[] GetValue()
        {
            return GetBytes();
        }

        public virtual void SetValue(byte[] value)
        {
            SetBytes(value);
        }
    }

    /// <summary>Числовое поле: записывается только значение из его диапазона</summary>
    internal abstract partial class NumericField : SettingField
    {
        public override void SetValue(byte[] value)
        {
            // The bytes are read as a little-endian number Length bytes long and checked against
            // MinValue..MaxValue inclusive. A rejected value leaves the stored bytes unchanged,
            // because base.SetValue runs only after the check.
            var number = new LittleEndianNumberReader(value).fiqqtd(Length);
            if (number < MinValue || number > MaxValue)
                throw new ShtrihCommandException(ResultCode.InvalidParameterValue);
            base.SetValue(value);
        }
    }

    /// <summary>Строковое поле таблицы ФР</summary>
    internal partial class TextData : StringTableField
    {
        /// <summary>Текст поля</summary>
        public string StringValue
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
