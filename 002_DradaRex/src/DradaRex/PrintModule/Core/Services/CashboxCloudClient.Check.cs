using System;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.ServiceContracts;

internal partial class CashboxCloudClient
{
    /// <summary>Чек, рассчитанный из шагов (CloudCheckOperation): облако регистрирует его (api/check)</summary>
    public CloudApiResult<CheckOperationResponse> nkljgj(CalculatedCheckRequest request)
    {
        var response = Send<CheckOperationResponse>(ApiRoutes.TrTiTicket, request);
        if (!response.donugd())
            pvcwpe.LastDateTime = response.Data.DateTime;
        return response;
    }

    /// <summary>Открытая смена кассы длится больше 24 часов: чек не открывается</summary>
    public bool pkkyhu
    {
        get
        {
            return CurrentState != null && CurrentState.ShiftOpened && CurrentState.ShiftStartedOn.HasValue
                && DateTime.Now - CurrentState.ShiftStartedOn.Value > TimeSpan.FromHours(24);
        }
    }
}

internal partial class ConnectionState
{
    /// <summary>Время облака в ответе на последний чек</summary>
    public DateTime? LastDateTime { get; set; }

    /// <summary>Начало автономного режима (из базы кассы), пока касса в нём</summary>
    public DateTime? OfflineStart
    {
        get { return WorkMode == WorkModeEnum.Offline ? storage.DeviceSettings.Cashbox.ModeChangedDateTime : null; }
    }

    /// <summary>Конец последнего автономного режима</summary>
    public DateTime? OfflineEnd { get; private set; }

    /// <summary>Облако перевело кассу в автономный режим с данного времени</summary>
    public void biyvps(DateTime start)
    {
        Update(WorkModeEnum.Offline);
        storage.DeviceSettings.Cashbox.SetModeChangedDateTime(start);
        OfflineEnd = null;
    }

    /// <summary>Облако приняло чек в обычном режиме: автономный режим кончился</summary>
    public void bso()
    {
        if (WorkMode == WorkModeEnum.Offline)
            OfflineEnd = DateTime.Now;
        Update(WorkModeEnum.Online);
    }
}
