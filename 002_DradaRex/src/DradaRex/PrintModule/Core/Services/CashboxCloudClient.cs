using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Services;
using DradaRex.PrintModule.ServiceContracts;
using DradaRex.ServiceContracts;

/// <summary>Ответ облака: данные и ошибки</summary>
internal class CloudApiResult<T> : DradaRex.ServiceContracts.ApiResult<T>
{
    /// <summary>Есть ошибки</summary>
    public bool donugd()
    {
        return HasError();
    }

    /// <summary>Есть ошибка с данным кодом</summary>
    public bool donugd(ApiErrorCode code)
    {
        return Errors != null && Errors.Any(error => error.Code == code);
    }
}

/// <summary>Сведения облака о кассе</summary>
internal class CloudCashboxInformation
{
    public OfflineSupportMode OfflineSupportMode { get; set; }

    public OfdProtocolVersion OfdProtocolVersion { get; set; }

    public TimeSpan? ForcedUpdateTime { get; set; }

    public CashboxCurrentState CurrentState { get; set; }

    /// <summary>Регистрационный номер ККТ</summary>
    public string RegistrationNumber { get; set; }

    /// <summary>Идентификационный (заводской) номер кассы</summary>
    public uint IdentityNumber { get; set; }

    /// <summary>ИНН налогоплательщика</summary>
    public ulong TaxPayerIN { get; set; }
}

/// <summary>Состояние кассы в облаке</summary>
internal class CashboxCurrentState
{
    public int ShiftNumber { get; set; }

    public bool ShiftOpened { get; set; }

    /// <summary>Начало открытой смены</summary>
    public DateTime? ShiftStartedOn { get; set; }

    public int DocumentNumber { get; set; }

    public decimal Cash { get; set; }

    public WorkModeEnum WorkMode { get; set; }
}

/// <summary>Ответ на вход в облако</summary>
internal class LoginResult
{
    public string Token { get; set; }
}

/// <summary>
/// Облачный клиент кассы под именами, которыми его зовёт эмулятор ФР: вход кассира и сведения о кассе идут через
/// <see cref="ClientProxyCore"/> (с переключением на ответы без связи), состояние связи — его <see cref="ClientProxyCore.Connection"/>.
/// </summary>
internal partial class CashboxCloudClient : IDisposable
{
    public CashboxCloudClient(string fiscalNumber, TimeSpan requestTimeout, FiscalizationClientSettings credentials)
    {
        var storage = new DataStorage(fiscalNumber, credentials, requestTimeout);
        Proxy = new ClientProxyCore(new ClientContext(storage), storage.DeviceSettings);
    }

    /// <summary>Клиент облака кассы</summary>
    public ClientProxyCore Proxy { get; private set; }

    /// <summary>Состояние связи с облаком</summary>
    public ConnectionState pvcwpe
    {
        get { return Proxy.Connection; }
    }

    public ConnectionState Connection
    {
        get { return pvcwpe; }
    }

    /// <summary>Состояние кассы, полученное из облака</summary>
    public CashboxCurrentState CurrentState { get; private set; }

    /// <summary>Вход кассира; без связи — по пользователю из базы кассы</summary>
    public void nkljgj(string login, string password)
    {
        Proxy.LogIn(login, password);
        pvcwpe.Credentials.Update(login, password, Proxy.Session.SessionToken);
    }

    /// <summary>Сведения облака о кассе (настройки кассы уходят в облако)</summary>
    public CloudApiResult<CloudCashboxInformation> bsk(string fiscalNumber, string settingsXml)
    {
        var response = Proxy.GetInformation(fiscalNumber, settingsXml);
        return new CloudApiResult<CloudCashboxInformation> { Data = response.Data, Errors = response.Errors };
    }

    /// <summary>Запоминает состояние кассы из облака</summary>
    public void wkdqeh(CashboxCurrentState state)
    {
        CurrentState = state;
    }

    public void Dispose()
    {
        Proxy.Dispose();
    }
}

/// <summary>
/// Состояние связи кассы с облаком: режим работы (хранится в базе кассы: автономный или стандартный), учётные данные,
/// сведения о кассе и периодические проверки (<see cref="Synchronizer"/>). Для отправителя автономной очереди — <see cref="ApplicationContext"/>.
/// </summary>
internal partial class ConnectionState : ApplicationContext, IConnectionInfo, IDisposable
{
    private readonly DataStorage storage;

    public ConnectionState(DataStorage storage)
    {
        this.storage = storage;
        storage.Connection = this;
        CashboxUniqueNumber = storage.FiscalNumber;
        FiscalNumber = storage.FiscalNumber;
        ItemPrices = new HashSet<uint>();
        base.SetWorkMode(storage.DeviceSettings.Cashbox.Mode == WorkModeEnum.Offline ? WorkModeEnum.Offline : WorkModeEnum.Online);
        OfflineSupportMode = storage.DeviceSettings.Cashbox.OfflineSupportMode;
    }

    public FiscalizationClientSettings Credentials
    {
        get { return storage.Credentials; }
    }

    /// <summary>Проверки связи по таймерам</summary>
    public Synchronizer Synchronizer { get; set; }

    /// <summary>Отправитель автономной очереди</summary>
    public IOfflineChecksSender Sender { get; set; }

    /// <summary>Режим работы кассы</summary>
    public WorkModeEnum WorkMode
    {
        get { return WorkModeEnum; }
    }

    public WorkModeEnum State
    {
        get { return WorkMode; }
    }

    /// <summary>Касса работает с ограничениями: облако не подтвердило вход</summary>
    public bool hrsgtc
    {
        get { return WorkMode != WorkModeEnum.Online; }
    }

    /// <summary>Цены товаров (в копейках), известные облаку</summary>
    public HashSet<uint> ItemPrices { get; private set; }

    public OfflineSupportMode OfflineSupportMode { get; private set; }

    /// <summary>Сведения облака о кассе</summary>
    public CloudCashboxInformation Information { get; private set; }

    public string FiscalNumber { get; private set; }

    public void Update(WorkModeEnum workMode)
    {
        SetWorkMode(workMode);
    }

    /// <summary>Режим работы; смена режима записывается в базу кассы (начало автономного режима — для его срока)</summary>
    public override void SetWorkMode(WorkModeEnum mode)
    {
        var changed = mode != WorkModeEnum;
        base.SetWorkMode(mode);
        if (!changed) return;

        var cashbox = storage.DeviceSettings.Cashbox;
        if (mode == WorkModeEnum.Offline)
        {
            if (cashbox.Mode != WorkModeEnum.Offline)
                cashbox.ResetModeChangedDateTime();
            cashbox.SetMode(WorkModeEnum.Offline);
        }
        else if (mode == WorkModeEnum.Online)
        {
            cashbox.ResetModeChangedDateTime();
            cashbox.SetMode(WorkModeEnum.Standart);
        }
        AppLog.WriteInfo("Касса {0}: режим {1}", FiscalNumber, mode);
    }

    /// <summary>Через данное время отправляет автономную очередь (касса вернётся в облако, когда очередь опустеет)</summary>
    public void RetryToOnLine(TimeSpan delay)
    {
        if (Sender != null) Sender.RunOnce(delay);
    }

    public void biyvps(CloudCashboxInformation information)
    {
        Information = information;
        Synchronizer.OnInformation(information);
    }

    public void biyvps(string fiscalNumber, CloudCashboxInformation information)
    {
        FiscalNumber = fiscalNumber;
        biyvps(information);
    }

    /// <summary>Режим по состоянию кассы в облаке</summary>
    public void bemgdd(CashboxCurrentState state)
    {
        if (state != null && state.WorkMode != WorkModeEnum.Online)
            Update(state.WorkMode);
    }

    /// <summary>Поддержка автономного режима из сведений облака</summary>
    public void ojgnbk(CloudCashboxInformation information)
    {
        OfflineSupportMode = information.OfflineSupportMode;
    }

    /// <summary>Периодически проверяет связь с облаком</summary>
    public void StartCloudPing(TimeSpan dueTime, TimeSpan period)
    {
        Synchronizer.StartPing(dueTime, period);
    }

    /// <summary>Периодически обновляет сведения облака о кассе</summary>
    public void StartInformationRefresh(TimeSpan dueTime, TimeSpan period)
    {
        Synchronizer.StartRefresh(dueTime, period);
    }

    public void Dispose()
    {
        Synchronizer.Dispose();
    }
}

/// <summary>Текст состояния связи</summary>
internal static class ConnectionStateExtensions
{
    public static string GetMessage(this WorkModeEnum workMode)
    {
        return workMode.ToString();
    }
}
