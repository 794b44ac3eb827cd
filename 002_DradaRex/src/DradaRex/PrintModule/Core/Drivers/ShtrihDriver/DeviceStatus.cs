using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Drivers.PiritDriver;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Models;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.Devices.Data;
using DradaRex.PrintModule.Devices.MarkPrinter;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Drivers.ShtrihDriver
{
class DeviceStatus : IDeviceStatus
{
private SubMode? _subMode;
private readonly DeviceInfo _deviceInfo;
private readonly FiscalReaderStatus _fiscalReaderStatus;
private readonly Encoding _encoding = new DradaRexEncoding();
private readonly FrStatus _frStatus;
private readonly IMarkPrinter _markPrinter;
private readonly IDeviceData _deviceData;
private readonly WorkmodeInfo _workmodeInfo;
private FrFlag _frFlag;
private FmFlag _fmFlag;
private MoneyReportType _moneyReportType;
private SubMode _currentSubMode;
private FrRequest _lastFrRequest;
private FrRequest _lastMarkRequest;
private ProcessInfo _processInfo;
private readonly ShtrihTables _tables;
private readonly ShtrihOptions _options;
private readonly DependencyContainer _dependencies;
private readonly InterceptorType _interceptorType;
private readonly Stopwatch _sw;
private MarkTempDTO _markTempDTO;
private EkmStatus _ekmStatus;
private IShtrihDriver _shtrihDriver;
private EcrStateInfo _ecrState;
private readonly bool _autoExitSetSchema;
private bool _noPaper;
private DateTimeOffset? _lastCheckConnection;
private Version _desiredFFDVersion;
public DeviceStatus(InterceptorType moduleType, FrStatus frStatus, ShtrihTables tables, ShtrihOptions options, FiscalReaderStatus fiscalReaderStatus, DeviceContext deviceContext, EkmStatus ekmStatus, bool autoExitSetSchema, bool noPaper, IShtrihDriver iDriver, PrintingFormatSettings printingFormatSettings)
{
    ShtrihDriver = iDriver;
    _autoExitSetSchema = autoExitSetSchema;
    _noPaper = noPaper;
    _sw = new Stopwatch();
    _fiscalReaderStatus = fiscalReaderStatus;
    _ekmStatus = ekmStatus;
    _interceptorType = moduleType;
    _frStatus = frStatus;
    _markPrinter = deviceContext.MarkPrinter;
    _deviceData = deviceContext.DeviceData;
    EcrState = deviceContext.EcrState;
    FrFlag = 0;
    FmFlag = 0;
    _tables = tables;
    _options = options;
    _dependencies = new DependencyContainer();
    _workmodeInfo = new WorkmodeInfo(this);
    _processInfo = new ProcessInfo(this, printingFormatSettings);
    var cashBoxSettings = Settings.Instance.getSettings().Cashboxes[fiscalReaderStatus.FrNumber];
    _desiredFFDVersion = new Version(cashBoxSettings.Emulator.ProtocolVersion);

    _deviceInfo = new DeviceInfo();
    _workmodeInfo.MarkSetSchemaAsExpoted(this);
}
public DeviceInfo DeviceInfo
{
    get
    {
        return _deviceInfo;
    }
}
public FiscalReaderStatus FiscalReaderStatus
{
    get
    {
        return _fiscalReaderStatus;
    }
}
public Dictionary<byte, DradaRex.Constants.Enums.PaymentTypeEnum> PayTypes
{
    get
    {
        return _fiscalReaderStatus.PayTypes;
    }
}
public Encoding Encoding
{
    get
    {
        return _encoding;
    }
}
public FrStatus FrStatus
{
    get
    {
        return _frStatus;
    }
}
public IMarkPrinter MarkPrinter
{
    get
    {
        return _markPrinter;
    }
}
public IDeviceData DeviceData
{
    get
    {
        return _deviceData;
    }
}
public WorkmodeInfo WorkmodeInfo
{
    get
    {
        return _workmodeInfo;
    }
}
public FrFlag FrFlag
{
    get
    {
        return _frFlag;
    }
    private set
    {
        _frFlag = value;
    }
}
public FmFlag FmFlag
{
    get
    {
        return _fmFlag;
    }
    private set
    {
        _fmFlag = value;
    }
}
public MoneyReportType MoneyReportType
{
    get
    {
        return _moneyReportType;
    }
    set
    {
        _moneyReportType = value;
    }
}
public SubMode SubMode
{
    get
    {
        return _currentSubMode;
    }
    private set
    {
        _currentSubMode = value;
    }
}
public FrRequest FrRequest
{
    get
    {
        return _lastFrRequest;
    }
    set
    {
        _lastFrRequest = value;
    }
}
public FrRequest MarkRequest
{
    get
    {
        return _lastMarkRequest;
    }
    set
    {
        _lastMarkRequest = value;
    }
}
public ProcessInfo ProcessInfo
{
    get
    {
        return _processInfo;
    }
    set
    {
        _processInfo = value;
    }
}
public ShtrihTables Tables
{
    get
    {
        return _tables;
    }
}
public ShtrihOptions Options
{
    get
    {
        return _options;
    }
}
public DependencyContainer Dependencies
{
    get
    {
        return _dependencies;
    }
}
public InterceptorType Emulator
{
    get
    {
        return _interceptorType;
    }
}
public IPiritDriver PiritDriver
{
    get
    {
        return _dependencies.GetDependency<IPiritDriver>();
    }
}
public Stopwatch Stopwatch
{
    get
    {
        return _sw;
    }
}
public MarkTempDTO MarkTempDTO
{
    get
    {
        return _markTempDTO;
    }
    set
    {
        _markTempDTO = value;
    }
}
public EkmStatus EkmStatus
{
    get
    {
        return _ekmStatus;
    }
    private set
    {
        _ekmStatus = value;
    }
}
public IShtrihDriver ShtrihDriver
{
    get
    {
        return _shtrihDriver;
    }
    private set
    {
        _shtrihDriver = value;
    }
}
public EcrStateInfo EcrState
{
    get
    {
        return _ecrState;
    }
    private set
    {
        _ecrState = value;
    }
}
public bool AutoExitSetSchema
{
    get
    {
        return _autoExitSetSchema;
    }
}
public bool NoPaper
{
    get
    {
        return _noPaper;
    }
    internal set
    {
        _noPaper = value;
    }
}
public DateTimeOffset? LastCheckConnection
{
    get
    {
        return _lastCheckConnection;
    }
    protected set
    {
        _lastCheckConnection = value;
    }
}
EcrState IDeviceStatus.EcrState
{
    get
    {
        return EcrState;
    }
}
public EvotorDevice Evotor()
{
    IEvotorProvider provider = PiritDriver as IEvotorProvider;
    if (provider == null)
    {
        return null;
    }
    return provider.EvotorDevice;
}
public Version DesiredFFDVersion
{
    get
    {
        return _desiredFFDVersion;
    }
    private set
    {
        _desiredFFDVersion = value;
    }
}
public void CalcFrStatus()
{
    var frFlag = GetFrFlag();
    FrFlag = frFlag;
    FmFlag = GetFmFlag();
    SubMode = GetSubModeFromFrFlag();
}
private FmFlag GetFmFlag()
{
    return (FmFlag)(byte)(7 | (_fiscalReaderStatus.DeviceInfo.IsDocumentOpen ? 64 : 0) | (byte)(_fiscalReaderStatus.DeviceInfo.ShiftOpenedMoreThan24Hours ? FmFlag.ShiftOpenedMoreThan24Hours : FmFlag.None));
}
internal void SetStatus(SubMode? newStateValue)
{
    _subMode = newStateValue;
    GetSubModeFromFrFlag();
}
private FrFlag GetFrFlag()
{
    FrFlag flags = (FrFlag)33100;
    if (!_frStatus.IsCutterOK)
    {
        flags = (FrFlag)((ushort)flags | 2);
    }
    if (!_frStatus.NoPaperCond) {
    flags = flags | FrFlag.NotPaperOut;
    }
    if (_frStatus.PaperFixatedCond) {
    flags = flags | FrFlag.PaperFixated;
    }
    if (_frStatus.CaseCoverOpened) {
    flags = flags | FrFlag.CaseCoverOpened;
    }
    if (_frStatus.MoneyBoxOpened) {
    flags = flags | FrFlag.MoneyBoxOpened;
    }
    if (_fiscalReaderStatus.DeviceInfo.ShiftInfo.WorkingWithQuantityDecimalPlaces) {
    flags = flags | FrFlag.DecimalPoint2Sign;
    }
    if(_frStatus.PaperNearEnding) {
    flags = flags | FrFlag.LeftSensorFailureOrPaperInExit;
    }
    if (_frStatus.ChequeImaging) {
    flags = flags | FrFlag.OperationJournalRoll;
    }
    return flags;
}
private SubMode GetSubModeFromFrFlag()
{
    if(_subMode != null) {
    return _subMode.Value;
    }
    if(_frStatus.IsConnecting) {
    return SubMode.HasPaper;
    }
    if (!_frStatus.IsFreeFromPrinting) {
    return SubMode.PassiveOutOfPaper;
    }
    if (_frStatus.IsNeedConfirmationMotion) {
    return SubMode.PassiveOutOfPaper;
    }
    if (_frStatus.NoPaperCond) {
    return SubMode.PassiveOutOfPaper;
    }
    if (_frStatus.IsReceiptPresented) {
    return SubMode.Printing;
    }
    return SubMode.HasPaper;
}
public MoneyReportType GetMoneyReportType()
{
    if (_fiscalReaderStatus.DeviceInfo.IsDocumentOpen)
    {
        return MoneyReportType.OpenedShiftDocument;
    }

    if (_fiscalReaderStatus.DeviceInfo.ShiftOpenedMoreThan24Hours)
    {
        return MoneyReportType.Shift24Hour;
    }

    if (_fiscalReaderStatus.DeviceInfo.IsShiftOpened)
    {
        return MoneyReportType.OpenedShift;
    }
    return _moneyReportType;
}
public MoneyReportType GetMisOperationMoneyReportType()
{
    byte days = _tables[SR.Get("", 62042)];
    if (days > 0)
    {
        var shiftOpenTime = _fiscalReaderStatus.DeviceInfo.ShiftInfo.ShiftOpenTime;
        if (shiftOpenTime != null)
        {
            DateTime value = shiftOpenTime.Value;
            if (value.AddDays(days) < DateTime.Now)
            {
                return MoneyReportType.Misoperation;
            }
        }
    }

    return _moneyReportType;
}
public virtual void UpdateLastCheckConnection()
{
    _lastCheckConnection = new DateTimeOffset(DateTime.Now);
}
}
}
