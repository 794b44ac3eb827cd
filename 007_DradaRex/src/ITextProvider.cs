/// <summary>
/// Produces a single string on demand through GetText, which takes no arguments.
/// </summary>
internal interface ITextProvider
{
    string GetText();
}
