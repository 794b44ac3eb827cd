namespace Gp58Printer
{
    /// <summary>Отрезка (GS V m; «By» — после подачи на n точек)</summary>
    enum CutType : byte
    {
        FullCut = 48,
        PartialCut = 49,
        FullCutBy = 65,
        PartialCutBy = 66
    }

    /// <summary>Высота знака (GS ! n, биты 0–2)</summary>
    enum CNHeight : byte
    {
    }

    /// <summary>Ширина знака (GS ! n, биты 4–6)</summary>
    enum CNWidth : byte
    {
    }

    /// <summary>Цвет печати (ESC r n)</summary>
    enum SelectionColor : byte
    {
    }
}
