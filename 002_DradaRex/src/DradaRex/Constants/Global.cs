/*
 * Holds the culture name constant for the Russian interface.
 */
namespace DradaRex.Constants
{
    /// <summary>Имена культур интерфейса</summary>
    internal static class Global
    {
        public const string Ru = "ru-RU";
    }
}
