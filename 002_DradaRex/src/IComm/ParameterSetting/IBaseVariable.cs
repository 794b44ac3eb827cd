namespace IComm.ParameterSetting
{
    /// <summary>Настройка устройства в наборе настроек (PrinterSettings)</summary>
    internal interface IBaseVariable
    {
    }
}
