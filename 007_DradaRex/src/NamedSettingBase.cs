/// <summary>
/// Base of the named settings (StringSettingBase, IntegerSetting): a name and an untyped value
/// that the typed settings convert on read.
/// </summary>
internal abstract class NamedSettingBase
{
  protected NamedSettingBase(string name, object value)
  {
    Name = name;
    UntypedValue = value;
  }

  internal string Name { get; }

  protected object UntypedValue { get; set; }
}

/// <summary>Marks a sealed setting that callers read by its typed value.</summary>
internal interface ITypedSetting
{
}
