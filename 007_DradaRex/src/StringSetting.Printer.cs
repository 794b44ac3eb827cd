/// <summary>
/// Строковая настройка в наборе настроек устройства (PrinterSettings): значение не длиннее поля.
/// </summary>
internal sealed partial class StringSetting : IComm.ParameterSetting.IBaseVariable
{
  private readonly byte length;

  internal StringSetting(PrinterSettings owner, byte index, string name, byte length, string value, string code) : base(name, value)
  {
    this.length = length;
  }

  /// <summary>Значение, не длиннее поля</summary>
  internal string Value
  {
    get { return StringValue; }
    set { StringValue = FixedLengthStringHelper.edxwei(FixedLengthStringHelper.edxwei(value, length)); }
  }
}
