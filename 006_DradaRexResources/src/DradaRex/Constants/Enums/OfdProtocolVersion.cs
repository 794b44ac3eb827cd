namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Версия протокола ОФД
    /// </summary>
    public enum OfdProtocolVersion
    {
        Version_1_2_0 = 0,
        V202,
        CheckningV220_107_202_104
    }
}
