using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Drivers;

namespace DradaRex.PrintModule.Core.Shtrih.CheckData
{
    /// <summary>Команда ФР в виде элемента печати чека, который разбирают перехватчики печати чека (<see cref="BaseCheckPrintInterceptor"/>)</summary>
    internal abstract class CheckDataBaseElement
    {
    }

    /// <summary>Начало документа с заголовком: первая строка, напечатанная вне чека</summary>
    internal class BaseCheckStart : CheckDataBaseElement
    {
        public string CheckHeader { get; set; }
    }

    /// <summary>Открытие чека (0x8D)</summary>
    internal class CheckStart : BaseCheckStart
    {
        public OperationTypeEnum OperationType { get; set; }
    }

    /// <summary>Позиция (0x80–0x83)</summary>
    internal class CheckPositionJmt : CheckDataBaseElement
    {
        public OperationTypeEnum OperationType { get; set; }

        /// <summary>Поставщик; null — действующий поставщик кассы</summary>
        public Supplier Supplier { get; set; }

        public string Name { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public string Code { get; set; }

        public byte Department { get; set; }
    }

    /// <summary>Строка чека (0x17, 0x12, 0x2F)</summary>
    internal class CheckPrintText : CheckDataBaseElement
    {
        public string Text { get; set; }
    }

    /// <summary>Штрихкод позиции. Команды ФР эмулятора его не дают</summary>
    internal class CheckPrintBarCode : CheckDataBaseElement
    {
        public string BarCode { get; set; }

        public int BarCodeType { get; set; }
    }

    /// <summary>Последняя строка чека: закрытие (0x85) с его текстом</summary>
    internal class CheckPrintLastString : CheckDataBaseElement
    {
        public string Code { get; set; }

        public string Text { get; set; }

        public int Alignment { get; set; }

        public List<string> Lines { get; set; }
    }

    /// <summary>Ссылка на чек. Команды ФР эмулятора её не дают</summary>
    internal class CheckPrintReferenceLink : CheckDataBaseElement
    {
    }

    /// <summary>Служебная команда. Команды ФР эмулятора в этот вид не переводятся</summary>
    internal class CheckService : CheckDataBaseElement
    {
    }
}
