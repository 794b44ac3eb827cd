namespace Printing.Protocol
{
    /// <summary>Ошибка, которую сообщил принтер: код и подробности</summary>
    internal class PrinterError
    {
        public PrinterError(byte code, string details)
        {
            Code = code;
            Details = details;
        }

        public byte Code { get; private set; }

        public string Details { get; private set; }
    }
}
