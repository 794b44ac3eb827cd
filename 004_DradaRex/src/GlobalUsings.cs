// Имена 004, под которыми их зовут файлы других пространств имён
global using IReceiptPrinter = DradaRex.PrintModule.Devices.Drivers.IReceiptPrinter;
global using IPrinterSize = DradaRex.PrintModule.Devices.IPrinterFontSize;
global using PrinterSize = DradaRex.PrintModule.Devices.PrinterFontSize;
global using GraphicPrinterStatus = GraphicPrinter.GraphicPrinterStatus;
