namespace DradaRex.PrintModule.Devices
{
    /// <summary>Команды ESC/POS принтера над поставщиком связи, без особенностей модели</summary>
    internal class StandardPrinterCommandSet : PrinterCommandSet
    {
        public StandardPrinterCommandSet(Provider provider)
            : base(provider)
        {
        }
    }

    /// <summary>Принтер над поставщиком связи</summary>
    internal abstract class SimplePrinter
    {
    }

    /// <summary>Перечисление со строковым значением и кодом</summary>
    internal abstract class ExtendedEnum
    {
        protected ExtendedEnum(string value, byte code)
        {
            StringValue = value;
            Code = code;
        }

        public string StringValue { get; private set; }

        public byte Code { get; private set; }
    }
}
