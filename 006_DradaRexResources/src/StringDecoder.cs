/// <summary>
/// Доступ к скрытым строкам программы. Их тексты с программой не поставляются,
/// поэтому вместо текста возвращается метка из номера строки: "#" + номер.
/// Все прочие имена доступа к скрытым строкам вызывают этот метод.
/// </summary>
public static class StringDecoder
{
    public static string Decode(string text, int number)
    {
        return "#" + number;
    }
}
