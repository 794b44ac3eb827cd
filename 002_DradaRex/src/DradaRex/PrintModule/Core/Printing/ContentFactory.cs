using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Окружение раскладки документов (<see cref="CheckTemplateCooker"/>): содержимое печати на принтере кассы,
    /// настройки чека (таблица 1 ФР), сведения кассы и последнего чека, контейнер моделей.
    /// </summary>
    internal class ContentFactory
    {
        public ContentFactory(PrintContent printingContent, CheckModel settings, PrintSession session)
        {
            PrintingContent = printingContent;
            Settings = settings;
            Session = session;
            Container = new ContentContainer();
            Container.Register(settings);
            Container.Register(new TextLinesModel());
            Container.Register(new PrinterErrorsModel());
            FooterElement = new TextElement { Enabled = false, Text = string.Empty };
            DefaultUnitName = string.Empty;
        }

        public ContentContainer Container { get; private set; }

        public PrintContent PrintingContent { get; private set; }

        /// <summary>Настройки ФР (таблица 1) по коду поля</summary>
        public CheckModel Settings { get; private set; }

        public PrintSession Session { get; private set; }

        /// <summary>Последний элемент чека (подвал), если его не передали</summary>
        public ElementModel FooterElement { get; private set; }

        /// <summary>Единица измерения позиции, где она не указана</summary>
        public string DefaultUnitName { get; set; }

        /// <summary>Оператор, закрывший документ</summary>
        public OperatorModel GetOperator()
        {
            return Session.Operator;
        }
    }

    /// <summary>Модели раскладки по их типу</summary>
    internal class ContentContainer
    {
        private readonly Dictionary<Type, object> items = new Dictionary<Type, object>();

        public void Register<T>(T item)
        {
            items[typeof(T)] = item;
        }

        /// <summary>Модель типа T; null, если её нет</summary>
        public T Resolve<T>() where T : class
        {
            object item;
            return items.TryGetValue(typeof(T), out item) ? (T)item : null;
        }
    }

    /// <summary>Настройки чека ФР: значение поля таблицы 1 по его коду (0, если поля нет)</summary>
    internal class CheckModel
    {
        private readonly Func<FrTableRow> row;

        public CheckModel(Func<FrTableRow> row)
        {
            this.row = row;
        }

        public byte this[string code]
        {
            get
            {
                var field = row()[code];
                return field == null ? (byte)0 : field.GetBytes()[0];
            }
        }
    }

    /// <summary>Строки клише и рекламного текста ФР (номер и текст)</summary>
    internal class TextLinesModel : IEnumerable<TextLineModel>
    {
        private readonly List<TextLineModel> lines = new List<TextLineModel>();

        public int LinesCount
        {
            get { return lines.Count; }
        }

        public IEnumerator<TextLineModel> GetEnumerator()
        {
            return lines.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal class TextLineModel
    {
        public int Id { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Ошибки принтера: код 0 — печатать можно</summary>
    internal class PrinterErrorsModel : List<PrinterErrorModel>
    {
    }

    internal class PrinterErrorModel
    {
        public int Code { get; set; }
    }

    internal class OperatorModel
    {
        public string Name { get; set; }
    }

    /// <summary>Сеанс кассы для печати: её сведения, последний чек, смена, оператор</summary>
    internal class PrintSession
    {
        public PrintSession()
        {
            State = new PrintSessionState();
            Operator = new OperatorModel { Name = string.Empty };
        }

        public PrintSessionState State { get; private set; }

        public OperatorModel Operator { get; set; }

        /// <summary>Тип штрихкода принтера по коду ФР</summary>
        public byte GetBarcodeType(byte type)
        {
            return type;
        }
    }

    internal class PrintSessionState
    {
        public PrintSessionState()
        {
            Cashbox = new CashboxPrintInfo();
            LastCheck = new LastCheckInfo();
        }

        public CashboxPrintInfo Cashbox { get; private set; }

        public LastCheckInfo LastCheck { get; private set; }

        public int ShiftNumber { get; set; }

        public int GetShiftNumber()
        {
            return ShiftNumber;
        }
    }

    /// <summary>Сведения кассы в шапке и подвале чека</summary>
    internal class CashboxPrintInfo
    {
        public CashboxPrintInfo()
        {
            Options = new List<string>();
        }

        public Bitmap Logo { get; set; }

        public string OrganizationName { get; set; }

        public string Xin { get; set; }

        public string VatSeries { get; set; }

        public string VatNumber { get; set; }

        public string SerialNumber { get; set; }

        public string RegistrationNumber { get; set; }

        public string RegistrationCode { get; set; }

        public long OfdCashboxId { get; set; }

        public string OfdInfo { get; set; }

        public string Address { get; set; }

        public string FooterText { get; set; }

        /// <summary>Признаки кассы</summary>
        public IList<string> Options { get; private set; }

        public bool HasOption(params string[] names)
        {
            return names.Any(Options.Contains);
        }
    }

    /// <summary>Последний чек: ИИН/БИН покупателя, номер и ссылка в ОФД</summary>
    internal class LastCheckInfo
    {
        public string CustomerXin { get; set; }

        public string TicketNumber { get; set; }

        public string TicketUrl { get; set; }
    }
}
