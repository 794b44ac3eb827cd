/*
 * Russian validation messages for ShtrihF port settings: missing port, wrong speed and zero
 * timeout.
 */
namespace DradaRex.Resources
{
    /// <summary>Сообщения драйверов принтеров</summary>
    internal static class PrinterModule
    {
        public static string Shtrih_InvalidProtocolPortValue { get { return "Не задан порт ФР ШТРИХ"; } }

        public static string Shtrih_InvalidConnectionSpeedValue { get { return "Неверная скорость порта ФР ШТРИХ"; } }

        public static string Shtrih_TimeOutValueIsZero { get { return "Таймаут порта ФР ШТРИХ должен быть больше нуля"; } }
    }
}
