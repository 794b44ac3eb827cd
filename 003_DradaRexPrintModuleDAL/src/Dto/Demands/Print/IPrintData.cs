namespace DradaRex.PrintModule.DAL.Dto.Demands.Print
{
	/// <summary>
	/// Данные документа для печати.
	/// </summary>
	internal interface IPrintData
	{
	}

	/// <summary>
	/// Позиция фискального документа для печати.
	/// </summary>
	internal class FiscalPrintItemDto
	{
	}
}
