using System.Linq;
using System.Text.RegularExpressions;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Shtrih.Structs;

namespace DradaRex.PrintModule.Core.Shtrih.Structs
{
    /// <summary>
    /// Шаблоны строк чека POS-программы «MasterPOS». В коде их нет; здесь их простейшие формы:
    /// штрихкод EAN-8 перед названием «[46012345]Хлеб», Codabar после него «Хлеб [123456]», код маркировки «КМ:…»,
    /// многострочный код «&lt;КМ&gt;…» … «…&lt;/КМ&gt;», код товара «КТ:…».
    /// </summary>
    internal static class ShtrihCoreConst
    {
        public static readonly Regex BARCODE_EAN8_REGEX = new Regex(@"^\[(\d{8})\]");

        public static readonly Regex BARCODE_CODABAR_REGEX = new Regex(@" \[(\d+)\]$");

        public static readonly Regex MARK_CODE_REGEX = new Regex(@"^КМ:(\S+)$");

        public static readonly Regex MARK_CODE_BEGIN_REGEX = new Regex(@"^<КМ>(.*)$");

        public static readonly Regex MARK_CODE_END_REGEX = new Regex(@"^(.*)</КМ>$");

        public static readonly Regex PRODUCT_CODE_REGEX = new Regex(@"^КТ:(?<code>\S+)$");

        /// <summary>Название позиции округления</summary>
        public const string ROUND_DISCOUNT_POSITION_NAME = "Округление";
    }
}

namespace DradaRex.PrintModule.Core.Shtrih.Exceptions
{
    /// <summary>Ошибка перехватчика: ФР отвечает кодом ошибки</summary>
    internal class ShtrihException : ShtrihCommandException
    {
        public ShtrihException(ResultCode resultCode, string message)
            : base(resultCode, message)
        {
        }
    }

    /// <summary>Перехода нет: команда не к месту</summary>
    internal class StatesMachineException : ShtrihCommandException
    {
        public StatesMachineException(string message)
            : base(ResultCode.InvalidParameterValue, message)
        {
        }
    }

    /// <summary>Коды ответа перехватчика</summary>
    internal static class ErrorCodes
    {
        /// <summary>Команда не поддерживается (0x37)</summary>
        public static readonly ResultCode ERROR_COMMAND_NOT_SUPPORTED = ResultCode.CommandNotSupported;

        /// <summary>Команда не к месту в чеке (0x33)</summary>
        public static readonly ResultCode ERROR_INTERCEPTOR = ResultCode.InvalidParameterValue;
    }
}

namespace DradaRex.Resources.Strings
{
    /// <summary>Тексты ошибок перехватчиков ФР</summary>
    internal static class ShtrihMessageStrings
    {
        public const string FRI_ERROR_AUTOMATE_INTERCEPTOR = "Ошибка автомата перехватчика: ";
    }
}

namespace DradaRex.PrintModule.Katit.Tools
{
    /// <summary>Числа строк чека</summary>
    internal static class DecimalHelper
    {
        /// <summary>Число из текста (запятая или точка); пустой текст — 0</summary>
        public static decimal Parse(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? decimal.Zero : DradaRex.PrintModule.Core.Shtrih.Receipts.DecimalParser.Parse(text);
        }
    }

    /// <summary>Налоги позиции</summary>
    internal static class TaxCalculator
    {
        /// <summary>Налог каждой группы, включённый в сумму</summary>
        public static void Calculate(TaxItem[] taxes, decimal sum, TaxMode mode)
        {
            foreach (var tax in taxes.Where(tax => tax.Tax != null))
            {
                tax.TaxableSum = sum;
                tax.TaxSum = DradaRex.PrintModule.Core.Common.TaxCalculator.Included(sum, tax.Tax.Rate);
            }
        }
    }

    /// <summary>Коды из двоичных тегов</summary>
    internal static class CodeConverter
    {
        public static string ToText(byte[] value)
        {
            return DradaRex.PrintModule.Core.Shtrih.Emulation.CodeConverter.ToText(value);
        }
    }
}
