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
internal interface dyfmba
{
    byte[] Execute(byte[] requestData);
}

/// <summary>
/// ФР кассы (касса ККТ): эмулируемый регистратор (<see cref="ShtrihDevice"/>) с моделью, сведениями облака (feobdi)
/// и базой кассы.
/// </summary>
internal partial class dyfmbf : ShtrihDevice, dyfmba
{
    private readonly dyfmfx emulator;
    private readonly rywmvu worker;

    /// <summary>База кассы</summary>
    public rywmvu Worker { get { return worker; } }

    public dyfmbf(InterceptorType eapInterceptorType, dyfmfx eapEmulator, dyfmgg eapControlModeObserver, dyfmgi eapEmulatorSettings, dyfmnp eapSettings, dyfmge eapControlManager, dyfmme eapDriver, bool enableProto, bool useXZReportForPrintInfo, rywmvu eapWorker, PrintingFormatSettings printingFormatSettings)
        : base(eapInterceptorType)
    {
        emulator = eapEmulator;
        DeviceMetrics.DeviceName = eapEmulator.Name;
        worker = eapWorker;
        ControlManager = eapControlManager;
        feobdi = eapEmulatorSettings;
        feobdi.hnlvmw = eapSettings.Client;
        feobdi.qfclmw = eapSettings.qfclmw;
        var port = dyfmat.hweysg.ykqwjp().Cashboxes[feobdi.qfclmw].Emulator;
        InfoExchange = new ExchangeParameters { BaudRate = port.BaudRate, Timeout = port.Timeout };
        Buffer = new EmulatorPrintBuffer(() => eapControlManager.Devices == null ? null : eapControlManager.Devices.Printer) { Metrics = () => DeviceMetrics };
        Tables = new FrTables(new TableFieldValuesTablesStorage(eapWorker, feobdi.Model), feobdi.Model, new Dictionary<byte, Table>
        {
            { 1, feobdi.djucpv<GeneralParamsRecord>() },
            { 2, feobdi.djucpv<LastDocumentRecord>() },
            { 4, feobdi.djucpv<dyfmfe>() }
        });
        feobdi.PaymentTypesMap = eapSettings._unitToPaymentType;
        CreateLayout(printingFormatSettings);
        CreateTextLayout(printingFormatSettings);
    }

    /// <summary>Устройства кассы: принтер и денежный ящик</summary>
    public dyfmge ControlManager { get; private set; }

    /// <summary>Сведения кассы: облачный клиент, номер кассы, таблицы тегов</summary>
    public dyfmgi feobdi { get; set; }

    /// <summary>Переносит состояние кассы из облака в ФР: номер смены, документа, режим</summary>
    public void bog()
    {
        var state = feobdi.hnlvmw.CurrentState;
        if (state == null)
            return;
        DeviceMetrics.ShiftNumber = (ushort)state.ShiftNumber;
        DeviceMetrics.DocumentNumber = (ushort)state.DocumentNumber;
        DeviceMetrics.Mode = state.ShiftOpened ? (byte)2 : DeviceMetrics.ShiftClosedMode;
        if (state.ShiftOpened && state.ShiftStartedOn.HasValue)
            DeviceState.CasheboxManager.StatePOS.OpenSession(state.ShiftStartedOn.Value);
        DeviceState.CasheboxManager.Cash = state.Cash;
        var information = feobdi.hnlvmw.pvcwpe.Information;
        if (information != null)
        {
            DeviceMetrics.SerialNumber = information.IdentityNumber;
            DeviceMetrics.Inn = information.TaxPayerIN;
            DeviceState.RegistrationNumber = information.RegistrationNumber;
        }
        nmdmip.nwbhfb("ФР {0} ({1}): смена {2}, документ {3}", feobdi.qfclmw, emulator.Name, state.ShiftNumber, state.DocumentNumber);
    }

    /// <summary>Сведения кассы после переноса состояния</summary>
    public dyfmgi bok()
    {
        return feobdi;
    }

    /// <summary>Сведения кассы после проверки товаров</summary>
    public dyfmgi bol()
    {
        return feobdi;
    }

    /// <summary>Принимает суммы выплат ФР (принтер эмулятора)</summary>
    public Action<decimal> PayoutHandler { get; set; }
}

/// <summary>Наблюдатель за режимом управления ФР</summary>
internal class dyfmgg
{
}

/// <summary>Управление устройствами кассы: принтер и денежный ящик из настроек, созданные фабрикой драйверов при запуске кассы</summary>
internal class dyfmge
{
    /// <summary>Настройки принтера кассы</summary>
    public DeviceDriversConfiguration coongw { get; private set; }

    /// <summary>Принтер и ящик кассы (null, если принтер — эмулятор)</summary>
    public DeviceDriverFactory Devices { get; private set; }

    public void lrakxs(EmulatorModelEnum eapModel, DeviceDriversConfiguration eapDeviceConfig, dyfmgi eapEmulatorSettings)
    {
        coongw = eapDeviceConfig;
        if (eapDeviceConfig.Printer == DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.Emulator)
            return;
        var devices = new DeviceDriverFactory();
        try
        {
            devices.Initialize(eapModel, eapDeviceConfig, new ServiceContext());
        }
        catch
        {
            devices.Dispose();
            throw;
        }
        Devices = devices;
    }

    /// <summary>Освобождает устройства</summary>
    public void lrakxs()
    {
        coongw = null;
        if (Devices != null) Devices.Dispose();
        Devices = null;
    }
}

/// <summary>Подключение принтера эмулятора к ФР</summary>
internal static class dyfmgj
{
    public static void igyueh(Action<decimal> eapPayout, dyfmbf eapKkt, DeviceDriversConfiguration eapPrinter)
    {
        eapKkt.PayoutHandler = eapPayout;
    }
}

/// <summary>Модель эмулируемого ФР</summary>
internal abstract class dyfmfx
{
    public abstract string Name { get; }
}

internal class dyfmfv : dyfmfx { public override string Name { get { return "ШТРИХ-ФР-Ф"; } } }

internal class dyfmfs : dyfmfx { public override string Name { get { return "ШТРИХ-ФР-ПТК"; } } }

internal class dyfmfw : dyfmfx { public override string Name { get { return "ШТРИХ-М-ФР"; } } }

internal class dyfmft : dyfmfx { public override string Name { get { return "ШТРИХ-LIGHT-ФР-К"; } } }

internal class dyfmfr : dyfmfx { public override string Name { get { return "ШТРИХ-ФР-К"; } } }

internal class dyfmfu : dyfmfx { public override string Name { get { return "ШТРИХ-ОН-ЛАЙН"; } } }
