namespace DradaRex.PrintModule.Core
{
    internal static partial class ResultCodes
    {
        /// <summary>Команда не поддерживается</summary>
        public const byte CommandNotSupported = 0x37;

        /// <summary>Данные документа не разобраны: команда не к месту</summary>
        public const byte XMLSyntaxError = 0x33;
    }
}
