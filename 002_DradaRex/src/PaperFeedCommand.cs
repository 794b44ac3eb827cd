using DradaRex.Constants.Enums;

/// <summary>
/// Прогон бумаги
/// </summary>
internal class PaperFeedCommand : OperationCommand
{
}
