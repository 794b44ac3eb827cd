/*
 * Defines the registrar command model. An abstract base holds the command's index, target device,
 * operation type and an optional paired command. Each subclass adds the one value that its command
 * kind is about: category, modifier, payment type, tax, money placement or query. Receipt start
 * and end, subtotal and total add nothing to the base. Misc.GetText returns its argument
 * unchanged.
 */
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL;

namespace DradaRex.PrintModule.Core.Devices
{
    /// <summary>Устройство, которому адресована команда регистратора (члены в файлах не названы)</summary>
    internal enum DeviceType
    {
    }

    /// <summary>Запрос к регистратору (члены в файлах не названы)</summary>
    internal enum QueryType
    {
    }

    /// <summary>
    /// Команда регистратора: номер в наборе команд (<see cref="CommandsCollection"/>), устройство, тип операции и парная команда.
    /// </summary>
    internal abstract class RegistrarCommand
    {
        /// <summary>
        /// The index is a byte, so it ranges from 0 to 255.
        /// </summary>
        public byte Index { get; set; }

        public DeviceType Device { get; set; }

        public OperationTypeEnum OperationType { get; set; }

        /// <summary>
        /// This is a plain reference: setting Pair on one command does not set it on the other.
        /// </summary>
        public RegistrarCommand Pair { get; set; }
    }

    internal class CategoryCommand : RegistrarCommand
    {
        public ICategory Category { get; set; }
    }

    internal class ModifierCommand : RegistrarCommand
    {
        public ModifierTypeEnum Modifier { get; set; }
    }

    internal class PaymentCommand : RegistrarCommand
    {
        public IPaymentType PaymentType { get; set; }
    }

    internal class TaxCommand : RegistrarCommand
    {
        public ITax Tax { get; set; }
    }

    /// <summary>
    /// Like TaxCommand, this holds an ITax; the two are told apart only by their type.
    /// </summary>
    internal class TaxSumCommand : RegistrarCommand
    {
        public ITax Tax { get; set; }
    }

    internal class ReceiptStartCommand : RegistrarCommand
    {
    }

    internal class ReceiptEndCommand : RegistrarCommand
    {
    }

    internal class MoneyPlacementCommand : RegistrarCommand
    {
        public MoneyPlacementTypeEnum Placement { get; set; }
    }

    internal class SubtotalCommand : RegistrarCommand
    {
    }

    internal class TotalCommand : RegistrarCommand
    {
    }

    internal class QueryCommand : RegistrarCommand
    {
        public QueryType Query { get; set; }
    }

    /// <summary>Текст сообщения регистратора</summary>
    internal static class Misc
    {
        /// <summary>
        /// Returns the text as given, with no lookup or formatting.
        /// </summary>
        public static string GetText(string text)
        {
            return text;
        }
    }
}
