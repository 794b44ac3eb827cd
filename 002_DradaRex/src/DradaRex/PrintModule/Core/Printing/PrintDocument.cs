using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Строка документа: текст слева, по центру, справа и символ заполнения между ними.
    /// </summary>
    internal partial class LineBuilder
    {
        private string left = "", center = "", right = "";
        private char fill = ' ';

        public LineBuilder Left(string text) { left = text ?? ""; return this; }

        public LineBuilder Center(string text) { center = text ?? ""; return this; }

        public LineBuilder Right(string text) { right = text ?? ""; return this; }

        public LineBuilder Fill(char symbol) { fill = symbol; return this; }

        /// <summary>Строка шириной width</summary>
        public string Build(int width)
        {
            var free = Math.Max(0, width - left.Length - center.Length - right.Length);
            var before = center.Length > 0 ? free / 2 : free;
            return left + new string(fill, before) + center + new string(fill, free - before) + right;
        }
    }

    /// <summary>
    /// Печатаемый документ: строки текста и QR-коды шириной в строку принтера; печатается на принтере кассы.
    /// </summary>
    internal class PrintDocument
    {
        private readonly List<Action<PrinterFacade>> items = new List<Action<PrinterFacade>>();
        private readonly StringBuilder current = new StringBuilder();
        private readonly PrinterFacade printer;

        public PrintDocument(PrinterFacade printer)
        {
            this.printer = printer;
        }

        /// <summary>Ширина строки в символах</summary>
        public int GetCharacterLimit()
        {
            return printer.CharsPerLine;
        }

        public void Append(string text, bool newLine = false)
        {
            current.Append(text);
            if (newLine) NewLine();
        }

        public void Append(Func<LineBuilder, LineBuilder> line, bool newLine = false)
        {
            Append(line(new LineBuilder()).Build(GetCharacterLimit()), newLine);
        }

        /// <summary>QR-код с текстом</summary>
        public void PrintQrCode(string text, QRSizeEnum size, int? errorCorrectionLevel)
        {
            if (current.Length > 0) NewLine();
            items.Add(p => p.PrintQrCode(text, size));
        }

        /// <summary>Печатает документ и отрезает чек (cut: false — без отрезки, документ продолжит другой)</summary>
        public void Print(bool cut = true)
        {
            if (current.Length > 0) NewLine();
            foreach (var item in items)
                item(printer);
            if (cut)
                printer.Cut();
            items.Clear();
        }

        private void NewLine()
        {
            var line = current.ToString();
            items.Add(p => p.PrintLine(line));
            current.Clear();
        }
    }

    /// <summary>Окружение драйвера принтера: модель эмулятора, база кассы и службы кассы для драйверов</summary>
    internal class PrinterDriverContext : ServiceContext
    {
        public PrinterDriverContext(EmulatorModelEnum model, CashboxRepository repository)
        {
            Model = model;
            Repository = repository;
        }

        public EmulatorModelEnum Model { get; private set; }

        public CashboxRepository Repository { get; private set; }
    }

    /// <summary>
    /// Драйвер принтера кассы: принтер и денежный ящик из настроек, созданные фабрикой драйверов, и документ для печати на нём.
    /// </summary>
    internal class PrinterDriver
    {
        private DeviceDriverFactory factory;

        public PrintDocument Document { get; private set; }

        /// <summary>Принтер и ящик кассы</summary>
        public DeviceDriverFactory Devices
        {
            get { return factory; }
        }

        public void Open(EmulatorModelEnum model, DeviceDriversConfiguration configuration, PrinterDriverContext context)
        {
            factory = new DeviceDriverFactory();
            try
            {
                factory.Initialize(model, configuration, context);
            }
            catch
            {
                Close();
                throw;
            }
            Document = new PrintDocument(factory.Printer);
        }

        public void Close()
        {
            Document = null;
            if (factory != null)
            {
                factory.Dispose();
                factory = null;
            }
        }
    }
}
