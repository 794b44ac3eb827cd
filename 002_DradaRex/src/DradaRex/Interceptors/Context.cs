using DradaRex.PrintModule.Core.Cashes.Operations;

namespace DradaRex.Interceptors
{
    /// <summary>
    /// Кадр запроса команды ККМ (звено цепочки запроса между <see cref="CommandFrame"/> и ShtrihCommandStruct).
    /// </summary>
    internal class Context : CommandFrame
    {
        protected Context(ushort command, byte[] data)
            : base(command, data)
        {
        }
    }
}
