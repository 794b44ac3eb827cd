using System.Collections;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih;

/// <summary>Владелец строк таблицы ФР (таблица)</summary>
internal interface ITableRowOwner
{
}

/// <summary>Таблица ФР, строки которой перечисляются</summary>
internal interface IEnumerableFrTable
{
}

/// <summary>Поле строки таблицы ФР: номер, название, размер и значение байтами</summary>
internal interface ITableRowField : DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.TableField
{
    byte Number { get; }

    string Code { get; }
}

/// <summary>Числовое поле строки таблицы ФР: с диапазоном значений</summary>
internal interface INumericRowField : ITableRowField, DradaRex.PrintModule.Core.Shtrih.Core.NumericTableField
{
}

/// <summary>Числовое поле таблицы настроек</summary>
internal interface SettingField : INumericRowField
{
}

/// <summary>
/// Строка таблицы ФР: поля с номером, названием, размером, диапазоном, значением по умолчанию и кодом
/// (поля с кодом находятся и по коду).
/// </summary>
internal abstract class FrTableRow : IEnumerable<StorageField>
{
    private readonly Dictionary<byte, StorageField> fields = new Dictionary<byte, StorageField>();
    private readonly Dictionary<string, StorageField> codes = new Dictionary<string, StorageField>();

    protected FrTableRow(ITableRowOwner owner, byte number)
    {
        Owner = owner;
        pjvxwv = number;
    }

    /// <summary>Строка без таблицы (набор настроек устройства)</summary>
    protected FrTableRow()
        : this(null, 0)
    {
    }

    /// <summary>Таблица строки</summary>
    public ITableRowOwner Owner { get; private set; }

    /// <summary>Номер строки</summary>
    public byte pjvxwv { get; private set; }

    /// <summary>Число полей с номерами</summary>
    public byte FieldCount
    {
        get { return (byte)fields.Count; }
    }

    /// <summary>Поле по номеру (null, если его нет)</summary>
    public ITableRowField this[byte number]
    {
        get
        {
            StorageField field;
            return fields.TryGetValue(number, out field) ? field : null;
        }
    }

    /// <summary>Поле по коду (null, если его нет)</summary>
    public StorageField this[string code]
    {
        get
        {
            StorageField field;
            return code != null && codes.TryGetValue(code, out field) ? field : null;
        }
    }

    /// <summary>Числовое поле: в 1 байт — ByteField, шире — UIntField</summary>
    protected INumericRowField prvhil(byte number, string name, byte size, uint min, uint max, uint defaultValue, string code = null)
    {
        NumericField field = size == 1
            ? (NumericField)new ByteField(this, number, name, size, min, max, (byte)defaultValue, code)
            : new UIntField(this, number, name, size, min, max, defaultValue, code);
        return (INumericRowField)Add(field);
    }

    /// <summary>Текстовое поле</summary>
    protected ITableRowField prvhil(byte number, string name, byte size, string defaultValue)
    {
        return Add(new TextData(this, number, name, size, defaultValue, null));
    }

    /// <summary>Постоянное поле без номера, доступное только по коду</summary>
    protected ITableRowField prvhil(string name, byte value, string code)
    {
        return Add(new AsciiStaticString(this, name, value, code));
    }

    #region Те же поля под именами таблиц настроек

    /// <summary>Числовое поле</summary>
    protected SettingField AddField(int number, string name, int size, long min, long max, long defaultValue, string code = null)
    {
        return (SettingField)prvhil((byte)number, name, (byte)size, (uint)min, (uint)max, (uint)defaultValue, code);
    }

    /// <summary>Числовое поле во весь диапазон своего размера, по умолчанию 0</summary>
    protected SettingField AddField(int number, string name, int size)
    {
        return AddField(number, name, size, 0, size >= 4 ? uint.MaxValue : (1L << (8 * size)) - 1, 0);
    }

    /// <summary>Текстовое поле</summary>
    protected ITableRowField AddField(int number, string name, int size, string defaultValue)
    {
        return prvhil((byte)number, name, (byte)size, defaultValue);
    }

    /// <summary>Постоянное поле без номера, доступное только по коду</summary>
    protected ITableRowField AddField(string name, int value, string code)
    {
        return prvhil(name, (byte)value, code);
    }

    /// <summary>Числовое поле-столбец во весь диапазон своего размера</summary>
    protected SettingField AddColumn(int number, string name, int size)
    {
        return AddField(number, name, size);
    }

    #endregion

    /// <summary>Добавляет поле; поле с тем же номером или кодом, объявленное раньше (в базовой таблице), заменяется</summary>
    private StorageField Add(StorageField field)
    {
        if (field.Number != 0)
            fields[field.Number] = field;
        if (field.Code != null)
            codes[field.Code] = field;
        return field;
    }

    public IEnumerator<StorageField> GetEnumerator()
    {
        return fields.Values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
