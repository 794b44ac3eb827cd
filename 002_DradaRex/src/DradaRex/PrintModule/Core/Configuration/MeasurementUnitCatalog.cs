/// <summary>Единица измерения предмета расчёта: код (ОКЕИ) и наименование.</summary>
internal sealed class UnitOfMeasure
{
    public UnitOfMeasure(long? code, string name)
    {
        OkeiCode = code;
        UnitShortName = name;
    }

    /// <summary>Код единицы измерения.</summary>
    public long? OkeiCode { get; }

    /// <summary>Наименование единицы измерения.</summary>
    public string UnitShortName { get; }
}

/// <summary>Перечень единиц измерения, из которых выбирается единица предмета расчёта.</summary>
internal static class MeasurementUnitCatalog
{
    public static readonly UnitOfMeasure[] KnownUnits =
    {
        new UnitOfMeasure(796, "шт"),
        new UnitOfMeasure(166, "кг"),
        new UnitOfMeasure(163, "г"),
        new UnitOfMeasure(112, "л"),
        new UnitOfMeasure(111, "мл"),
        new UnitOfMeasure(6, "м"),
        new UnitOfMeasure(55, "м2"),
        new UnitOfMeasure(113, "м3"),
        new UnitOfMeasure(778, "упак"),
        new UnitOfMeasure(839, "компл"),
        new UnitOfMeasure(868, "бут"),
        new UnitOfMeasure(356, "ч"),
        new UnitOfMeasure(5114, "услуга")
    };

    /// <summary>Код маркировки из байтов реквизита (как <see cref="DradaRex.PrintModule.Core.Shtrih.Emulation.CodeConverter.ToText"/>)</summary>
    public static string MarkingCodeToText(byte[] data)
    {
        return DradaRex.PrintModule.Core.Shtrih.Emulation.CodeConverter.ToText(data);
    }
}
