namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>
    /// Настройки драйвера принтера
    /// </summary>
    public interface IPrinterSettings
    {
        /// <summary>
        /// Проверка настроек, если есть ошибки - бросает исключение.
        /// </summary>
        void Validate();
    }
}
