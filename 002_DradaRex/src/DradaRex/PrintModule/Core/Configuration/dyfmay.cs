/// <summary>Единица измерения предмета расчёта: код (ОКЕИ) и наименование.</summary>
internal sealed class dyfmaz
{
    public dyfmaz(long? code, string name)
    {
        phpyxq = code;
        phpyxs = name;
    }

    /// <summary>Код единицы измерения.</summary>
    public long? phpyxq { get; }

    /// <summary>Наименование единицы измерения.</summary>
    public string phpyxs { get; }
}

/// <summary>Перечень единиц измерения, из которых выбирается единица предмета расчёта.</summary>
internal static class dyfmay
{
    public static readonly dyfmaz[] pchgcm =
    {
        new dyfmaz(796, "шт"),
        new dyfmaz(166, "кг"),
        new dyfmaz(163, "г"),
        new dyfmaz(112, "л"),
        new dyfmaz(111, "мл"),
        new dyfmaz(6, "м"),
        new dyfmaz(55, "м2"),
        new dyfmaz(113, "м3"),
        new dyfmaz(778, "упак"),
        new dyfmaz(839, "компл"),
        new dyfmaz(868, "бут"),
        new dyfmaz(356, "ч"),
        new dyfmaz(5114, "услуга")
    };

    /// <summary>Код маркировки из байтов реквизита (как <see cref="DradaRex.PrintModule.Core.Shtrih.Emulation.CodeConverter.ToText"/>)</summary>
    public static string qnsymr(byte[] data)
    {
        return DradaRex.PrintModule.Core.Shtrih.Emulation.CodeConverter.ToText(data);
    }
}
