using System.Collections.Generic;

abstract partial class PrinterSettings : IEnumerable<IComm.ParameterSetting.IBaseVariable>
{
    private readonly Dictionary<string, IComm.ParameterSetting.IBaseVariable> _paramList_str;
    private readonly Dictionary<byte, IComm.ParameterSetting.IBaseVariable> _paramList_num;
    private readonly Constructor _constructor;
    private ushort _address;

    protected PrinterSettings(Constructor pm, byte code)
    {
        _paramList_num = new Dictionary<byte, IComm.ParameterSetting.IBaseVariable>();
        _paramList_str = new Dictionary<string, IComm.ParameterSetting.IBaseVariable>();

        _constructor = pm;
        Address = code;
    }

    public Constructor Constructor
    {
        get { return _constructor; }
    }

    public IComm.ParameterSetting.IBaseVariable this[byte fieldNumber]
    {
        get { return _paramList_num[fieldNumber]; }
    }

    public IComm.ParameterSetting.IBaseVariable this[string code]
    {
        get
        {
            if (!_paramList_str.ContainsKey(code))
                return null;

            return _paramList_str[code];
        }
    }

    public byte Count
    {
        get { return (byte)_paramList_num.Count; }
    }

    public IEnumerator<IComm.ParameterSetting.IBaseVariable> GetEnumerator()
    {
        return _paramList_num.Values.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }

    public ushort Address
    {
        get { return _address; }
        set { _address = value; }
    }

    protected ByteSetting AddByte(byte index, string name, byte length, uint min, uint max, byte firswVal)
    {
        return AddByte(index, name, length, min, max, firswVal, null);
    }

    protected UIntSetting AddInt(byte index, string name, byte length, uint min, uint max, uint firswVal)
    {
        return AddInt(index, name, length, min, max, firswVal, null);
    }

    protected StringSetting AddString(byte index, string name, byte length, string firswVal)
    {
        return AddString(index, name, length, firswVal, null);
    }

    protected ByteSetting AddByte(byte index, string name, byte length, uint min, uint max, byte firswVal, string code)
    {
        var retVal = new ByteSetting(this, index, name, length, min, max, firswVal, code);
        _paramList_num.Add(index, retVal);
        if (code != null)
            _paramList_str.Add(code, retVal);

        return retVal;
    }

    protected UIntSetting AddInt(byte index, string name, byte length, uint min, uint max, uint firswVal, string code)
    {
        var retVal = new UIntSetting(this, index, name, length, min, max, firswVal, code);
        _paramList_num.Add(index, retVal);
        if (code != null)
            _paramList_str.Add(code, retVal);

        return retVal;
    }

    protected StringSetting AddString(byte index, string name, byte length, string firswVal, string code)
    {
        var retVal = new StringSetting(this, index, name, length, firswVal, code);
        _paramList_num.Add(index, retVal);
        if (code != null)
            _paramList_str.Add(code, retVal);

        return retVal;
    }

    protected KeyedStringSetting AddString(string name, byte length, string code)
    {
        var retVal = new KeyedStringSetting(this, name, length, code);
        _paramList_str.Add(code, retVal);

        return retVal;
    }

    public ByteSetting ByteField(byte fieldNumber)
    {
        return this.ByteField<ByteSetting>(fieldNumber);
    }

    public UIntSetting IntField(byte fieldNumber)
    {
        return this.ByteField<UIntSetting>(fieldNumber);
    }

    public StringSetting StrField(byte fieldNumber)
    {
        return this.ByteField<StringSetting>(fieldNumber);
    }

    public TYPE ByteField<TYPE>(byte fieldNumber) where TYPE: IComm.ParameterSetting.IBaseVariable
    {
        return (TYPE)_paramList_num[fieldNumber];
    }
}
