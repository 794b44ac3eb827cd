/*
 * Defines five ESC printer command classes, each of which parses its parameters from the printer's
 * CommandReader in ReceiveData and builds its reply in SendData. The header and end-of-document
 * commands return no reply of their own. They act in ExecuteInterceptor instead, where they clear
 * the reader's interceptor and then update a register or save the command on the Stapler. The
 * data-load command stores a block on the Stapler by index. The barcode-print and continue-print
 * commands check conditions in mocking mode, then start a Stapler action through MasterExecute and
 * answer with an OK result code. Within each ReceiveData the reads must keep their order, because
 * each one takes the next field of the incoming command.
 */
using DradaRex.PrintModule.Core.Shtrih;
using System;
using System.Linq;
using DradaRex.PrintModule.Core.Printing;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Printing.Images;
using DradaRex.PrintModule.Core.Printing.Enums;
using DradaRex.PrintModule.Core.Printing.Test;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.DAL.Entities.Registers;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.Core.Printing.BarCodes;
using DradaRex.Utils.Cryptography.MD;
using DradaRex.PrintModule.Devices.Enums.Printer;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Печать заголовков документов. Начинает документ
    /// длинной до 30 символов
    /// </summary>
    [EscCommand(24, "Печать заголовка документа", InterceptorType.Quaneria, "1.12")]
    class PrintDocumentHeaderCommand : EscReceivingCommand<EscPorts>
    {
        public PrintDocumentHeaderCommand(EscPrinter printer, CommandInfo commandInfo) :
            base(printer, commandInfo){}
        
        public override bool IsOperationExpected { get { return false; } }
        [CommandField("Header", DataType.ASCII)]
        public string Header { get; private set; }
        [CommandField("Number", DataType.ASCII)]
        public short DocNumber { get; private set; }
        protected override void ReceiveData()
        {
            // Unlike the other commands here, the 30-character header is read before
            // base.ReceiveData and the 16-bit number after it, so moving these calls changes which
            // bytes each property gets.
            Header = _printer.CommandReader.ReadString(30);
            base.ReceiveData();
            DocNumber = _printer.CommandReader.ReadInt16();
        }
        protected override EscCommandWriter SendData()
        {
            // A null writer means this command builds no reply in SendData.
            return null;
        }
        protected override void ExecuteInterceptor()
        {
            // The interceptor is cleared first, so the reader is detached from this command before
            // the register is updated.
            _printer.CommandReader.Interceptor = null;
            // Picks the operation register whose Id is one past OperationType.CommonPatern; First
            // throws InvalidOperationException if no register has that Id.
            _printer.Stapler.Regs.UpdateRegister(_printer.Stapler.Registers.OperationRegisters.First(x => x.Id == OperationType.CommonPatern + 1));
        }
    }
    /// <summary>
    /// Конец документа. Завершает печать документа
    /// </summary>
    [EscCommand(83, "Конец документа", InterceptorType.None, "1.12")]
    class EndDocumentCommand : EscReceivingCommand<EscPorts>
    {
        public EndDocumentCommand(EscPrinter printer, CommandInfo commandInfo) :
            base(printer, commandInfo) { }
        public override bool IsOperationExpected { get { return false; } }

        [CommandField("WithAdText", DataType.ASCII)]
        public bool WithAdText { get; private set; }

        protected override void ReceiveData()
        {
            base.ReceiveData();
            // Only a byte of exactly 1 sets WithAdText; 0 or any other value gives false.
            WithAdText = _printer.CommandReader.ReadInt8() == 1;
        }
        protected override EscCommandWriter SendData()
        {
            return null;
        }

        protected override void ExecuteInterceptor()
        {
            _printer.CommandReader.Interceptor = null;
            // The whole command, with its parsed WithAdText, is handed to the Stapler to save.
            _printer.Stapler.SaveTo(this);
        }
        protected override EscCommandWriter MakeStartSendingCommand()
        {
            // 0x53 is 83 decimal, the same command number as in this class's EscCommand attribute.
            return new EscCommandWriter(_printer.PortNumber, _printer.CodePage, _printer.CommandReader.Version, new CommandInfo(0x53).Code);
        }
    }
    /// <summary>
    /// Описывает команду, которая загружает произвольный блок данных в память ЭККР.
    /// Команда доступна в V »  1.16
    /// </summary>
    [EscCommand(221, "Загрузка данных", InterceptorType.None, "1.16")]
    class DataLoadCommand: EscReceivingCommand<EscPorts>
    {
        public DataLoadCommand(EscPrinter printer, CommandInfo commandInfo) :
            base(printer, commandInfo) { }

        /// <summary>
        /// The enum is fully qualified because inside this class the simple name DataType resolves
        /// to the property below.
        /// </summary>
        [CommandField("DataType", DradaRex.PrintModule.Core.Shtrih.Enums.DataType.ASCII)]
        public byte DataType { get; private set; }
        [CommandField("DataIndex", DradaRex.PrintModule.Core.Shtrih.Enums.DataType.ASCII)]
        public byte DataIndex { get; private set; }
        public byte[] Data { get; private set; }

        protected override void ReceiveData()
        {
            base.ReceiveData();
            DataType = _printer.CommandReader.ReadInt8();
            DataIndex = _printer.CommandReader.ReadInt8();
            Data = _printer.CommandReader.ReadBytes();
            // The block is saved under DataIndex while still receiving, so it is stored before
            // SendData builds any reply.
            _printer.Stapler.SaveData(DataIndex, Data);
        }
        protected override EscCommandWriter SendData()
        {
             // The reply always carries ResultCode.OK, whatever was loaded.
             return new EscCommandWriter(_printer.PortNumber, _printer.CodePage,
                _printer.CommandReader.Version,
                new CommandInfo(0, ResultCode.OK).Code);
        }
    }
    /// <summary>
    /// Описывает команду, которая печатает многомерный штрих-код на валидирующем чеке или носителе,
    /// постоянно находящемуся в снимаемом устройстве ,
    /// например в на этикетке.Команда доступна в V » 1.16</summary>
    [EscCommand(222, "Печать многомерного штрих-кода", InterceptorType.None, "1.16")]
    class DataPrintCommand: EscReceivingCommand<EscPorts>
    {
        public DataPrintCommand(EscPrinter printer, CommandInfo commandInfo) :
            base(printer, commandInfo) { }

        [CommandField("BarcodeType", DataType.ASCII)]
        public byte BarcodeType { get; private set; }
        [CommandField("BarcodeDataLength", DataType.ASCII)]
        public short BarcodeDataLength { get; private set; }
        [CommandField("BarcodeDataStartIndex", DataType.ASCII)]
        public byte BarcodeDataStartIndex { get; private set; }
        [CommandField("Parameters", DataType.ASCII)]
        public byte[] Parameters { get; private set; }
        [CommandField("Alignment", DataType.ASCII)]
        public byte Alignment { get; private set; }

        protected override void ReceiveData()
        {
            base.ReceiveData();
            // Field order after the base read: one byte of type, a 16-bit length, one byte of
            // start index, five parameter bytes, then one alignment byte.
            BarcodeType = _printer.CommandReader.ReadInt8();
            BarcodeDataLength = _printer.CommandReader.ReadInt16();
            BarcodeDataStartIndex = _printer.CommandReader.ReadInt8();
            Parameters = _printer.CommandReader.ReadBytes(5);
            Alignment = _printer.CommandReader.ReadInt8();
        }

        protected override void UseMockingModeInternal()
        {
            // In mocking mode, barcode type 3 is checked first and the registration check second,
            // and each uses the same result code with its own message.
            if (BarcodeType == 3)
            {
                Exception(ResultCode.UStroystvaVydayuschemSheckOshibka, "Нет данных для печати");
            }
            if (!_printer.Stapler.RegisterIsAvailable)
                Exception(ResultCode.UStroystvaVydayuschemSheckOshibka, "Не зарегистрирован");
        }

        protected override EscCommandWriter SendData()
        {
            // The QR code is shown through MasterExecute before the OK reply is returned; the size
            // comes from SizeQr and the second argument is null.
            new Action(() => _printer.Stapler.EventShowQrCode(SizeQr(), null)).MasterExecute();
            return new EscCommandWriter(_printer.PortNumber, _printer.CodePage,
                _printer.CommandReader.Version,
                new CommandInfo(0, ResultCode.OK).Code);
        }

        private QRSizeEnum SizeQr()
        {
            // Takes the QRSize of the cashbox settings entry whose key equals the PrinterCode of
            // the last operation register; Last throws if OperationRegisters is empty, and First
            // throws if no key matches.
            return ShtrihPrintModule.Settings.CashboxSettings.Where(x => x.Key == _printer.Stapler.Registers.OperationRegisters.Last().PrinterCode).Select(x => x.Value).Select(x => x.QRSize).First();
        }
    }
    /// <summary>
    /// Описывает команду, которая выполняет продолжение рабочего процесса печати , прерванного из-за
    /// ошибки. Если принтер закончился чек в процессе печати, это не ошибка. Когда нового валика,
    /// печать будет возобновлена.
    /// </summary>
    [EscCommand(176, "Продолжение печати", InterceptorType.None, "1.12")]
    class RePrintCommand : EscReceivingCommand<EscPorts>
    {
        public RePrintCommand(EscPrinter printer, CommandInfo commandInfo) :
            base(printer, commandInfo){ }
        protected override void UseMockingModeInternal()
        {
            // Each of the two out-of-paper sub-modes is reported with its own result code, and
            // printing is not resumed in mocking mode while either applies.
            if (_printer.SubMode == SubMode.ActiveOutOfPaper) Exception(ResultCode.UStroystvaVydayuschemSheckNO);
            if (_printer.SubMode == SubMode.BeforeActiveOutOfPaper) Exception(ResultCode.UStroystvaVydayuschemSheckFormat);
        }
        protected override EscCommandWriter SendData()
        {
            // Deferred printing is resumed through MasterExecute before the OK reply is built, so
            // the reply follows the resume call.
            new Action(() => _printer.Stapler.PrintDeferred()).MasterExecute();
            return new EscCommandWriter(_printer.PortNumber, _printer.CodePage,
                _printer.CommandReader.Version,
                new CommandInfo(0, ResultCode.OK).Code);
        }
    }
}
