/*
 * Most methods here forward a call to another member of EscPosCommandSet, such as Initialize,
 * Write, LineFeed, Cut or SetAlignment. The rest build an ESC/POS byte sequence and hand it to
 * Port.ruvdxi. Reads go through Connection, which is the same Port object, so commands and replies
 * share one channel. PrintQrCode turns its text into bytes with whatever Encoding was last set,
 * for example by SelectCodePage.
 */
using System.Linq;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices;

/// <summary>Команды ESC/POS под именами, которыми их зовёт термопринтер (ThermalPrinterCommands), над каналом к принтеру</summary>
internal partial class EscPosCommandSet
{
    /// <summary>
    /// Wraps the connection with DeviceConnectionPort.For and passes the result to the class's
    /// other constructor, which takes the port.
    /// </summary>
    public EscPosCommandSet(IDeviceConnection connection)
        : this(DeviceConnectionPort.For(connection))
    {
    }

    /// <summary>Канал к принтеру</summary>
    protected IDeviceConnection Connection
    {
        // Returns Port itself, typed as IDeviceConnection, so ReadBytes reads from the same object
        // that ruvdxi writes to.
        get { return Port; }
    }

    protected byte[] ReadBytes(int count)
    {
        return Connection.Read(count);
    }

    public void InitializePrinter()
    {
        Initialize();
    }

    public void WriteRaw(byte[] data)
    {
        Port.ruvdxi(data);
    }

    public void PrintText(string text)
    {
        Write(text);
    }

    public void PrintAndLineFeed()
    {
        LineFeed();
    }

    public void PrintAndFeedLines(byte lines)
    {
        FeedLines(lines);
    }

    public void PrintAndFeedDots(byte dots)
    {
        FeedDots(dots);
    }

    public void CutPaper()
    {
        // Always sends mode partial (1). There is no parameter to choose a full cut or a cut after
        // feeding.
        Cut(EscPosCutMode.partial);
    }

    public void SelectPrintMode(byte mode) // ESC !
    {
        Port.ruvdxi(new byte[] { 27, 33, mode });
    }

    public void SetJustification(Justification justification)
    {
        // The cast keeps the numeric value, so Justification values map to EscPosAlignment by
        // number (0, 1, 2).
        SetAlignment((EscPosAlignment)justification);
    }

    public void SetLeftMargin(byte low, byte high) // GS L
    {
        // Joins the two bytes into one 16-bit value, low byte first. For example, low 0x10 and
        // high 0x01 give 16 + 256 = 272.
        SetLeftMargin((ushort)(low + high * 256));
    }

    public void SelectCharacterSet(byte characterSet) // ESC R
    {
        Port.ruvdxi(new byte[] { 27, 82, characterSet });
    }

    public void SetUnderline(UnderlineMode mode) // ESC -
    {
        Port.ruvdxi(new byte[] { 27, 45, (byte)mode });
    }

    public void SetUpsideDown(bool enabled) // ESC {
    {
        Port.ruvdxi(new byte[] { 27, 123, enabled ? (byte)1 : (byte)0 });
    }

    public void SetCharacterSize(CharacterScale width, CharacterScale height)
    {
        // Width moves into the high nibble and height stays in the low nibble. For example, width
        // 1 becomes 0x10, which is EscPosCharacterWidth.x2.
        SetCharacterSize((EscPosCharacterWidth)((byte)width << 4), (EscPosCharacterHeight)height);
    }

    public void SelectFont(CharacterFont font) // ESC M
    {
        Port.ruvdxi(new byte[] { 27, 77, (byte)font });
    }

    /// <summary>Кодовая таблица n (ESC t) и кодировка текста</summary>
    public void SelectCodePage(byte table, System.Text.Encoding encoding)
    {
        // The ESC t command goes to the printer before Encoding is replaced. Text written after
        // this call is encoded for the new table.
        Port.ruvdxi(new byte[] { 27, 116, table });
        Encoding = encoding;
    }

    public void PrintBitImage(BitImageMode mode, byte[] data)
    {
        PrintBitImage((EscPosBitImageMode)mode, data);
    }

    /// <summary>QR-код (GS ( k): модель 2, размер модуля, коррекция M, данные, печать; size не используется, как у PrinterCommandSet</summary>
    public void PrintQrCode(string text, byte size, byte moduleSize)
    {
        byte[] data = nmdmjt.edirin(text, Encoding);
        // The length adds 3 for the bytes 49 80 48 that come before the data in the store command.
        // For example, 20 data bytes give 23 (pL 23, pH 0), and 300 data bytes give 303 (pL 47, pH
        // 1).
        int length = data.Length + 3;
        Port.ruvdxi(new byte[] { 29, 40, 107, 4, 0, 49, 65, 50, 0 }
            .Concat(new byte[] { 29, 40, 107, 3, 0, 49, 67, moduleSize })
            .Concat(new byte[] { 29, 40, 107, 3, 0, 49, 69, 49 })
            .Concat(new byte[] { 29, 40, 107, (byte)(length % 256), (byte)(length / 256), 49, 80, 48 })
            .Concat(data)
            .Concat(new byte[] { 29, 40, 107, 3, 0, 49, 81, 48 })
            .ToArray());
    }
}
