/*
 * Lays out single documents on a PrintContent through a fluent base class. A caller creates a
 * cooker with a ContentFactory, chains SetModel, SetContent or SetHeader (each returns the
 * concrete cooker), and then calls Cook. Cook does nothing until a model is set; otherwise it
 * hands over to the subclass's Compose, which writes lines through ContentExtensions. The Z- and
 * X-report cookers print only a dashed title. The copy cooker adds an optional duplicate title,
 * the order and check numbers, and the document time.
 */
using System;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Раскладка отдельного документа (<see cref="CheckTemplateCooker"/>): модель, содержимое печати, шапка.
    /// </summary>
    internal abstract class DocumentCooker<TCooker, TModel> where TCooker : DocumentCooker<TCooker, TModel>
    {
        /// <summary>
        /// Content starts as the factory's printing content, so SetContent is needed only to send
        /// the output to a different PrintContent.
        /// </summary>
        protected DocumentCooker(ContentFactory factory)
        {
            Factory = factory;
            Content = factory.PrintingContent;
        }

        protected ContentFactory Factory { get; private set; }

        protected TModel Model { get; private set; }

        protected PrintContent Content { get; private set; }

        protected bool Header { get; private set; }

        public TCooker SetModel(TModel model)
        {
            Model = model;
            // The cast holds when a subclass names itself as TCooker, as all three here do.
            // Chained calls then keep the subclass type, so SetModel(m).SetDuplicate(true)
            // compiles on DocumentCopyCooker.
            return (TCooker)this;
        }

        public TCooker SetContent(PrintContent content)
        {
            Content = content;
            return (TCooker)this;
        }

        public TCooker SetHeader(bool header)
        {
            Header = header;
            return (TCooker)this;
        }

        public void Cook()
        {
            // A cooker with no model prints nothing at all, not even its title.
            if (Model == null)
                return;
            Compose();
        }

        protected abstract void Compose();

        protected void Title(string title)
        {
            // The title is upper-cased and centred over a line filled with dashes, built at the
            // regular font's width.
            ContentExtensions.PrintLine(Content, line => line.Fill('-').Center(title.ToUpper()), true);
        }
    }

    /// <summary>Z-отчёт: у его модели полей нет, печатается заголовок</summary>
    internal class ZReportCooker : DocumentCooker<ZReportCooker, ZReportModel>
    {
        public ZReportCooker(ContentFactory factory) : base(factory)
        {
        }

        protected override void Compose()
        {
            Title(NameResource.ZReport);
        }
    }

    /// <summary>X-отчёт: у его модели полей нет, печатается заголовок</summary>
    internal class XReportCooker : DocumentCooker<XReportCooker, XReportModel>
    {
        public XReportCooker(ContentFactory factory) : base(factory)
        {
        }

        public bool Detailed { get; private set; }

        public XReportCooker SetDetailed(bool detailed)
        {
            Detailed = detailed;
            return this;
        }

        protected override void Compose()
        {
            Title(NameResource.XReport);
        }
    }

    /// <summary>Копия документа: отметка дубликата, номер и время документа</summary>
    internal class DocumentCopyCooker : DocumentCooker<DocumentCopyCooker, DocumentModel>
    {
        public DocumentCopyCooker(ContentFactory factory) : base(factory)
        {
        }

        public bool Duplicate { get; private set; }

        public DocumentCopyCooker SetDuplicate(bool duplicate)
        {
            Duplicate = duplicate;
            return this;
        }

        protected override void Compose()
        {
            // The duplicate mark comes first, so it sits above the numbers and time.
            if (Duplicate)
                Title(CommonResource.Duplicate);
            // The order number goes at the left edge and the check number at the right edge of the
            // same line.
            ContentExtensions.PrintLine(Content, line => line.Left(Model.CheckOrderNumber.ToString()).Right(Model.CheckNumber), true);
            ContentExtensions.PrintLine(Content, line => line.Left(Model.DateTime.ToString("dd.MM.yyyy HH:mm:ss")), true);
        }
    }
}
