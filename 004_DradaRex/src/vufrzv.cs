using DradaRex.PrintModule.Devices.Drivers.Printers;

/// <summary>Порт принтера, с которым работают команды принтера ESC/POS</summary>
internal class vufrzs
{
    public vufrzs(vufsaa port)
    {
        xvbrsi = port;
    }

    /// <summary>Порт принтера</summary>
    public vufsaa xvbrsi { get; private set; }
}

/// <summary>Команды принтера ESC/POS над его последовательным портом (SerialPrinterPort)</summary>
internal class vufrzy : vufrzs
{
    public vufrzy(SerialPrinterPort port)
        : base(port)
    {
    }
}

/// <summary>Принтер ESC/POS: инициализация при создании и печать строки командами EscPosCommandSet</summary>
internal class vufrzv
{
    public vufrzv(vufrzs commands)
    {
        wtrsvh = new EscPosCommandSet(commands.xvbrsi);
        xnpusr();
    }

    /// <summary>Команды ESC/POS</summary>
    protected EscPosCommandSet wtrsvh { get; private set; }

    /// <summary>Инициализация принтера (ESC @)</summary>
    protected virtual void xnpusr()
    {
        wtrsvh.Initialize();
    }

    /// <summary>Строка текста</summary>
    public virtual void xnpusd(PrinterFont font, string text)
    {
        wtrsvh.Write(text);
        wtrsvh.LineFeed();
    }
}

/// <summary>Принтер с прошивкой «Jul 24 2008 V 3.62.2»</summary>
internal class vufrzw : vufrzv
{
    public vufrzw(vufrzs commands)
        : base(commands)
    {
    }
}

/// <summary>Принтер с прошивкой «Oct  3 2014 V 4.12.0»</summary>
internal class vufrzx : vufrzv
{
    public vufrzx(vufrzs commands)
        : base(commands)
    {
    }
}
