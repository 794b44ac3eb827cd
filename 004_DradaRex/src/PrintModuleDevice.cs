using System;
using DradaRex.PrintModule.Devices.Drivers;

/// <summary>
/// Печатающий модуль киоска на шине: запись и чтение его конечных точек.
/// Принтер кассы (<see cref="PrinterFacade"/>) шлёт ему команды модуля печати (<see cref="PrinterFacade.ExecuteCommand"/>).
/// </summary>
internal abstract class PrintModuleDevice : IReceiptPrinter
{
    /// <summary>Устройство переоткрыто после сбоя</summary>
    public abstract event EventHandler DeviceChanged;

    public abstract void WriteData(params Byte[] data);

    /// <summary>Читает не больше <paramref name="count"/> байт; остаток буфера — нули</summary>
    public abstract Byte[] ReadData(Int32 count);

    public abstract void Dispose();
}

/// <summary>Ошибка устройства киоска</summary>
internal class DradaRexException : Exception
{
    public DradaRexException(string message) : base(message)
    {
    }
}
