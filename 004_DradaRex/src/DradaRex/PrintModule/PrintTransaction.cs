using System;
using System.Linq;
using DradaRex.PrintModule.Exceptions;
using DradaRex.PrintModule.Printer;
using DradaRex.PrintModule.Printer.Model;

namespace DradaRex.PrintModule
{
    class CommandResponse
    {
        private const char Separator = '\t';
        private const byte FailureChar = (byte)'F';
        private const byte StatusChar = (byte)'P';

        private readonly String[] _fields;
        private readonly PrintingResponseName _responseName;
        private readonly String _errorCode;
        private readonly String _errorText;
        private readonly PrinterResponseCode _printerResponseCode;

        public CommandResponse(System.Text.Encoding encoding, Byte[] data, Byte[] rawData)
        {
            if (data.AnyNullSafe())
            {
                switch (data[0])
                {
                    case FailureChar:
                        _responseName = PrintingResponseName.Failure;
                        break;
                    case StatusChar:
                        _responseName = PrintingResponseName.Status;
                        break;
                    default:
                        _responseName = PrintingResponseName.Undefined;
                        break;
                }

                var splitted = encoding.GetString(data, 1, data.Length - 1)
                    .TrimStart(Separator)
                    .Split(Separator);

                if (ResponseName == PrintingResponseName.Failure)
                {
                    if (splitted.Length > 0)
                        _errorCode = splitted[0];

                    if (splitted.Length > 1)
                        _errorText = splitted[1];
                }

                _fields = splitted.ToArray();
            }

            _printerResponseCode = new PrinterResponseCode(rawData);
        }

        public string[] Fields { get { return _fields; } }

        public PrintingResponseName ResponseName { get { return _responseName; } }

        public String ErrorCode { get { return _errorCode; } }

        public String ErrorText { get { return _errorText; } }

        public PrinterResponseCode PrinterResponseCode { get { return _printerResponseCode; } }
    }

    class PrintTransaction : IDisposable
    {
        private const string StatusValueOnChar = "1";
        private const string StatusValueOffChar = "0";
        private const string PerformSoftwareErrorChecks = "D";

        private readonly PrinterFacade _printer;

        public PrintTransaction(PrinterFacade printer)
        {
            _printer = printer;
        }

        public void Dispose()
        {
            if (_printer == null)
                return;
            _printer.Dispose();
        }

        public void Open(String operatorPassword, Boolean printHeader, Boolean printDividePage, Boolean printFooter, Boolean printLogo, TransactionType transactionType)
        {
            SendCommand(PrintCommandId.OpenTransaction, operatorPassword, ToFlag(printHeader), ToFlag(printDividePage), ToFlag(printFooter), ToFlag(printLogo), OpenTransactionTransactionType(transactionType), ToFlag(false));
        }

        public void Cancel()
        {
            SendCommand(PrintCommandId.CancelTransaction);
        }

        public void Commit()
        {
            SendCommand(PrintCommandId.CommitTransaction);
        }

        public PrinterResponseCode WaitPrinting()
        {
            var GetPrintedStateResponse = SendCommand(PrintCommandId.GetPrintedState);
            return GetPrintedStateResponse.PrinterResponseCode;
        }

        public void Print(int lineSpace, int characterSpace)
        {
            SendCommand(PrintCommandId.Print, lineSpace.ToString(), characterSpace.ToString());
        }

        public GetStatusResponse GetStatus()
        {
            var responseCommand = SendCommand(PrintCommandId.GetStatus, ToFlag(true));
            var statusFields = responseCommand.Fields;

            return new GetStatusResponse
            {
                MachineCode = statusFields[0],
                IsPaperOk = statusFields[1],
                IsPaperNearlyOut = statusFields[2],
                IsPaperOut = statusFields[3],
                IsTPHeadUp = statusFields[4],
                ElapsedTimeFromPowerOn = statusFields[5],
                AmbientTemperature = statusFields[6]
            };
        }

        public GetDetailStatusResponse GetDetailStatus()
        {
            var responseCommand = SendCommand(PrintCommandId.GetStatus, PerformSoftwareErrorChecks);
            var statusFields = responseCommand.Fields;

            return new GetDetailStatusResponse
            {
                MachineCode = statusFields[0],
                IsPaperOk = statusFields[1],
                IsPaperNearlyOut = statusFields[2],
                IsPaperOut = statusFields[3],
                IsTPHeadUp = statusFields[4],
                ElapsedTimeFromPowerOn = statusFields[5],
                AmbientTemperature = statusFields[6],
                NetId = statusFields[7],
                UnitId = statusFields[8],
                HardwareId = statusFields[9]
            };
        }

        public void DividePaper(string message)
        {
            SendCommand(PrintCommandId.DividePaper, ToFlag(false), message);
        }

        public void PrintBarCode(System.Drawing.Bitmap data)
        {
            var dataWidth = (data.Width == 576);

            const String message =
                @"Length of data is not equal to structured in documentation. Correct: 576";

            ModuleAssert.IsTrue(dataWidth).OrThrow(message, null);

            SendCommand(PrintCommandId.DownloadBitmap, true, "F");

            using (var stream = new System.IO.MemoryStream())
            {
                data.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                stream.Position = 0;

                while (stream.Position < stream.Length)
                {
                    int size = 162;
                    if(stream.Position + size > stream.Length)
                        size = (int)(stream.Length - stream.Position);

                    byte[] scanline = new byte[size];
                    stream.Read(scanline, 0, size);

                    SendCommand(PrintCommandId.DownloadBitmap, true, Convert.ToBase64String(scanline));
                }

            }
            SendCommand(PrintCommandId.DownloadBitmap, true, String.Empty);
            SendCommand(PrintCommandId.DownloadBitmap, true, "E");

            SendCommand(PrintCommandId.PrintBarCodeWithCallback, ToFlag(true), String.Empty);
        }

        public void ParkingPaper()
        {
            SendCommand(PrintCommandId.PrintBarCodeWithCallback, ToFlag(false), String.Empty);
        }

        public void PlaceCutmark(Byte cutterType)
        {
            SendCommand(PrintCommandId.CutPaper, cutterType.ToString());
        }

        public void AutoPrintMode(Boolean isEnabled)
        {
            var model = new AutoPrintingModel();
            var line = model.Line1;

            ReadLineType(line);
            model.Line1.Value = ToFlag(isEnabled);
            WriteLineType(model.Line1);

            SendCommand(PrintCommandId.ApplyAutoPrintMode);
        }

        public void ReadLineType(LineTypeModel lineType)
        {
            var response = SendCommand(PrintCommandId.SetLineTypeModel, lineType.Name, lineType.Code.GetValueOrDefault(0).ToString(), String.Empty);
            lineType.Value = response.Fields[0];
        }

        public void ReadLineTypes(LineTypeCollection lineTypes)
        {
            foreach (LineTypeModel lineType in lineTypes)
            {
                ReadLineType(lineType);
            }
        }

        public void WriteLineType(LineTypeModel lineType)
        {
            SendCommand(PrintCommandId.SetLineTypeModel, lineType.Name, lineType.Code.GetValueOrDefault(0).ToString(), lineType.Value);
        }

        public void WriteLineTypes(LineTypeCollection lineTypes)
        {
            foreach (LineTypeModel lineType in lineTypes)
            {
                WriteLineType(lineType);
            }
        }

        private CommandResponse SendCommand(Byte commandId, params string[] data)
        {
            return SendCommand(commandId, false, data);
        }

        private CommandResponse SendCommand(Byte commandId, Boolean isAnswerExpected, params string[] data)
        {
            return SendCommand(_printer.ExecuteCommand(commandId, isAnswerExpected, data));
        }

        private static CommandResponse SendCommand(CommandResponse request)
        {
            ModuleAssert.IsNotNull(request).OrThrow("Response is null", null);

            ModuleAssert.IsTrue(request.ResponseName == PrintingResponseName.Status)
                .OrThrow(String.Format("Failure: command='{0}', exception='{1}'", request.ResponseName, request.ErrorCode,
                    request.ErrorText), null);

            return request;
        }

        private static string ToFlag(bool enabled)
        {
            if (!enabled)
                return StatusValueOffChar;
            return StatusValueOnChar;
        }

        private static string OpenTransactionTransactionType(TransactionType transactionType)
        {
            return ((byte)transactionType).ToString();
        }
    }
}
