using System.Collections.Generic;

namespace DradaRex.PrintModule.Core.Entities
{
    /// <summary>
    /// Виртуальный принтер с «лёгкими» секторами: готовые к печати данные секторов (шапка, тело, подвал чека и
    /// дополнительные документы) по номеру принтера, области печати и номеру сектора.
    /// </summary>
    internal class VirtualPrinter
    {
        private readonly Dictionary<string, byte[]> sectors = new Dictionary<string, byte[]>();

        private static string Key(byte printerNumber, ushort printingArea, byte sectorNumber)
        {
            return printerNumber + "/" + printingArea + "/" + sectorNumber;
        }

        /// <summary>Данные сектора; пустые, если их не записывали</summary>
        public byte[] GetReadyFormattedLightSectorPrintData(byte printerNumber, ushort printingArea, byte sectorNumber)
        {
            byte[] data;
            return sectors.TryGetValue(Key(printerNumber, printingArea, sectorNumber), out data) ? data : new byte[0];
        }

        public void SetReadyFormattedPrintDataForLightSector(byte printerNumber, ushort printingArea, byte sectorNumber, byte[] printData)
        {
            sectors[Key(printerNumber, printingArea, sectorNumber)] = printData;
        }
    }

    /// <summary>Секторы принтера: виртуальный принтер, в который переносятся их данные</summary>
    internal class PrinterSectorsContainer
    {
        public PrinterSectorsContainer(VirtualPrinter printer)
        {
            Printer = printer;
        }

        public VirtualPrinter Printer { get; private set; }
    }

    /// <summary>Страница секторов: номер принтера и область печати</summary>
    internal class SectorPage : List<PrinterSector>
    {
        public byte PageNumber { get; set; }

        public ushort PrintingArea { get; set; }

        public static implicit operator ushort(SectorPage page)
        {
            return page.PrintingArea;
        }
    }

    /// <summary>Место сектора: страница и номер сектора на ней</summary>
    internal class SectorContainerInfo
    {
        public SectorPage Page { get; set; }

        public byte SectorNumber { get; set; }

        public static implicit operator byte(SectorContainerInfo info)
        {
            return info.SectorNumber;
        }
    }

    /// <summary>Сектор: вид (<see cref="DradaRex.Resources.Enums.PrinterSectorTypeMnemo"/>), место и данные печати</summary>
    internal class PrinterSector
    {
        public string SectorMnemo { get; set; }

        public SectorContainerInfo ContainerInfo { get; set; }

        public byte[] Data { get; set; }

        public byte[] GetSectorData()
        {
            return Data ?? new byte[0];
        }
    }

    /// <summary>Секторы черновика чека (шапка, тело, подвал, их фискальные виды)</summary>
    internal class SketchPaperSectorsContainer : List<SectorPage>
    {
    }

    /// <summary>Предопределённые секторы (открытие и закрытие смены, внесение и выплата, логотип X-отчёта)</summary>
    internal class PredefinedSectorsContainer : List<SectorPage>
    {
    }
}
