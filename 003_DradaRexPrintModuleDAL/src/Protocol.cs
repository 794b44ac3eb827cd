namespace DradaRex.PrintModule.DAL
{
    /// <summary>Теги параметров устройства протокола режимов</summary>
    internal static class Protocol
    {
        internal static class Tags
        {
            /// <summary>Протягивать ленту после внесения или выплаты (1 — да). Номер тега в коде не назван.</summary>
            public const int PrinterErrorCodes = 1;
        }
    }
}
