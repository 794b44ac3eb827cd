using System;
using System.Collections.ObjectModel;

namespace DradaRex.PrintModule.Printer.Model
{
    /// <summary>Вид ответа печатающего модуля киоска: первый байт ответа, 'P' — состояние, 'F' — отказ</summary>
    internal enum PrintingResponseName
    {
        Undefined,
        Status,
        Failure
    }

    /// <summary>Ответ модуля на команду как он пришёл с устройства</summary>
    internal class PrinterResponseCode
    {
        public PrinterResponseCode(Byte[] rawData)
        {
            RawData = rawData;
        }

        public Byte[] RawData { get; private set; }
    }

    /// <summary>Вид транзакции печати; модуль получает его код числом</summary>
    internal enum TransactionType : byte
    {
    }

    /// <summary>Настройка модуля: имя, код и значение строкой</summary>
    internal class LineTypeModel
    {
        public String Name { get; set; }

        public Int32? Code { get; set; }

        public String Value { get; set; }
    }

    internal class LineTypeCollection : Collection<LineTypeModel>
    {
    }

    /// <summary>Настройка автоматической печати модуля</summary>
    internal class AutoPrintingModel
    {
        public AutoPrintingModel()
        {
            Line1 = new LineTypeModel();
        }

        public LineTypeModel Line1 { get; private set; }
    }
}
