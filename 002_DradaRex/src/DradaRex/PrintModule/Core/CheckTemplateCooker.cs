using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.Resources;
using DradaRex.Utils;
using ZXing.QrCode.Internal;

namespace DradaRex.PrintModule.Core
{
    internal class CheckTemplateCooker
    {
        #region Приватные поля

        private readonly List<TaxModel> m_taxes;
        private readonly PrintingFormatSettings m_printingFormatSettings;
        private readonly CultureInfo m_currency;
        private readonly ContentFactory m_ownerFactory;
        private readonly PrintContent m_emptyPrintingContent;
        private PrintContent m_printingContent;
        private readonly CheckModel m_checkModel;
        private readonly TextLinesModel m_textLines;
        private readonly bool m_hideModifiersWithzeroText;
        private readonly List<ElementModel> m_documentElements;
        private DocumentModel m_documentModel;
        private ZReportModel m_zReportModel;
        private XReportModel m_xReportModel;
        private bool m_buffered;

        #endregion

        #region Конструкторы

        public CheckTemplateCooker(ContentFactory owner, PrintingFormatSettings printingFormatSettings)
        {
            m_printingFormatSettings = printingFormatSettings;
            m_currency = Thread.CurrentThread.CurrentUICulture;
            m_taxes = new List<TaxModel>();
            m_ownerFactory = owner;
            WorkingContent = FactorySettings.PrintingContent;
            m_checkModel = FactorySettings.Container.Resolve<CheckModel>();
            m_textLines = FactorySettings.Container.Resolve<TextLinesModel>();
            m_documentElements = new List<ElementModel>();
            m_emptyPrintingContent = new PrintContent(new TextCapturePrinter(owner.PrintingContent.Printer));
            m_hideModifiersWithzeroText = printingFormatSettings.HideModifiersWithoutText;
        }

        #endregion

        #region Приватные свойства

        private ContentFactory FactorySettings
        {
            get { return m_ownerFactory; }
        }

        private PrintContent TextContent
        {
            get { return m_emptyPrintingContent; }
        }

        private PrintContent WorkingContent
        {
            get { return m_printingContent; }
            set { m_printingContent = value; }
        }

        private CheckModel CheckSettings
        {
            get { return m_checkModel; }
        }

        private TextLinesModel TextLines
        {
            get { return m_textLines; }
        }

        private bool PrintHeaderInAdvance
        {
            get { return CheckSettings[StringStore.Get("", 59031)] == 1 && FactorySettings.Session.State.Cashbox.Logo == null; }
        }

        private bool PrintFooterLines
        {
            get { return CheckSettings[StringStore.Get("", 61070)] == 1; }
        }

        private bool ShowQuantityDecimals
        {
            get { return CheckSettings[StringStore.Get("", 59350)] == 1; }
        }

        private bool PrintHeaderText
        {
            get { return CheckSettings[StringStore.Get("", 62085)] == 1; }
        }

        private CutMode PaperCutMode
        {
            get { return (CutMode)CheckSettings[StringStore.Get("", 59509)]; }
        }

        private bool PrintTaxSigns
        {
            get { return false; }
        }

        public bool PrintSingleQuantity
        {
            get { return CheckSettings[StringStore.Get("", 58181)] == 1; }
        }

        private List<ElementModel> DocumentElements
        {
            get { return m_documentElements; }
        }

        private DocumentModel DocumentModel
        {
            get { return m_documentModel; }
            set { m_documentModel = value; }
        }

        private ZReportModel ZReport
        {
            get { return m_zReportModel; }
            set { m_zReportModel = value; }
        }

        private XReportModel XReport
        {
            get { return m_xReportModel; }
            set { m_xReportModel = value; }
        }

        private bool Buffered
        {
            get { return m_buffered; }
            set { m_buffered = value; }
        }

        #endregion

        #region Приём элементов документа

        public void SetDocument(DocumentModel documentModel)
        {
            DocumentModel = documentModel;
        }

        public void SetDocument(ZReportModel zReport)
        {
            ZReport = zReport;
        }

        public void SetDocument(XReportModel xReport)
        {
            XReport = xReport;
        }

        public void AddElement<T>(T element) where T : ElementModel
        {
            try
            {
                ProcessElement(element);
            }
            catch (Exception exception)
            {
                Log.Error(StringStore.Get("", 62423), new object[] { exception });
                Reset();
                try
                {
                    ContentExtensions.PrintLine(FactorySettings.PrintingContent,
                        line => line.Fill('-').Center(CommonResource.PrintingError.ToUpper()), true);
                    FactorySettings.PrintingContent.FeedAndCut();
                }
                catch (Exception printException)
                {
                    Log.Error(StringStore.Get("", 62127), new object[] { printException });
                }
            }
        }

        private void ProcessElement<T>(T element) where T : ElementModel
        {
            ElementModel item = element;
            switch (item.Header.Type)
            {
                case 18:
                case 23:
                case 37:
                case 41:
                case 47:
                case 132:
                case 134:
                case 135:
                case 138:
                case 139:
                case 193:
                case 194:
                case 195:
                case 197:
                    if (!Buffered) return;
                    AddToDocument(item);
                    return;
                case 24:
                    PrintCashboxInfo(item as CashboxInfoElement);
                    return;
                case 64:
                case 65:
                    if (ZReport == null) return;
                    PrintZReport();
                    Reset();
                    return;
                case 66:
                    if (XReport == null) return;
                    PrintXReport();
                    Reset();
                    return;
                case 67:
                    if (DocumentModel == null) return;
                    PrintDocumentCopy();
                    Reset();
                    return;
                case 80:
                case 81:
                    Buffered = true;
                    AddToDocument(item);
                    PrintMoneyPlacement();
                    Reset();
                    return;
                case 128:
                case 129:
                case 130:
                case 131:
                case 141:
                case 65350:
                    Buffered = true;
                    AddToDocument(item);
                    return;
                case 133:
                case 65349:
                    AddToDocument(item);
                    PrintCheck((item as TotalElement).OperationType);
                    Reset();
                    return;
                case 136:
                    PrintCanceled(item as CancelElement);
                    Reset();
                    return;
                case 137:
                case 140:
                case 196:
                    return;
                default:
                    return;
            }
        }

        private void PrintCanceled(CancelElement element)
        {
            ContentExtensions.PrintLine(WorkingContent,
                line => line.Center(CommonResource.CheckCanceled.ToUpper()).Fill('*'), true);
            WorkingContent.FeedAndCut(CutMode.Partial);
        }

        private void AddToDocument(ElementModel element)
        {
            DocumentElements.Add(element);
        }

        private void Reset()
        {
            m_taxes.Clear();
            DocumentElements.Clear();
            XReport = null;
            ZReport = null;
            DocumentModel = null;
            Buffered = false;
        }

        internal void AddTaxes(TaxModel[] taxes)
        {
            m_taxes.AddRange(TaxModelHelper.Prepare(taxes));
        }

        #endregion

        #region Отрисовка документов

        private void PrintMoneyPlacement()
        {
            var element = (MoneyPlacementElement)DocumentElements.First();
            PrintDocument(() =>
            {
                PrintDate(DocumentModel.DateTime);
                PrintMoneyPlacement(element.PlacementType, element.Amount, DocumentModel.Sum, DocumentModel.OfflineMode);
            });
        }

        private void PrintCheck(OperationTypeEnum operationType)
        {
            if (!CanPrint()) return;
            Thread.CurrentThread.CurrentUICulture = m_currency;
            WorkingContent.Initialize();
            PrintDocument(() =>
            {
                PrintCheckHeader(DocumentModel.DateTime, operationType);
                PrintElements();
                PrintFooter();
            });
        }

        private bool CanPrint()
        {
            var printerErrors = FactorySettings.Container.Resolve<PrinterErrorsModel>();
            if (printerErrors == null) return true;
            var error = printerErrors.FirstOrDefault();
            if (error == null) return true;
            return error.Code == 0;
        }

        /// <summary>
        /// Печать документа с шапкой; при заблаговременной печати шапка следующего чека печатается до отреза
        /// </summary>
        private void PrintDocument(Action print)
        {
            if (!PrintHeaderInAdvance)
            {
                PrintHeader();
                print();
                FinishDocument();
                return;
            }

            var headerLines = RenderHeaderLines().ToList();
            if (!WorkingContent.HeaderPrinted)
            {
                PrintHeader();
            }

            var linesToCutter = WorkingContent.GetLinesToCutter();
            var feedLines = linesToCutter - headerLines.Count;
            print();
            if (feedLines > 0)
            {
                WorkingContent.FeedLines((byte)feedLines);
            }

            foreach (var line in headerLines.Take(linesToCutter))
            {
                ContentExtensions.PrintText(WorkingContent, line, true);
            }

            CutPaper();
            WorkingContent.HeaderPrinted = true;

            foreach (var line in headerLines.Skip(linesToCutter))
            {
                ContentExtensions.PrintText(WorkingContent, line, true);
            }
        }

        private string[] RenderHeaderLines()
        {
            var content = WorkingContent;
            var printer = new TextCapturePrinter(content.Printer);
            WorkingContent = new PrintContent(printer);
            PrintHeader();
            WorkingContent = content;
            return TextHelper.SplitLines(printer.Text.ToString().TrimEnd());
        }

        /// <summary>
        /// Отрисовка чека в текст
        /// </summary>
        public CookedDocument Cook(DocumentModel documentModel, OperationTypeEnum operationType)
        {
            try
            {
                DocumentModel = documentModel;
                UseTextContent();
                PrintCheck(operationType);
                UseDefaultContent();
                return new CookedDocument
                {
                    Text = ((TextCapturePrinter)TextContent.Printer).Text.ToString(),
                    Commands = ((TextCapturePrinter)TextContent.Printer).Commands.ToString()
                };
            }
            finally
            {
                DocumentModel = null;
                UseDefaultContent();
            }
        }

        private void PrintZReport()
        {
            try
            {
                new ZReportCooker(FactorySettings).SetModel(ZReport).SetContent(WorkingContent).SetHeader(false).Cook();
                FinishDocument();
            }
            finally
            {
                WorkingContent = FactorySettings.PrintingContent;
            }
        }

        private void PrintXReport()
        {
            new XReportCooker(FactorySettings).SetDetailed(true).SetModel(XReport).SetContent(WorkingContent).SetHeader(false).Cook();
            FinishDocument();
        }

        private void PrintDocumentCopy()
        {
            new DocumentCopyCooker(FactorySettings).SetDuplicate(true).SetModel(DocumentModel).SetContent(WorkingContent).SetHeader(false).Cook();
            FinishDocument();
        }

        #endregion

        #region Шапка и подвал

        private void PrintTopLines()
        {
            if (!PrintHeaderText) return;
            foreach (var text in TextLines.Skip(TextLines.LinesCount - 6)
                .OrderBy(x => x.Id)
                .Select(x => x.Text)
                .Where(x => ValueHelper.IsNotEmpty(x)))
            {
                var line = text;
                ContentExtensions.PrintLine(WorkingContent, builder => builder.Left(line), true);
            }
        }

        private void PrintCashboxInfo(CashboxInfoElement element)
        {
            PrintHeader();
            PrintDateLine(DateTime.Now);
            ContentExtensions.PrintLine(WorkingContent,
                line => line.Left(element.Title).Right(string.Format(StringStore.Get("", 60153), element.Value)), true);
        }

        private void PrintHeader()
        {
            PrintTopLines();
            PrintOrganization();
        }

        private void PrintCheckHeader(DateTime dateTime, OperationTypeEnum operationType)
        {
            PrintDateLine(dateTime);
            ContentExtensions.PrintLine(WorkingContent, line => line
                .Left(string.Format(StringStore.Get("", 61386),
                    EnumExtensions.GetDisplayName(operationType).ToUpper(), DocumentModel.CheckOrderNumber))
                .Right(string.Format(StringStore.Get("", 60153), FactorySettings.Session.State.GetShiftNumber())), true);
        }

        private void PrintDate(DateTime dateTime)
        {
            PrintDateLine(dateTime);
        }

        private void PrintDateLine(DateTime dateTime)
        {
            ContentExtensions.PrintLine(WorkingContent, line => line
                .Left(dateTime.ToString(StringStore.Get("", 60595)))
                .Right(FactorySettings.GetOperator().Name), true);
        }

        private void PrintOrganization()
        {
            var cashbox = FactorySettings.Session.State.Cashbox;
            PrintLogo();

            var lines = TextHelper.SplitLines(TextHelper.Wrap(cashbox.OrganizationName,
                (int)ContentExtensions.GetLineWidth(FactorySettings.PrintingContent), StringStore.Get("", 58468)));
            foreach (var text in lines)
            {
                var line = text;
                ContentExtensions.PrintLine(WorkingContent, builder => builder.Center(line), true);
            }

            var isBin = int.Parse(cashbox.Xin[4].ToString()) > 3;
            ContentExtensions.PrintText(WorkingContent,
                string.Concat(isBin ? CommonResource.BIN : CommonResource.IIN, StringStore.Get("", 59762), cashbox.Xin), true);

            if (!string.IsNullOrEmpty(cashbox.VatNumber))
            {
                ContentExtensions.PrintText(WorkingContent, string.Concat(CommonResource.VATSeries, StringStore.Get("", 59762),
                    cashbox.VatSeries, StringStore.Get("", 58077), cashbox.VatNumber), true);
            }

            if (cashbox.OfdCashboxId > 0L)
            {
                ContentExtensions.PrintText(WorkingContent, string.Format(StringStore.Get("", 60005),
                    NameResource.CashboxSN, cashbox.SerialNumber, NameResource.CashboxOFDIN, cashbox.OfdCashboxId), true);
                return;
            }

            ContentExtensions.PrintText(WorkingContent,
                string.Concat(NameResource.CashboxSN, StringStore.Get("", 59762), cashbox.SerialNumber), true);
        }

        private void PrintLogo()
        {
            var logo = FactorySettings.Session.State.Cashbox.Logo;
            if (logo == null) return;
            WorkingContent.PrintImage(logo);
        }

        private void PrintFooter()
        {
            if (!PrintFooterLines) return;

            var footerText = FactorySettings.Session.State.Cashbox.FooterText;
            string[] lines;
            if (ValueHelper.IsNotEmpty(footerText))
            {
                lines = TextHelper.SplitLines(TextHelper.Wrap(footerText,
                    (int)ContentExtensions.GetLineWidth(WorkingContent), StringStore.Get("", 58468)));
                foreach (var text in lines)
                {
                    var line = text;
                    ContentExtensions.PrintLine(WorkingContent, builder => builder.Center(line), true);
                }
                return;
            }

            lines = TextLines.Take(TextLines.LinesCount - 6)
                .OrderBy(x => x.Id)
                .Select(x => x.Text)
                .Where(x => ValueHelper.IsNotEmpty(x))
                .ToArray();
            foreach (var text in lines)
            {
                var line = text;
                ContentExtensions.PrintLine(WorkingContent, builder => builder.Left(line), true);
            }
        }

        #endregion

        #region Отрисовка элементов

        private void PrintElements()
        {
            foreach (var element in DocumentElements)
            {
                PrintElement(element);
            }

            if (!DocumentElements.Contains(FactorySettings.FooterElement))
            {
                PrintElement(FactorySettings.FooterElement);
            }
        }

        private void PrintElement(ElementModel element)
        {
            var feed = element as FeedElement;
            if (feed != null)
            {
                PrintFeed(feed);
                return;
            }
            var wideText = element as WideTextElement;
            if (wideText != null)
            {
                PrintWideText(wideText);
                return;
            }
            var drawer = element as DrawerElement;
            if (drawer != null)
            {
                OpenDrawer(drawer);
                return;
            }
            var sound = element as SoundElement;
            if (sound != null)
            {
                PlaySound(sound);
                return;
            }
            var command = element as CommandElement;
            if (command != null)
            {
                SendCommand(command);
                return;
            }
            var text = element as TextElement;
            if (text != null)
            {
                PrintTextElement(text);
                return;
            }
            var barcode = element as BarcodeElement;
            if (barcode != null)
            {
                PrintBarcode(barcode);
                return;
            }
            var total = element as TotalElement;
            if (total != null)
            {
                PrintTotal(total);
                return;
            }
            var discount = element as DiscountElement;
            if (discount != null)
            {
                PrintModifier(discount);
                return;
            }
            var markup = element as MarkupElement;
            if (markup != null)
            {
                PrintModifier(markup);
                return;
            }
            var discountStorno = element as DiscountStornoElement;
            if (discountStorno != null)
            {
                PrintDiscountStorno(discountStorno);
                return;
            }
            var markupStorno = element as MarkupStornoElement;
            if (markupStorno != null)
            {
                PrintMarkupStorno(markupStorno);
                return;
            }
            var product = element as ProductElement;
            if (product != null)
            {
                PrintProduct(product);
                return;
            }
            var service = element as ServiceElement;
            if (service != null)
            {
                PrintService(service);
            }
        }

        private void PrintTextElement(TextElement element)
        {
            if (!element.Enabled) return;
            ContentExtensions.PrintText(WorkingContent, element.Text, true);
        }

        private void PrintWideText(WideTextElement element)
        {
            if (!element.Enabled) return;
            ContentExtensions.PrintWideText(WorkingContent, element.Text);
        }

        private void PrintBarcode(BarcodeElement element)
        {
            if (!element.Enabled) return;
            if (TextPatterns.HiddenBarcode.IsMatch(element.Text)) return;
            WorkingContent.PrintBarcode(FactorySettings.Session.GetBarcodeType(element.BarcodeType), element.Text);
        }

        private void PrintProduct(ProductElement product)
        {
            var quantity = FormatQuantity(product);
            var name = StripMark(product.ItemName.Trim());
            var section = GetSectionName(product);
            var sum = FormatSum(product);
            var mark = product.Mark ?? ExtractMark(product.ItemName.Trim());

            var columns = new ColumnText((int)ContentExtensions.GetLineWidth(WorkingContent, PrinterFont.Small));
            if (ValueHelper.IsNotEmpty(name))
            {
                columns.Add(new ColumnPart(name, ColumnAlignment.Left, false));
            }
            if (ValueHelper.IsNotEmpty(quantity))
            {
                columns.Add(new ColumnPart(quantity, ColumnAlignment.Right, true));
            }
            if (ValueHelper.IsNotEmpty(section) && m_printingFormatSettings.PrintSectionText)
            {
                columns.Add(new ColumnPart(section, ColumnAlignment.Left, false));
            }
            if (ValueHelper.IsNotEmpty(mark) && m_printingFormatSettings.PrintMarkText)
            {
                columns.Add(new ColumnPart(mark, ColumnAlignment.Left, false));
            }
            columns.Add(new ColumnPart(sum, ColumnAlignment.Right, false));

            var lines = columns.Build();
            for (var i = 0; i < lines.Length; i++)
            {
                ContentExtensions.PrintText(WorkingContent, lines[i], false);
            }
        }

        private string FormatQuantity(ProductElement product)
        {
            if (product.Quantity == decimal.One && !PrintSingleQuantity)
            {
                return string.Empty;
            }

            string quantity;
            if (product.Quantity - Math.Truncate(product.Quantity) > decimal.Zero || ShowQuantityDecimals)
            {
                quantity = product.Quantity.ToString(StringStore.Get("", 57923), CultureInfo.InvariantCulture);
            }
            else
            {
                quantity = product.Quantity.ToString(StringStore.Get("", 63326));
            }

            return string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 59523),
                quantity, product.Price, product.UnitName ?? FactorySettings.DefaultUnitName);
        }

        private string FormatSum(ProductElement product)
        {
            return string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 63353), product.Sum, GetTaxSigns(product));
        }

        private string StripMark(string name)
        {
            var match = TextPatterns.MarkAtStart.Match(name);
            if (match.Success)
            {
                var mark = match.Groups[StringStore.Get("", 61138)].Value;
                name = name.Substring(mark.Length + 2, name.Length - mark.Length - 2);
                return name;
            }

            match = TextPatterns.MarkAtEnd.Match(name);
            if (match.Success)
            {
                var mark = match.Groups[StringStore.Get("", 61138)].Value;
                name = name.Substring(0, name.Length - mark.Length - 3);
            }
            return name;
        }

        private string ExtractMark(string name)
        {
            var match = TextPatterns.MarkAtStart.Match(name);
            if (match.Success)
            {
                return match.Groups[StringStore.Get("", 61138)].Value;
            }

            match = TextPatterns.MarkAtEnd.Match(name);
            if (match.Success)
            {
                return match.Groups[StringStore.Get("", 61138)].Value;
            }
            return null;
        }

        private void PrintService(ServiceElement service)
        {
            if (ValueHelper.IsNotEmpty(service.ItemName.Trim()))
            {
                ContentExtensions.PrintLine(WorkingContent, line => line.Left(service.ItemName), true);
            }

            ContentExtensions.PrintLine(WorkingContent, line => line
                .Left(StringStore.Get("", 60971))
                .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 63380), service.Quantity, service.Price)), true);

            ContentExtensions.PrintLine(WorkingContent, line => line
                .Left(GetSectionName(service))
                .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 63353), service.Sum, GetTaxSigns(service))), true);
        }

        private string GetTaxSigns(SumElement element)
        {
            if (!PrintTaxSigns) return string.Empty;
            return element.Taxes
                .Where(x => x.Tax != null)
                .OrderBy(x => x.Tax.Id)
                .Aggregate(string.Empty, AppendTaxSign);
        }

        private void PrintModifier(ModifierElement modifier)
        {
            var name = TextHelper.TrimToNull(modifier.Name) ?? string.Empty;
            if (m_hideModifiersWithzeroText && ValueHelper.IsEmpty(name)) return;

            var sum = string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 63353), modifier.Sum, GetTaxSigns(modifier));
            if (string.Concat(name, sum).Length <= ContentExtensions.GetLineWidth(WorkingContent))
            {
                ContentExtensions.PrintLine(WorkingContent, line => line.Left(name).Right(sum), true);
                return;
            }

            ContentExtensions.PrintText(WorkingContent, name, true);
            ContentExtensions.PrintLine(WorkingContent, line => line.Right(sum), true);
        }

        private void PrintDiscountStorno(DiscountStornoElement storno)
        {
            if (ValueHelper.IsNotEmpty(storno.Name.Trim()))
            {
                ContentExtensions.PrintLine(WorkingContent, line => line.Left(storno.Name), true);
            }

            ContentExtensions.PrintLine(WorkingContent, line => line
                .Left(NameResource.DiscountStorno.ToUpper())
                .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 63353), storno.Sum, GetTaxSigns(storno))), true);
        }

        private void PrintMarkupStorno(MarkupStornoElement storno)
        {
            if (ValueHelper.IsNotEmpty(storno.Name.Trim()))
            {
                ContentExtensions.PrintLine(WorkingContent, line => line.Left(storno.Name), true);
            }

            ContentExtensions.PrintLine(WorkingContent, line => line
                .Left(NameResource.MarkupStorno.ToUpper())
                .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 63353), storno.Sum, GetTaxSigns(storno))), true);
        }

        private void PlaySound(SoundElement element)
        {
            WorkingContent.PlaySound((short)element.Frequency, (short)element.Duration);
            Thread.Sleep(200);
        }

        private void PrintFeed(FeedElement element)
        {
            WorkingContent.FeedLines(element.Lines);
        }

        private void OpenDrawer(DrawerElement element)
        {
            WorkingContent.OpenDrawer(element.Pin, element.Pulse);
            Thread.Sleep(200);
        }

        private void SendCommand(CommandElement element)
        {
            WorkingContent.SendCommand(element.Code, element.Data);
        }

        /// <summary>
        /// Отрисовка итога, оплат, налогов и фискальных реквизитов чека
        /// </summary>
        private void PrintTotal(TotalElement total)
        {
            var cashbox = FactorySettings.Session.State.Cashbox;

            if (ValueHelper.IsNotEmpty(total.Title.Trim()))
            {
                ContentExtensions.PrintLine(WorkingContent, line => line.Left(total.Title), true);
            }

            if (total.ModifierType.HasValue)
            {
                ContentExtensions.PrintLine(WorkingContent, line => line
                    .Left(CommonResource.Total.ToUpper())
                    .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 57501), total.SubTotal)), true);
                ContentExtensions.PrintLine(WorkingContent, line => line
                    .Left(string.Format(CultureInfo.InvariantCulture,
                        string.Concat(EnumExtensions.GetDisplayName(total.ModifierType.Value).ToUpperInvariant(), StringStore.Get("", 59136)),
                        Math.Abs(total.ModifierPercent)))
                    .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 57501), Math.Abs(total.ModifierSum))), true);
            }

            ContentExtensions.PrintLine(WorkingContent, line => line
                .Left(CommonResource.Total.ToUpper())
                .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 57501), total.TotalSum)));

            foreach (var payment in total.Payments.Where(x => x.Type != null && x.Sum != decimal.Zero).OrderBy(x => x.Type.Id))
            {
                var current = payment;
                ContentExtensions.PrintLine(WorkingContent, line => line
                    .Left(string.Concat(StringStore.Get("", 59762), current.Type.Name.ToUpperInvariant()))
                    .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 57501), current.Sum)), true);
            }

            if (total.Change != decimal.Zero)
            {
                ContentExtensions.PrintLine(WorkingContent, line => line
                    .Left(NameResource.CheckChange.ToUpper())
                    .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 57501), total.Change)), true);
            }

            var sumElements = DocumentElements.OfType<SumElement>().ToList();
            if (!sumElements.Any(x => x is TotalElement))
            {
                sumElements.Add(total);
            }

            if (FactorySettings.Settings[StringStore.Get("", 61646)] == 0)
            {
                var taxes = TaxModelHelper.Prepare(sumElements.SelectMany(x => x.Taxes).Concat(m_taxes))
                    .Where(x => x.Tax.Rate != decimal.Zero)
                    .GroupBy(x => x.Tax)
                    .Select(group => new TaxModel
                    {
                        Tax = group.Key,
                        TaxSum = group.Sum(x => Math.Round(x.Sum, 2, MidpointRounding.AwayFromZero))
                    });

                if (ValueHelper.IsEmpty(taxes) && cashbox.HasOption(StringStore.Get("", 58915)))
                {
                    ContentExtensions.PrintText(WorkingContent, CommonResource.WithoutTax, true);
                }

                foreach (var tax in taxes)
                {
                    var current = tax;
                    var taxSum = current.TaxSum;
                    if (total.ModifierType.HasValue)
                    {
                        var modifierTax = taxSum * (-total.ModifierPercent / 100m);
                        taxSum = taxSum + modifierTax;
                    }

                    ContentExtensions.PrintLine(WorkingContent, line => line
                        .Left(string.Concat(StringStore.Get("", 57807), current.Tax.Name.Trim().ToUpperInvariant(),
                            string.Format(StringStore.Get("", 57496), current.Tax.Rate)))
                        .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 57501), taxSum)), true);
                }
            }
            else
            {
                var taxes = TaxModelHelper.Prepare(sumElements.SelectMany(x => x.Taxes))
                    .Where(x => x.Tax.Rate != decimal.Zero)
                    .GroupBy(x => x.Tax)
                    .Select(group => new TaxModel
                    {
                        Tax = group.Key,
                        TaxSum = group.Sum(x => Math.Round(x.Sum, 2, MidpointRounding.AwayFromZero))
                    })
                    .Concat(m_taxes);

                if (ValueHelper.IsEmpty(taxes) && cashbox.HasOption(StringStore.Get("", 58915)))
                {
                    ContentExtensions.PrintText(WorkingContent, CommonResource.WithoutTax, true);
                }

                foreach (var tax in taxes)
                {
                    var current = tax;
                    ContentExtensions.PrintLine(WorkingContent, line => line
                        .Left(string.Concat(StringStore.Get("", 57807), current.Tax.Name.Trim().ToUpperInvariant(),
                            string.Format(StringStore.Get("", 57496), current.Tax.Rate)))
                        .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 57501), current.TaxSum)), true);
                }
            }

            var customerXin = FactorySettings.Session.State.LastCheck.CustomerXin;
            if (ValueHelper.IsNotEmpty(FactorySettings.Session.State.LastCheck.CustomerXin))
            {
                ContentExtensions.PrintLine(WorkingContent, line => line
                    .Left(CommonResource.CustomerXIN.ToUpper())
                    .Right(customerXin), true);
            }

            if (ValueHelper.IsEmpty(DocumentModel.CheckNumber))
            {
                ContentExtensions.PrintLine(WorkingContent, line => line.Center(CommonResource.NonFiscalCheck.ToUpper()), true);
                return;
            }

            ContentExtensions.PrintText(WorkingContent,
                string.Concat(CommonResource.FiscalSign, StringStore.Get("", 61119), DocumentModel.CheckNumber), true);
            ContentExtensions.PrintText(WorkingContent,
                string.Format(StringStore.Get("", 60042), CommonResource.Time, DocumentModel.DateTime), true);
            ContentExtensions.PrintText(WorkingContent,
                string.Concat(NameResource.CashboxCodeSRC, StringStore.Get("", 61119), cashbox.RegistrationCode), true);

            if (ValueHelper.IsNotEmpty(cashbox.Address))
            {
                foreach (var line in TextHelper.SplitLines(cashbox.Address)
                    .SelectMany(text => TextHelper.SplitLines(TextHelper.Wrap(text,
                        (int)ContentExtensions.GetLineWidth(WorkingContent), StringStore.Get("", 58468), new[] { ' ' }))))
                {
                    ContentExtensions.PrintText(WorkingContent, line.Trim(), true);
                }
            }

            if (cashbox.OfdCashboxId > 0L)
            {
                foreach (var line in TextHelper.SplitLines(cashbox.OfdInfo)
                    .SelectMany(text => TextHelper.SplitLines(TextHelper.Wrap(text,
                        (int)ContentExtensions.GetLineWidth(WorkingContent), StringStore.Get("", 58468), new[] { ' ' }))))
                {
                    ContentExtensions.PrintText(WorkingContent, line.Trim(), true);
                }
            }

            if (DocumentModel.OfflineMode)
            {
                PrintOfflineMark();
            }

            if (cashbox.HasOption(new[] { StringStore.Get("", 60566), StringStore.Get("", 62964) }))
            {
                PrintOfdQrCode();
            }

            if (cashbox.HasOption(StringStore.Get("", 59760)))
            {
                PrintTicketQrCode(FactorySettings.Session.State.LastCheck.TicketNumber);
            }

            ContentExtensions.PrintLine(WorkingContent, line => line.Fill('*').Center(CommonResource.FP), true);
        }

        private void PrintOfdQrCode()
        {
            var url = FactorySettings.Session.State.LastCheck.TicketUrl;
            var size = GetQrSize();
            if (ValueHelper.IsNotEmpty(url))
            {
                WorkingContent.PrintQrCode(url, size, ErrorCorrectionLevel.L);
            }
        }

        private void PrintTicketQrCode(string ticketNumber)
        {
            ContentExtensions.PrintLine(WorkingContent, line => line.Fill('-'), true);
            ContentExtensions.PrintLine(WorkingContent, line => line.Center(CommonResource.SmartPlazaLoadCheckAndBonusPart1), true);
            ContentExtensions.PrintLine(WorkingContent, line => line.Center(CommonResource.SmartPlazaLoadCheckAndBonusPart2), true);
            WorkingContent.FeedLines(1);

            var cashbox = FactorySettings.Session.State.Cashbox;
            var url = string.Format(StringStore.Get("", 57990), cashbox.SerialNumber, cashbox.RegistrationNumber, ticketNumber);
            var size = GetQrSize();
            WorkingContent.PrintQrCode(url, size, null);

            ContentExtensions.PrintLine(WorkingContent, line => line.Center(CommonResource.CheckDownloadAvailableWithin3DaysPart1), true);
            ContentExtensions.PrintLine(WorkingContent, line => line.Center(CommonResource.CheckDownloadAvailableWithin3DaysPart2), true);
        }

        private QRSizeEnum GetQrSize()
        {
            var serialNumber = FactorySettings.Session.State.Cashbox.SerialNumber;
            return SettingsProvider.Instance.Load().Cashboxes
                .Where(x => x.Key == serialNumber)
                .Select(x => x.Value)
                .Select(x => x.QRSize)
                .First();
        }

        private string GetSectionName(ItemElement element)
        {
            if (element.Section == null) return string.Empty;
            if (element.Section.Id != 0) return element.Section.Name;
            return string.Empty;
        }

        private string GetTaxSign(TaxRateModel tax)
        {
            switch (tax.Id)
            {
                case 1:
                    return StringStore.Get("", 57397);
                case 2:
                    return StringStore.Get("", 61583);
                case 3:
                    return StringStore.Get("", 58357);
                case 4:
                    return StringStore.Get("", 62459);
                default:
                    throw new NotSupportedException();
            }
        }

        private void PrintMoneyPlacement(MoneyPlacementTypeEnum placementType, decimal sum, decimal cashSum, bool offlineMode)
        {
            ContentExtensions.PrintLine(WorkingContent, line => line
                .Left(EnumExtensions.GetDisplayName(placementType).ToUpper())
                .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 57501), sum)), true);
            ContentExtensions.PrintLine(WorkingContent, line => line
                .Left(CommonResource.CashInCashbox.ToUpper())
                .Right(string.Format(CultureInfo.InvariantCulture, StringStore.Get("", 57501), cashSum)), true);
            if (offlineMode)
            {
                PrintOfflineMark();
            }
        }

        /// <summary>
        /// Печать отметки о документе, созданном в автономном режиме
        /// </summary>
        protected void PrintOfflineMark()
        {
            ContentExtensions.PrintLine(WorkingContent, FillOfflineMark, true);
        }

        private void FillOfflineMark(LineBuilder line)
        {
            line.Left(TextHelper.Wrap(CommonResource.DocumentGeneratedOffline,
                (int)ContentExtensions.GetLineWidth(WorkingContent), StringStore.Get("", 58468)));
        }

        private string AppendTaxSign(string signs, TaxModel tax)
        {
            if (!signs.StartsWith(StringStore.Get("", 57965)))
            {
                signs = string.Concat(StringStore.Get("", 57965), signs);
            }
            signs += GetTaxSign(tax.Tax);
            return signs;
        }

        #endregion

        #region Приватные методы

        private void FinishDocument()
        {
            WorkingContent.FeedAndCut(PaperCutMode);
        }

        private void CutPaper()
        {
            WorkingContent.Cut(PaperCutMode);
        }

        private void UseTextContent()
        {
            ((TextCapturePrinter)TextContent.Printer).Clear();
            WorkingContent = TextContent;
        }

        private void UseDefaultContent()
        {
            WorkingContent = FactorySettings.PrintingContent;
        }

        #endregion
    }
}
