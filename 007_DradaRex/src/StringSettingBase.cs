/*
 * Serves as the base for text settings: reads convert UntypedValue to a string, and writes assign it
 * directly with no conversion.
 */
using System;

internal abstract class StringSettingBase : NamedSettingBase
{
  protected StringSettingBase(string name) : this(name, null)
  {
  }

  protected StringSettingBase(string name, string value) : base(name, value)
  {
  }

  internal string StringValue
  {
    get
    {
      if (UntypedValue == null)
      {
        return string.Empty;
      }
      return (string)Convert.ChangeType(UntypedValue, typeof(string));
    }
    set
    {
      // Storing null here makes the getter return an empty string.
      UntypedValue = value;
    }
  }
}
