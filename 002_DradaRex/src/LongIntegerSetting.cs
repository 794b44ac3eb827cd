class LongIntegerSetting : NumericSetting
{
    public LongIntegerSetting(Constructor constructor, byte code) : base(constructor, code)
    {
    }
}
