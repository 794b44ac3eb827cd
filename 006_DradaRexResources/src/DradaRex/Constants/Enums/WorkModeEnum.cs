namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Режим работы кассы
    /// </summary>
    public enum WorkModeEnum
    {
        Online,
        Offline,
        Real,
        Standart,
        TehPostorka,
        Test
    }
}
