/*
 * Serves as the base for text settings: reads convert xlxixe to a string, and writes assign it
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
      if (xlxixe == null)
      {
        return string.Empty;
      }
      return (string)Convert.ChangeType(xlxixe, typeof(string));
    }
    set
    {
      // Storing null here makes the getter return an empty string.
      xlxixe = value;
    }
  }
}
