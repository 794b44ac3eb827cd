using System;

internal class IntercompStubInfo : PrintModuleInfo
{
    public Boolean IsOnline { get; private set; }

    public Boolean IsCoverOpen
    {
        get { return false; }
    }

    public Boolean IsPaperEnd
    {
        get { return false; }
    }

    public Boolean IsConnected { get; private set; }

    public Boolean IsTemperatureNormal
    {
        get { return true; }
    }

    public Boolean IsCutError
    {
        get { return false; }
    }

    public Boolean IsPaperNearEnd
    {
        get { return false; }
    }

    public Boolean IsPaperJam
    {
        get { return false; }
    }

    public Boolean IsHeadError
    {
        get { return false; }
    }

    public Boolean IsPaperReceiveSensorOn
    {
        get { return false; }
    }

    public Boolean IsVoltageError
    {
        get { return false; }
    }

    public Boolean IsNoPaper
    {
        get { return false; }
    }

    public Boolean IsPresenterError
    {
        get { return false; }
    }

    public Boolean IsPaperReceiverUp
    {
        get { return true; }
    }

    public IntercompStubInfo(Boolean isAvailable = true)
    {
        IsConnected = isAvailable;
        IsOnline = isAvailable;
    }
}
