using System.Linq;
using System.Threading;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.Tsp100
{
    /// <summary>
    /// Команды принтера с презентером
    /// </summary>
    internal class PrinterCommands : EscPosCommands
    {
        public PrinterCommands(PrinterPort port) : base(port)
        {
            this.SelectCodeTable(CodeTable.Pc437);
            this.RegisterCodePage(7, CodePageEncodings.Instance.GetEncoding(866));
        }

        /// <summary>
        /// Выбирает таблицу кодировки символов
        /// </summary>
        public void SelectCodeTable(CodeTable table)
        {
            this.Encoding = CodeTables.GetEncoding(table);
            this.Port.Write(new byte[] { 27, 116, (byte)table });
        }

        public void SetCharacterDensity(CharacterDensity density)
        {
            this.Port.Write(new byte[] { 27, 193, (byte)density });
        }

        public void PrintText(CodeTable table, string text)
        {
            this.PrintText(CodeTables.GetCodePage(table), text);
        }

        public void PrintText(int codePage, string text)
        {
            this.PrintText(CodePageEncodings.Instance.GetEncoding(codePage), text);
        }

        /// <summary>
        /// Запрашивает полное состояние принтера
        /// </summary>
        public DeviceStatus RequestStatus()
        {
            this.Port.Write(new byte[] { 16, 4, 20 });
            Thread.Sleep(50);

            byte[] response = this.Port.Read(6);
            if (this.Port.BytesToRead > 0)
                this.Port.Read(this.Port.BytesToRead);

            return new DeviceStatus(response);
        }

        public void SetRetractMode()
        {
            this.Port.Write(new byte[] { 29, 101, 20 });
        }

        public void SetEjectMode()
        {
            this.Port.Write(new byte[] { 29, 101, 18 });
        }

        public PaperSensorStatus RequestPaperSensorStatus()
        {
            this.Port.Write(new byte[] { 27, 118 });
            return new PaperSensorStatus(this.Port.Read(1).Single());
        }

        public PaperSensorStatus ReadPaperSensorStatus()
        {
            return new PaperSensorStatus(base.ReadBytes(1).Single());
        }

        public virtual void SetSensorMode(SensorMode mode)
        {
            this.Port.Write(new byte[] { 27, 75, (byte)mode });
        }

        internal void EjectTicket()
        {
            this.Port.Write(new byte[] { 29, 101, 5 });
        }

        internal void RetractTicket()
        {
            this.Port.Write(new byte[] { 29, 101, 2 });
        }

        internal void PresentTicket(byte length)
        {
            this.Port.Write(new byte[] { 29, 101, 3, length });
        }
    }
}
