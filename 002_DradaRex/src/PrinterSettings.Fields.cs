/*
 * Declares the settings row base and its setting types. PrinterSettings is an FrTableRow, and
 * SimpleByteSettings adds fields whose upper bound is the largest value their byte length can
 * hold. ByteSetting, UIntSetting and KeyedStringSetting pass all their arguments to ByteField,
 * UIntField and TextData and mark themselves with IBaseVariable.
 */
using DradaRex.PrintModule.Core.Shtrih;

/// <summary>Набор настроек устройства — строка полей таблицы (<see cref="FrTableRow"/>)</summary>
abstract partial class PrinterSettings : FrTableRow
{
}

/// <summary>Набор однобайтовых настроек во весь диапазон своего размера</summary>
abstract class SimpleByteSettings : PrinterSettings
{
    protected SimpleByteSettings(Constructor pm, byte code) : base(pm, code)
    {
    }

    protected ByteSetting AddByte(byte index, string name, byte length)
    {
        // The upper bound is 2^(8·length) − 1, so a length of 1 gives 255, 2 gives 65535 and 3
        // gives 16777215. Lengths of 4 or more take uint.MaxValue, because for 5 and up the
        // shifted long would no longer fit in uint. The 0 before the bound and the 0 after it are
        // passed unchanged.
        return AddByte(index, name, length, 0, length >= 4 ? uint.MaxValue : (uint)((1L << (8 * length)) - 1), 0);
    }
}

/// <summary>Однобайтовая настройка</summary>
class ByteSetting : ByteField, IComm.ParameterSetting.IBaseVariable
{
    public ByteSetting(PrinterSettings owner, byte index, string name, byte length, uint min, uint max, byte value, string code)
        : base(owner, index, name, length, min, max, value, code)
    {
    }
}

/// <summary>Целочисленная настройка</summary>
class UIntSetting : UIntField, IComm.ParameterSetting.IBaseVariable
{
    public UIntSetting(PrinterSettings owner, byte index, string name, byte length, uint min, uint max, uint value, string code)
        : base(owner, index, name, length, min, max, value, code)
    {
    }
}

/// <summary>Строковая настройка без номера, доступная только по коду</summary>
class KeyedStringSetting : TextData, IComm.ParameterSetting.IBaseVariable
{
    /// <summary>
    /// The number passed on is 0 and the starting text is empty, so this setting is found only by
    /// its code.
    /// </summary>
    public KeyedStringSetting(PrinterSettings owner, string name, byte length, string code)
        : base(owner, 0, name, length, string.Empty, code)
    {
    }
}
