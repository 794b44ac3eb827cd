class UnsignedIntegerSetting : IntegerSetting
{
    public UnsignedIntegerSetting(Constructor pm, byte code) : base(pm, code)
    {
    }
}
