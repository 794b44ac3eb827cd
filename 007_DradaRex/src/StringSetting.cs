/// <summary>
/// A sealed text setting whose name-only constructor passes a null value, so StringValue reads as
/// empty until it is set.
/// </summary>
internal sealed partial class StringSetting : StringSettingBase, ITypedSetting
{
  internal StringSetting(string name) : base(name)
  {
  }

  internal StringSetting(string name, string value) : base(name, value)
  {
  }
}
