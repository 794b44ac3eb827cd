class IntegerSetting : NumericSetting
{
    public IntegerSetting(Constructor pm, byte code) : base(pm, code)
    {
    }
}
