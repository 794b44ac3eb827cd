namespace DradaRex.PrintModule.Devices.DradaRexMini
{
  /// <summary>Команда принтера: мнемоника, значение параметра и описание</summary>
  internal class PrinterCommandItem
  {
    public PrinterCommandItem(string code, byte? value)
    {
      Code = code;
      Value = value;
    }

    public string Code { get; private set; }

    public byte? Value { get; private set; }

    public string Description { get; set; }
  }
}
