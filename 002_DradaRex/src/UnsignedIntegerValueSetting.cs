class UnsignedIntegerValueSetting : UnsignedIntegerSetting
{
    public UnsignedIntegerValueSetting(Constructor pm, byte code) : base(pm, code)
    {
    }
}
