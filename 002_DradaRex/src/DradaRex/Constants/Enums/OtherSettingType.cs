namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Прочие настройки кассы, хранимые числом
    /// </summary>
    internal enum OtherSettingType
    {
        /// <summary>Версия ФНС-формата (1 — налоги передаются суммами по видам)</summary>
        FnsVersion
    }
}
