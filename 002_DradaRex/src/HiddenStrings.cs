global using DradaRex.Utils.Extentions;
// Имена, под которыми модуль печати читает скрытые строки. Все они вызывают StringDecoder.Decode.

internal static class dyfmpc
{
    public static string keptlt(string text, int number) => StringDecoder.Decode(text, number);
}

internal static class StringTable
{
    public static string Get(string text, int number) => StringDecoder.Decode(text, number);
}

internal static class SR
{
    public static string Get(string text, int number) => StringDecoder.Decode(text, number);
}

internal static class StringStore
{
    public static string Get(string text, int number) => StringDecoder.Decode(text, number);
}

internal static class ResourceStrings
{
    public static string Get(string text, int number) => StringDecoder.Decode(text, number);
}

internal static class StringResources
{
    public static string Get(string text, int number) => StringDecoder.Decode(text, number);

    // Сообщения локальной логики (OfflineClientLogic): их .resx нет, текст — имя свойства
    public static string CommonServerExceptionText => nameof(CommonServerExceptionText) + ": ";
    public static string OfflineAccessTtlException => nameof(OfflineAccessTtlException) + " ({0})";
    public static string OfflineAccessTtlIsNull => nameof(OfflineAccessTtlIsNull);
    public static string OfflineModeNotSupportedExceptionMessage => nameof(OfflineModeNotSupportedExceptionMessage);
    public static string OfflineMode_UserNotExistsMessage => nameof(OfflineMode_UserNotExistsMessage);
    public static string VirtualModeNotSupportedExceptionMessage => nameof(VirtualModeNotSupportedExceptionMessage);
}

internal static class Localizer
{
    public static string GetString(string text, int number) => StringDecoder.Decode(text, number);
}

internal static class vufscz
{
    public static string mxmigi(string text, int number) => StringDecoder.Decode(text, number);
}

internal static class rywmxn
{
    public static string vwyflv(string text, int number) => StringDecoder.Decode(text, number);
}

internal static class Strings
{
    public static string Decrypt(string text, int number) => StringDecoder.Decode(text, number);

    // Текст ресурса по имени (файл ресурсов не поставлен: значение записи — её имя, как у скрытых ключей CommonResource).
    public static string GetString(string name, params object[] args) => name;
}

namespace DradaRex.Utils.Extentions
{
    // Пространство имён, которое файлы подключают ради расширения Decrypt; глобальный using делает его видным и остальным.
    internal static class HiddenStringExtensions
    {
        public static string Decrypt(this string text, int number) => StringDecoder.Decode(text, number);
    }
}

internal sealed partial class ProtectedStrings
{
    public static string Get(string text, int number) => StringDecoder.Decode(text, number);
}

namespace Printing.Text
{
    internal static class StringStore
    {
        public static string Get(string text, int number) => StringDecoder.Decode(text, number);
    }
}

// Скрытая строка без номера: метка "#0".
internal static class zwoozwwfon
{
    public static string t0b(string text) => StringDecoder.Decode(text, 0);
}
