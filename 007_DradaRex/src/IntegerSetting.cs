/*
 * Provides a whole-number setting that reads as zero when UntypedValue is null and converts it
 * otherwise.
 */
using System;

internal sealed class IntegerSetting : NamedSettingBase, ITypedSetting
{
  internal IntegerSetting(string name, int value) : base(name, value)
  {
  }

  internal int IntValue
  {
    get
    {
      if (UntypedValue == null)
      {
        return 0;
      }
      return (int)Convert.ChangeType(UntypedValue, typeof(int));
    }
  }
}
