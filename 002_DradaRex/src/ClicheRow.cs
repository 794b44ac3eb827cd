using DradaRex.PrintModule.Core.Shtrih;

/// <summary>Строка таблицы клише ФР (<see cref="ClicheTable"/>): номер строки — её порядок в клише (pjvxwv), поле 1 — текст (LineText)</summary>
internal class ClicheRow : FrTableRow
{
	private readonly TextData text;

	public ClicheRow(ITableRowOwner fe, byte a) : base(fe, a)
	{
		text = (TextData)prvhil(1, "Строка", 40, string.Empty);
	}

	/// <summary>Текст строки</summary>
	public string LineText
	{
		get { return text.Text; }
	}
}

/// <summary>
/// Таблица 4 ФР, клише: шесть строк текста (<see cref="ClicheRow"/>), которые печатает команда 0x52; читается и пишется
/// командами 0x1F и 0x1E, как таблица 1.
/// </summary>
internal class ClicheTable : FrRowTable<ClicheRow>
{
	public ClicheTable() : base("Клише")
	{
		for (byte number = 1; number <= 6; ++number)
		{
			RowsByNumber.Add(number, new ClicheRow(this, number));
		}
	}

	public override byte yoyhei
	{
		get { return 4; }
	}
}
