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
    internal class LineBuilder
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
    /// Печатаемый документ: строки текста и QR-коды шириной в строку принтера.
    /// </summary>
    internal class PrintDocument
    {
        private readonly List<string> lines = new List<string>();
        private readonly StringBuilder current = new StringBuilder();
        private readonly int characterLimit;
        private readonly Action<IList<string>> print;

        public PrintDocument(int characterLimit, Action<IList<string>> print)
        {
            this.characterLimit = characterLimit;
            this.print = print;
        }

        /// <summary>Ширина строки в символах</summary>
        public int GetCharacterLimit()
        {
            return characterLimit;
        }

        public void Append(string text, bool newLine = false)
        {
            current.Append(text);
            if (newLine) NewLine();
        }

        public void Append(Func<LineBuilder, LineBuilder> line, bool newLine = false)
        {
            Append(line(new LineBuilder()).Build(characterLimit), newLine);
        }

        /// <summary>QR-код с текстом</summary>
        public void PrintQrCode(string text, QRSizeEnum size, int? errorCorrectionLevel)
        {
            if (current.Length > 0) NewLine();
            lines.Add(string.Format("[QR {0}: {1}]", size, text));
        }

        /// <summary>Отдаёт документ принтеру</summary>
        public void Print()
        {
            if (current.Length > 0) NewLine();
            print(lines.ToArray());
            lines.Clear();
        }

        private void NewLine()
        {
            lines.Add(current.ToString());
            current.Clear();
        }
    }

    /// <summary>Перенос текста по словам</summary>
    internal static class TextHelper
    {
        public static string Wrap(string text, int width, string newLine)
        {
            var result = new List<string>();
            var line = new StringBuilder();
            foreach (var word in (text ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Length > 0 && line.Length + 1 + word.Length > width)
                {
                    result.Add(line.ToString());
                    line.Clear();
                }
                if (line.Length > 0) line.Append(' ');
                line.Append(word);
            }
            if (line.Length > 0) result.Add(line.ToString());
            return string.Join(newLine, result);
        }
    }

    /// <summary>Окружение драйвера принтера: модель эмулятора и база кассы</summary>
    internal class PrinterDriverContext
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
    /// Драйвер принтера кассы: документ, который печатается на принтере из настроек.
    /// Драйверы принтеров (004) ещё не собраны, поэтому документ выводится текстом в журнал программы.
    /// </summary>
    internal class PrinterDriver
    {
        private const int DefaultCharacterLimit = 42;

        public PrintDocument Document { get; private set; }

        public void Open(EmulatorModelEnum model, DeviceDriversConfiguration configuration, PrinterDriverContext context)
        {
            Document = new PrintDocument(DefaultCharacterLimit, lines => nmdmip.nwbhfb("Печать ({0}):{1}{2}", configuration.Printer, Environment.NewLine, string.Join(Environment.NewLine, lines)));
        }

        public void Close()
        {
            Document = null;
        }
    }
}
