/// <summary>
/// Доступ к скрытым строкам локального сервера: передаёт вызов в общий StringDecoder.Decode.
/// </summary>
internal static class ResourceTextReader
{
    public static string ResolveText(string text, int number)
    {
        return StringDecoder.Decode(text, number);
    }
}
