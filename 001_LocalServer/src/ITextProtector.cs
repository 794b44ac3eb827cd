/// <summary>
/// Шифрование строк настроек
/// </summary>
internal interface ITextProtector
{
    string Protect(string text);

    string Decrypt(string text);
}
