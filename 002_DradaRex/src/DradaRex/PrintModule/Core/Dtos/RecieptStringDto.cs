namespace DradaRex.PrintModule.Core.Dtos
{
	/// <summary>
	/// Строка чека.
	/// </summary>
	internal class RecieptStringDto
	{
	}
}
