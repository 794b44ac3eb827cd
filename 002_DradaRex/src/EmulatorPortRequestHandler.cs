using DradaRex.PrintModule.Core.Shtrih;

/// <summary>
/// Обработчик запросов COM-порта эмулятора: отдаёт каждый запрос эмулируемому ФР.
/// </summary>
internal class EmulatorPortRequestHandler : IComPortRequestHandler
{
    private readonly ShtrihDevice kkt;

    public EmulatorPortRequestHandler(ShtrihDevice eapKkt)
    {
        kkt = eapKkt;
    }

    public byte[] wxmxof(byte[] request)
    {
        return kkt.Execute(request);
    }
}
