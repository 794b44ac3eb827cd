/*
 * Report builders share a TemplateBuilderData whose PrintDocument collects the lines they append.
 * Build runs BuildTemplate and then prints the document only if printing was not turned off with
 * FillModel(false). One builder can therefore append its lines into another builder's document and
 * leave printing to the outer builder. The static helpers give the document's line width, read the
 * compact Z-report flag and format dates.
 */
using System;
using System.Globalization;
using DradaRex.ServiceContracts.Devices;

namespace DradaRex.PrintModule.Core.Commands
{
    /// <summary>Настройки, по которым собирается документ</summary>
    internal class TemplateConfiguration
    {
        public TemplateConfiguration()
        {
            Device = new DeviceConfiguration();
        }

        public DeviceConfiguration Device { get; set; }
    }

    /// <summary>Данные сборщика документа: настройки и документ, в который сборщики добавляют строки</summary>
    internal class TemplateBuilderData
    {
        public TemplateBuilderData(TemplateConfiguration configuration, PrintDocument document)
        {
            Configuration = configuration;
            Document = document;
        }

        public TemplateConfiguration Configuration { get; private set; }

        public PrintDocument Document { get; private set; }
    }

    /// <summary>
    /// Сборщик печатного документа: строки (Add, AddLine, AddSeparator) добавляются в документ данных сборщика;
    /// Build собирает их (BuildTemplate) и печатает документ, если сборщик не часть документа другого сборщика.
    /// </summary>
    internal abstract class TemplateBuilderBase
    {
        /// <summary>
        /// Used with InvariantCulture, so amounts always show a point and two decimals; 12.5
        /// becomes "12.50".
        /// </summary>
        protected const string NumericFormat = "0.00";

        /// <summary>
        /// Defaults to true, so a builder used on its own prints its document when Build is called.
        /// </summary>
        private bool _print = true;

        protected TemplateBuilderBase(TemplateBuilderData builderData)
        {
            BuilderData = builderData;
        }

        protected TemplateBuilderData BuilderData { get; private set; }

        protected abstract void BuildTemplate();

        /// <summary>
        /// Replaces the data, so the same builder can write into another builder's document;
        /// returns this so calls can be chained.
        /// </summary>
        public TemplateBuilderBase FillModel(TemplateBuilderData builderData)
        {
            BuilderData = builderData;
            return this;
        }

        /// <summary>print: напечатать документ после сборки; false — строки остаются в документе другого сборщика</summary>
        public TemplateBuilderBase FillModel(bool print)
        {
            _print = print;
            return this;
        }

        public void Build()
        {
            // All lines must be appended before Print, because Print outputs whatever the document
            // holds at that point.
            BuildTemplate();
            if (_print)
                BuilderData.Document.Print();
        }

        protected void Add(Action<LineBuilder> compose)
        {
            // Wraps the compose action into the function form Append expects, handing back the
            // same builder it was given; every append in this class passes true.
            BuilderData.Document.Append(builder =>
            {
                compose(builder);
                return builder;
            }, true);
        }

        protected void AddLine()
        {
            // Appending an empty string produces a blank line.
            BuilderData.Document.Append(string.Empty, true);
        }

        protected void AddLine(Action<LineBuilder> compose)
        {
            Add(compose);
        }

        protected void AddSeparator(char symbol, int? length)
        {
            // With a null length the separator spans the document's character limit, so '-' on a
            // 32-character document gives 32 dashes. A length of 0 gives an empty line, and a
            // negative length makes the string constructor throw.
            BuilderData.Document.Append(new string(symbol, length ?? TemplateHelper.GetLineWidth(BuilderData)), true);
        }
    }

    internal static class TemplateHelper
    {
        /// <summary>Ширина строки документа в символах</summary>
        public static int GetLineWidth(TemplateBuilderData builderData)
        {
            return builderData.Document.GetCharacterLimit();
        }
    }

    internal static class ConfigurationHelper
    {
        public static bool IsCompactZReport(TemplateConfiguration configuration)
        {
            return configuration.Device.CompactZReport;
        }
    }

    internal static class DateFormatter
    {
        public static string Format(DateTime date)
        {
            // Day and month are zero-padded, and the time uses the 24-hour clock; InvariantCulture
            // keeps the output the same on any machine locale.
            return date.ToString("dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);
        }
    }
}
