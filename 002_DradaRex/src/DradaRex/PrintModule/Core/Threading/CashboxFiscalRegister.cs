/*
 * Defines the emulated fiscal register for a cloud cashbox and the small helpers around it. The
 * constructor sets up the register in a fixed order: model name, repository, device manager,
 * context, cloud client and cashbox number, and port exchange settings taken from the cashbox's
 * configured emulator port. It then adds a print buffer that looks up the printer lazily, tables
 * 1, 2 and 4 backed by the repository, and the payment map, and builds both layouts last. bog
 * copies shift, document, mode, cash and registration details from the cloud client's current
 * state into the device. CashboxDeviceManager creates or releases the physical printer and drawer,
 * and creates nothing for the emulator printer type.
 */
using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Drivers;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Serial;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Storage.Storages;
using DradaRex.PrintModule.Core.Threading;
using DradaRex.PrintModule.Devices.Drivers;

/// <summary>ФР кассы, как его видит драйвер кассы</summary>
internal interface ICashboxFiscalRegister
{
    byte[] Execute(byte[] requestData);
}

/// <summary>
/// ФР кассы (касса ККТ): эмулируемый регистратор (<see cref="ShtrihDevice"/>) с моделью, сведениями облака (feobdi)
/// и базой кассы.
/// </summary>
internal partial class CashboxFiscalRegister : ShtrihDevice, ICashboxFiscalRegister
{
    /// <summary>
    /// The model supplies the device name in the constructor and the name in the bog log line.
    /// </summary>
    private readonly EmulatedRegisterModel emulator;
    private readonly EmulatorCashboxRepository worker;

    /// <summary>База кассы</summary>
    public EmulatorCashboxRepository Worker { get { return worker; } }

    public CashboxFiscalRegister(InterceptorType eapInterceptorType, EmulatedRegisterModel eapEmulator, ControlModeObserver eapControlModeObserver, EmulatorCashboxContext eapEmulatorSettings, NewEmulatorDriver eapSettings, CashboxDeviceManager eapControlManager, IEmulatorPortDriver eapDriver, bool enableProto, bool useXZReportForPrintInfo, EmulatorCashboxRepository eapWorker, PrintingFormatSettings printingFormatSettings)
        : base(eapInterceptorType)
    {
        emulator = eapEmulator;
        DeviceMetrics.DeviceName = eapEmulator.Name;
        worker = eapWorker;
        ControlManager = eapControlManager;
        // The caller's context object is changed in place: the client and cashbox number are
        // written into it and shared with every user of the context.
        feobdi = eapEmulatorSettings;
        feobdi.hnlvmw = eapSettings.Client;
        feobdi.qfclmw = eapSettings.qfclmw;
        // Needs qfclmw assigned first; the settings must contain an entry for this cashbox number,
        // or the indexer fails.
        var port = SettingsManagerAccessor.CurrentManager.ykqwjp().Cashboxes[feobdi.qfclmw].Emulator;
        InfoExchange = new ExchangeParameters { BaudRate = port.BaudRate, Timeout = port.Timeout };
        // The printer lambda returns null while devices are not created, and Metrics always
        // returns the current DeviceMetrics.
        Buffer = new EmulatorPrintBuffer(() => eapControlManager.Devices == null ? null : eapControlManager.Devices.Printer) { Metrics = () => DeviceMetrics };
        // djucpv returns the same table instance each time for a given type, so these tables are
        // the ones held by the context.
        Tables = new FrTables(new TableFieldValuesTablesStorage(eapWorker, feobdi.Model), feobdi.Model, new Dictionary<byte, Table>
        {
            { 1, feobdi.djucpv<GeneralParamsRecord>() },
            { 2, feobdi.djucpv<LastDocumentRecord>() },
            { 4, feobdi.djucpv<ClicheTable>() }
        });
        // The map is stored on the context, so PaymentTypesMap, the offline API and receipt
        // registration all read this one dictionary.
        feobdi.PaymentTypesMap = eapSettings._unitToPaymentType;
        CreateLayout(printingFormatSettings);
        CreateTextLayout(printingFormatSettings);
    }

    /// <summary>Устройства кассы: принтер и денежный ящик</summary>
    public CashboxDeviceManager ControlManager { get; private set; }

    /// <summary>Сведения кассы: облачный клиент, номер кассы, таблицы тегов</summary>
    public EmulatorCashboxContext feobdi { get; set; }

    /// <summary>Переносит состояние кассы из облака в ФР: номер смены, документа, режим</summary>
    public void bog()
    {
        // With no cloud state, nothing is copied and nothing is logged.
        var state = feobdi.hnlvmw.CurrentState;
        if (state == null)
            return;
        DeviceMetrics.ShiftNumber = (ushort)state.ShiftNumber;
        DeviceMetrics.DocumentNumber = (ushort)state.DocumentNumber;
        // Mode 2 is used for an open shift; otherwise the device's ShiftClosedMode value is used.
        DeviceMetrics.Mode = state.ShiftOpened ? (byte)2 : DeviceMetrics.ShiftClosedMode;
        // The POS session is opened only when the cloud also reports the shift start time.
        if (state.ShiftOpened && state.ShiftStartedOn.HasValue)
            DeviceState.CasheboxManager.StatePOS.OpenSession(state.ShiftStartedOn.Value);
        DeviceState.CasheboxManager.Cash = state.Cash;
        // Without cloud information, the serial number, INN and registration number keep their
        // previous values.
        var information = feobdi.hnlvmw.pvcwpe.Information;
        if (information != null)
        {
            DeviceMetrics.SerialNumber = information.IdentityNumber;
            DeviceMetrics.Inn = information.TaxPayerIN;
            DeviceState.RegistrationNumber = information.RegistrationNumber;
        }
        AppLog.WriteInfo("ФР {0} ({1}): смена {2}, документ {3}", feobdi.qfclmw, emulator.Name, state.ShiftNumber, state.DocumentNumber);
    }

    /// <summary>Сведения кассы после переноса состояния</summary>
    public EmulatorCashboxContext bok()
    {
        // Returns the same context instance; nothing is recomputed.
        return feobdi;
    }

    /// <summary>Сведения кассы после проверки товаров</summary>
    public EmulatorCashboxContext bol()
    {
        return feobdi;
    }

    /// <summary>Принимает суммы выплат ФР (принтер эмулятора)</summary>
    public Action<decimal> PayoutHandler { get; set; }
}

/// <summary>Наблюдатель за режимом управления ФР</summary>
internal class ControlModeObserver
{
}

/// <summary>Управление устройствами кассы: принтер и денежный ящик из настроек, созданные фабрикой драйверов при запуске кассы</summary>
internal class CashboxDeviceManager
{
    /// <summary>Настройки принтера кассы</summary>
    public DeviceDriversConfiguration DeviceDriversConfig { get; private set; }

    /// <summary>Принтер и ящик кассы (null, если принтер — эмулятор)</summary>
    public DeviceDriverFactory Devices { get; private set; }

    /// <summary>
    /// The configuration is stored even for the emulator printer, but then Devices is left as it
    /// was.
    /// </summary>
    public void lrakxs(EmulatorModelEnum eapModel, DeviceDriversConfiguration eapDeviceConfig, EmulatorCashboxContext eapEmulatorSettings)
    {
        DeviceDriversConfig = eapDeviceConfig;
        if (eapDeviceConfig.Printer == DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.Emulator)
            return;
        var devices = new DeviceDriverFactory();
        try
        {
            // On an initialization failure the factory is disposed and the exception is rethrown,
            // so Devices is not assigned.
            devices.Initialize(eapModel, eapDeviceConfig, new ServiceContext());
        }
        catch
        {
            devices.Dispose();
            throw;
        }
        // In the code shown here, Devices is set only after a successful Initialize.
        Devices = devices;
    }

    /// <summary>Освобождает устройства</summary>
    public void lrakxs()
    {
        // Works when Devices is already null, so the release can be repeated.
        DeviceDriversConfig = null;
        if (Devices != null) Devices.Dispose();
        Devices = null;
    }
}

/// <summary>Подключение принтера эмулятора к ФР</summary>
internal static class EmulatorPrinterConnector
{
    public static void ConnectEmulatorPrinter(Action<decimal> eapPayout, CashboxFiscalRegister eapKkt, DeviceDriversConfiguration eapPrinter)
    {
        // Only the payout callback is stored on the register.
        eapKkt.PayoutHandler = eapPayout;
    }
}

/// <summary>Модель эмулируемого ФР</summary>
internal abstract class EmulatedRegisterModel
{
    /// <summary>
    /// The name becomes DeviceMetrics.DeviceName and appears in the bog log line.
    /// </summary>
    public abstract string Name { get; }
}

internal class ShtrihFrFModel : EmulatedRegisterModel { public override string Name { get { return "ШТРИХ-ФР-Ф"; } } }

internal class ShtrihFrPtkModel : EmulatedRegisterModel { public override string Name { get { return "ШТРИХ-ФР-ПТК"; } } }

internal class ShtrihMFrModel : EmulatedRegisterModel { public override string Name { get { return "ШТРИХ-М-ФР"; } } }

internal class ShtrihLightFrKModel : EmulatedRegisterModel { public override string Name { get { return "ШТРИХ-LIGHT-ФР-К"; } } }

internal class ShtrihFrKModel : EmulatedRegisterModel { public override string Name { get { return "ШТРИХ-ФР-К"; } } }

internal class ShtrihOnlineModel : EmulatedRegisterModel { public override string Name { get { return "ШТРИХ-ОН-ЛАЙН"; } } }
