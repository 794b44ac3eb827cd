using DradaRex.PrintModule.Core.Shtrih;

/// <summary>
/// Обработчик запросов COM-порта эмулятора: отдаёт каждый запрос эмулируемому ФР.
/// </summary>
internal class dyfmgf : dyfmlz
{
    private readonly ShtrihDevice kkt;

    public dyfmgf(ShtrihDevice eapKkt)
    {
        kkt = eapKkt;
    }

    public byte[] wxmxof(byte[] request)
    {
        return kkt.Execute(request);
    }
}
