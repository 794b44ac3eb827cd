namespace DradaRex.PrintModule.Core.PITCTAProtocol
{
    internal static class TOSMessageHandler
    {
        public static AbstractString Handle(byte[] data, bool isText)
        {
            return new TOSMessageString(data, isText);
        }
    }
}
