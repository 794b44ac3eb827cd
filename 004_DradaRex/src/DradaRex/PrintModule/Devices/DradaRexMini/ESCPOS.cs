using System;
using System.Text;

namespace DradaRex.PrintModule.Devices.DradaRexMini
{
  class HDMI : PrinterCommandCollection
  {
    private readonly PrinterCommandItem _off;
    private readonly PrinterCommandItem _on;
    private readonly PrinterCommandItem _query;

    public HDMI()
    {
      _off = Add("ESC S 0 b 1");
      _on = Add("ESC S 1 b 1");
      _query = Add("ESC S 1 b 0 lf");
    }

    public PrinterCommandItem Off
    {
      get { return _off; }
    }

    public PrinterCommandItem On
    {
      get { return _on; }
    }

    public PrinterCommandItem Query
    {
      get { return _query; }
    }
  }

  class ImmediatePrintMode : PrinterCommandCollection
  {
    private readonly PrinterCommandItem _balanceEachPanelLength;
    private readonly PrinterCommandItem _exitCondensedStandardModeAndTurnOffDoubleLong;
    private readonly PrinterCommandItem _exitCondensedStandardModeAndTurnOffDoubleWideDouble;
    private readonly PrinterCommandItem _exitJSM;
    private readonly PrinterCommandItem _exitPageMode;
    private readonly PrinterCommandItem _turnOffDoubleLong;
    private readonly PrinterCommandItem _turnOffDoubleWideDouble;
    private readonly PrinterCommandItem _turnOffPitchVerticalMagnification;
    private readonly PrinterCommandItem _turnOffUnderline;

    public ImmediatePrintMode()
    {
      _balanceEachPanelLength = Add("GS E 32 N 0 FF 32 b1 DC2 R 32 Q E b1");

      _exitCondensedStandardModeAndTurnOffDoubleLong = Add("GS ! 0 FF 32 b5 DC2 R 32 Q 35 b5");

      _exitCondensedStandardModeAndTurnOffDoubleWideDouble = Add("GS ! 10 FF 32 b5 DC2 R 32 Q 36 b5");

      _exitJSM = Add("ESC DC4 1 32 FF 32 b0 DC2 R 32 Q 0 b0");

      _exitPageMode = Add("ESC S 0 FF 32 b8 DC2 R 32 Q 37 b8");

      _turnOffDoubleLong = Add("ESC SI 0 FF 32 bU DC2 R 32 Q 36 bU");

      _turnOffDoubleWideDouble = Add("ESC SI 0 FF 32 bV DC2 R 32 Q 35 bV");

      _turnOffPitchVerticalMagnification = Add("GS 0 FF 32 b3 DC2 R 32 Q 36 b3");

      _turnOffUnderline = Add("ESC J 0 FF 32 b1 DC2 R 32 Q 38 b1");
    }

    public PrinterCommandItem BalanceEachPanelLength
    {
      get { return _balanceEachPanelLength; }
    }

    public PrinterCommandItem ExitCondensedStandardModeAndTurnOffDoubleLong
    {
      get { return _exitCondensedStandardModeAndTurnOffDoubleLong; }
    }

    public PrinterCommandItem ExitCondensedStandardModeAndTurnOffDoubleWideDouble
    {
      get { return _exitCondensedStandardModeAndTurnOffDoubleWideDouble; }
    }

    public PrinterCommandItem ExitUSBKeyboardAndDirectIOMode
    {
      get { return _exitJSM; }
    }

    public PrinterCommandItem ExitPageMode
    {
      get { return _exitPageMode; }
    }

    public PrinterCommandItem TurnOffDoubleLong
    {
      get { return _turnOffDoubleLong; }
    }

    public PrinterCommandItem TurnOffDoubleWideDouble
    {
      get { return _turnOffDoubleWideDouble; }
    }

    public PrinterCommandItem TurnOffPitchVerticalMagnification
    {
      get { return _turnOffPitchVerticalMagnification; }
    }

    public PrinterCommandItem TurnOffUnderline
    {
      get { return _turnOffUnderline; }
    }
  }

  class ColumnAlignment : PrinterCommandCollection
  {
    private readonly PrinterCommandItem _off;
    private readonly PrinterCommandItem _on;
    private readonly PrinterCommandItem _query;

    public ColumnAlignment()
    {
      _off = Add("esc a 0 DC2 Q 0");
      _on = Add("esc a 0 DC2 Q 1");
      _query = Add("esc a 0 DC2 Q 0 lf");
    }

    public PrinterCommandItem Off
    {
      get { return _off; }
    }

    public PrinterCommandItem On
    {
      get { return _on; }
    }

    public PrinterCommandItem Query
    {
      get { return _query; }
    }
  }

  class PrinterCommandItem
  {
    private string _value;

    public PrinterCommandItem(String code, System.Byte? value = new System.Byte?())
    {
      Code = code;
      Value = value;
    }

    public string Code { get; private set; }
    public System.Byte? Value { get; private set; }

    public string Description
    {
      get { return _value; }
      set { _value = value; }
    }
  }

  class CutPaper : PrinterCommandCollection
  {
    private readonly PrinterCommandItem _full;
    private readonly PrinterCommandItem _fullFeed;
    private readonly PrinterCommandItem _partial;
    private readonly PrinterCommandItem[] _0;
    private readonly PrinterCommandItem[] _1;
    private readonly PrinterCommandItem[] _2;

    public CutPaper()
    {
      _full = Add("GS V 48");
      _fullFeed = Add("GS V 49");
      _partial = Add("GS V 66");
      _0 = Add("GS V 0", 6);
      _1 = Add("GS V 1", 6);
      _2 = Add("GS V", 2);
    }

    public PrinterCommandItem Full
    {
      get { return _full; }
    }

    public PrinterCommandItem FullFeed
    {
      get { return _fullFeed; }
    }

    public PrinterCommandItem Partial
    {
      get { return _partial; }
    }

    public PrinterCommandItem[] FullValues
    {
      get { return _0; }
    }

    public PrinterCommandItem[] FullFeedValues
    {
      get { return _1; }
    }

    public PrinterCommandItem[] PartialValues
    {
      get { return _2; }
    }
  }

  class Initialize
  {
    public const byte MinimumValue = 32;
    private byte _value;

    public Initialize()
    {
      Reset();
    }

    public byte Value
    {
      get { return _value; }
      protected set { _value = value; }
    }

    public void Reset()
    {
      Value = MinimumValue;
    }

    public byte Increment()
    {
      var value = Value + 1;
      if(value < MinimumValue || value > 255)
        value = MinimumValue;

      Value = (byte) value;
      return Value;
    }
  }

  class ModelName
  {
    private string _model;
    private string _name;
    private string _orderCode;
    private string _poolID;
    private string _receiveBufferSize;
    private string _serialNumber;
    private string _transmitBufferSize;

    public string Model
    {
      get { return _model; }
      set { _model = value; }
    }

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public string OrderCode
    {
      get { return _orderCode; }
      set { _orderCode = value; }
    }

    public string PoolID
    {
      get { return _poolID; }
      set { _poolID = value; }
    }

    public string ReceiveBufferSize
    {
      get { return _receiveBufferSize; }
      set { _receiveBufferSize = value; }
    }

    public string SerialNumber
    {
      get { return _serialNumber; }
      set { _serialNumber = value; }
    }

    public string TransmitBufferSize
    {
      get { return _transmitBufferSize; }
      set { _transmitBufferSize = value; }
    }

    public override string ToString()
    {
      return new StringBuilder().AppendLine("---- Model and Name -----")
        .AppendFormat("Model: {0}", Model).AppendLine()
        .AppendFormat("Name: {0}", Name).AppendLine()
        .AppendFormat("SerialNo: {0}", SerialNumber).AppendLine()
        .AppendFormat("PoolId: {0}", PoolID).AppendLine()
        .AppendFormat("OrderCode: {0}", OrderCode).AppendLine()
        .AppendFormat("RxBufferSize: {0}", ReceiveBufferSize).AppendLine()
        .AppendFormat("TxBufferSize: {0}", TransmitBufferSize).ToString();
    }
  }

  class PrinterStatusReport
  {
    private string _cashDrawerStatus;
    private string _connectorStatus;
    private string _line1ElectronicJournalStatus;
    private string _line1LeverStatus;
    private string _line2ElectronicJournalStatus;
    private string _line2LeverStatus;
    private string _memorySwitchStatus;
    private string _offLineDataStatus;
    private string _printerErrorStatus;
    private string _printerStatus;

    #region Printer Status

    public string PrinterStatus
    {
      get { return _printerStatus; }
      set { _printerStatus = value; }
    }

    public string CashDrawerStatus
    {
      get { return _cashDrawerStatus; }
      set { _cashDrawerStatus = value; }
    }

    public string ConnectorStatus
    {
      get { return _connectorStatus; }
      set { _connectorStatus = value; }
    }

    public string OfflineDataStatus
    {
      get { return _offLineDataStatus; }
      set { _offLineDataStatus = value; }
    }

    public string PrinterErrorStatus
    {
      get { return _printerErrorStatus; }
      set { _printerErrorStatus = value; }
    }

    public string SwitchStatus
    {
      get { return _memorySwitchStatus; }
      set { _memorySwitchStatus = value; }
    }

    public string Line1ElectronicJournalStatus
    {
      get { return _line1ElectronicJournalStatus; }
      set { _line1ElectronicJournalStatus = value; }
    }

    public string Line2ElectronicJournalStatus
    {
      get { return _line2ElectronicJournalStatus; }
      set { _line2ElectronicJournalStatus = value; }
    }

    public string Line1LeverStatus
    {
      get { return _line1LeverStatus; }
      set { _line1LeverStatus = value; }
    }

    public string Line2LeverStatus
    {
      get { return _line2LeverStatus; }
      set { _line2LeverStatus = value; }
    }

    #endregion

    public override string ToString()
    {
      return new StringBuilder().AppendLine("---- Printer Status -----")
        .AppendFormat("Printer Status: {0}", PrinterStatus).AppendLine()
        .AppendFormat("Cash Drawer Status: {0}", CashDrawerStatus).AppendLine()
        .AppendFormat("Connector Status: {0}", ConnectorStatus).AppendLine()
        .AppendFormat("Offline Cause Status: {0}", OfflineDataStatus).AppendLine()
        .AppendFormat("Error Cause Status: {0}", PrinterErrorStatus).AppendLine()
        .AppendFormat("Memory Switch Status: {0}", SwitchStatus).AppendLine()
        .AppendFormat("Line1 Paper Near-end Sensor Status: {0}", Line1ElectronicJournalStatus).AppendLine()
        .AppendFormat("Line2 Paper Near-end Sensor Status: {0}", Line2ElectronicJournalStatus).AppendLine()
        .AppendFormat("Line1 Paper End Sensor Status: {0}", Line1LeverStatus).AppendLine()
        .AppendFormat("Line2 Paper End Sensor Status: {0}", Line2LeverStatus).ToString();
    }
  }

  class Scanner : PosMessageQueue, System.IDisposable
  {
    private ScannerCode _code;

    public Scanner(ScannerCode code)
    {
      Code = code;
    }

    public ScannerCode Code
    {
      get { return _code; }
      protected set { _code = value; }
    }

    public void EnqueueByte(byte key)
    {
      Code.EnqueueByte(key);
    }

    public void Dispose()
    {
      Code.Dispose();
    }
  }
}
