/*
 * Prints an optional upper-case header, then for each section a "section" line with its number,
 * followed by that section's operation totals.
 */
using System.Linq;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core.Commands.ZReport
{
    /// <summary>Итоги операций по секциям; с заголовком — отчёт по секциям</summary>
    internal class SectionsTemplateBuilder : ShiftReportTemplateBuilder
    {
        private bool _title = true;

        public SectionsTemplateBuilder(TemplateBuilderData builderData) : base(builderData)
        {
        }

        /// <summary>
        /// Passing false leaves out the header; the sections are still printed. Returns this so
        /// calls can be chained.
        /// </summary>
        public SectionsTemplateBuilder WithTitle(bool title)
        {
            _title = title;
            return this;
        }

        protected override void BuildTemplate()
        {
            if (_title)
            {
                PrintHeader(CommonResource.ReportSections.ToUpper());
            }

            // Sections print in ascending number order, whatever order the dictionary holds them
            // in. If the dictionary is empty, only the header is printed.
            foreach (var section in Report.Sections.OrderBy(item => item.Key))
            {
                Add(builder => builder.PrintLeft(CommonResource.Section.ToUpper()).PrintRight(section.Key.ToString()));
                PrintOperationTotals(section.Value);
            }
        }
    }
}
