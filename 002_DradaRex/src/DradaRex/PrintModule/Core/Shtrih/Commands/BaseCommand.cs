using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Кадр команды печати ФР: запрос или ответ (код ошибки, номер оператора). Звено цепочки запроса
    /// между SumTable и TapeCommandFrame (кадр команд ленты и ящика, над ним — <see cref="ShtrihCommandStruct"/>).
    /// </summary>
    internal class CashDesc : SumTable
    {
        public CashDesc(ushort command, byte[] data)
            : base(command, data)
        {
        }
    }

    /// <summary>Команда ККМ, результат которой — код ошибки</summary>
    internal interface ICashCommand
    {
        CommandResult Result { get; }
    }

    /// <summary>Результат команды ККМ</summary>
    internal class CommandResult
    {
        public byte ErrorCode { get; set; }
    }

    /// <summary>
    /// Команда печати ФР: пароль оператора, параметры (<see cref="ReadCommandParameters"/>), проверки состояния ФР
    /// и параметров, выполнение и ответ (<see cref="BuildResponse"/>). Ошибка проверки (<see cref="RaiseError"/>) — ответ с её кодом.
    /// </summary>
    internal abstract class BaseCommand<TKkm> : CashCommand where TKkm : ShtrihKkm
    {
        protected BaseCommand(ShtrihPrinter device, CashDesc cashDesc)
            : base((ShtrihDevice)device, (ShtrihCommandStruct)cashDesc)
        {
            Kkm = (TKkm)new ShtrihKkm();
            SupportedSubModes = new KkmModeCollection();
        }

        /// <summary>ФР</summary>
        public new ShtrihPrinter Device
        {
            get { return base.Device; }
        }

        /// <summary>Оператор</summary>
        public TKkm Kkm { get; private set; }

        /// <summary>Состояния ККМ, в которых команда выполняется</summary>
        public KkmModeCollection SupportedSubModes { get; private set; }

        /// <summary>Параметры запроса</summary>
        protected RawReader RawReader { get; private set; }

        protected static class Log
        {
            public static void Error(string message)
            {
                AppLog.WriteWarning(message);
            }
        }

        protected override ShtrihCommandStruct Run()
        {
            RawReader = new RawReader(Request.Data);
            CashDesc response;
            try
            {
                var operatorNumber = base.Device.FindOperator(BitConverter.ToInt32(RawReader.ReadBytes(4), 0));
                if (operatorNumber == null)
                    RaiseError(ResultCode.InvalidPassword);
                Kkm.OperatorNumber = operatorNumber.Value;
                ReadCommandParameters();
                ValidatePreState();
                ValidateParameters();
                Execute();
                response = BuildResponse();
            }
            catch (KkmException e)
            {
                response = new CashDesc(Request.CommandCode, new[] { e.Code.Code, Kkm.OperatorNumber });
            }
            return new ShtrihCommandStruct(response.Command, response.Data);
        }

        protected virtual void ReadCommandParameters()
        {
        }

        protected virtual void ValidatePreState()
        {
        }

        protected virtual void ValidateParameters()
        {
        }

        protected new virtual void Execute()
        {
        }

        protected abstract CashDesc BuildResponse();

        protected void RaiseError(ResultCode code)
        {
            throw new KkmException(code);
        }
    }

    /// <summary>Команда ККМ в фабрике команд: её выполнение (<see cref="Run"/>) отдаёт ответ</summary>
    internal abstract class CashCommand : ShtrihCommand
    {
        protected CashCommand(ShtrihDevice device, ShtrihCommandStruct request)
            : base(device, request)
        {
        }

        public sealed override ShtrihCommandStruct Execute()
        {
            return Run();
        }

        protected abstract ShtrihCommandStruct Run();
    }

    /// <summary>Команда печати строки: флаги (лента) и текст</summary>
    internal abstract class BasePrintLineCommand : BaseSetupCashCommand<ShtrihKkm>
    {
        protected BasePrintLineCommand(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
        }

        /// <summary>Флаги: чековая и контрольная лента</summary>
        public PrintFlags Flags { get; protected set; }

        /// <summary>Текст строки</summary>
        public string Text { get; protected set; }
    }

    /// <summary>Команда печати графики: проверки бумаги, как у строк</summary>
    internal abstract class BaseGraphicsCommand : BaseSetupCashCommand<ShtrihKkm>
    {
        protected BaseGraphicsCommand(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
        }
    }

    /// <summary>Чтение параметров запроса: числа младшим байтом вперёд</summary>
    internal class RawReader
    {
        private readonly byte[] data;
        private int position;

        public RawReader(byte[] data)
        {
            this.data = data;
        }

        public byte ReadByte()
        {
            if (position >= data.Length)
                throw new KkmException(ErrorCodes.InvalidParameter);
            return data[position++];
        }

        /// <summary>Число из count байт</summary>
        public short ReadInt16(int count)
        {
            int value = 0;
            for (int i = 0; i < count; i++)
                value |= ReadByte() << (8 * i);
            return (short)value;
        }

        public byte[] ReadBytes(int count)
        {
            var result = new byte[count];
            for (int i = 0; i < count; i++)
                result[i] = ReadByte();
            return result;
        }

        public byte[] ReadToEnd()
        {
            var result = data.Skip(position).ToArray();
            position = data.Length;
            return result;
        }
    }

    /// <summary>Параметр команды печати</summary>
    internal class CommandParameterAttribute : Emulator.CommandParameterAttribute
    {
        public CommandParameterAttribute(string name, ParameterDataType type)
            : base(name, Emulator.CommandParameterDirection.Input)
        {
        }
    }

    /// <summary>Ошибка команды ККМ с кодом ответа</summary>
    internal class KkmException : Exception
    {
        public KkmException(ResultCode code)
        {
            Code = code;
        }

        public ResultCode Code { get; private set; }
    }

    /// <summary>Код ответа по ошибке команды</summary>
    internal static class KkmErrors
    {
        public static byte? GetErrorCode(KkmException exception)
        {
            return exception.Code == null ? (byte?)null : exception.Code.Code;
        }
    }

    /// <summary>Коды ответа команд печати</summary>
    internal static class ErrorCodes
    {
        public static readonly ResultCode Success = ResultCode.Success;
        public static readonly ResultCode InvalidParameter = ResultCode.InvalidParameterValue;
        public static readonly ResultCode NoPaper = ResultCode.NoPaper;
        public static readonly ResultCode PrintingInProgress = ResultCode.PrintingInProgress;
        public static readonly ResultCode WaitingForContinue = ResultCode.WaitingForContinue;
        public static readonly ResultCode CommandNotSupportedInMode = ResultCode.InvalidMode;
        public static readonly ResultCode UnknownError = ResultCode.ExchangeError;
    }

    /// <summary>Текст команд печати (Windows-1251, до первого нуля)</summary>
    internal static class TextEncoder
    {
        private static readonly System.Text.Encoding Encoding = new ShtrihTextEncoding();

        public static string Decode(byte[] data)
        {
            var text = Encoding.GetString(data);
            int end = text.IndexOf('\0');
            return end < 0 ? text : text.Substring(0, end);
        }
    }

    /// <summary>Выполнение печати на принтере кассы</summary>
    internal static class PrinterDispatcher
    {
        public static void Execute(Action print)
        {
            print();
        }
    }

    /// <summary>Тип отрезки в команде 0x25</summary>
    internal enum CutMode : byte
    {
        Full,
        Partial
    }

    /// <summary>Состояния ККМ, в которых выполняется команда</summary>
    internal class KkmModeCollection : List<KkmMode>
    {
        public KkmModeCollection AddItem(KkmMode mode)
        {
            Add(mode);
            return this;
        }
    }

    internal static class KkmModeExtensions
    {
        /// <summary>Значение — одно из values</summary>
        public static bool In<T>(this T value, IEnumerable<T> values)
        {
            return values.Contains(value);
        }

        /// <summary>Значение — одно из перечисленных</summary>
        public static bool In<T>(this T value, params T[] values)
        {
            return values.Contains(value);
        }
    }

    /// <summary>Флаги печати: чековая лента, контрольная лента</summary>
    [Flags]
    internal enum PrintFlags : byte
    {
        None = 0,
        Receipt = 1,
        Journal = 2
    }

    /// <summary>Вид параметра команды</summary>
    internal enum ParameterDataType
    {
        Default
    }

    /// <summary>
    /// Режим ККМ: режим ФР (младшие 4 бита режима в состоянии ФР) или состояние ККМ, в котором выполняются команды.
    /// </summary>
    internal sealed class KkmMode
    {
        public static readonly KkmMode Ready = new KkmMode(0);
        public static readonly KkmMode PassiveReadOnly = new KkmMode(0);
        public static readonly KkmMode PassiveReadOnlyEconomical = new KkmMode(0);
        public static readonly KkmMode PassiveReadOnlyFiscal = new KkmMode(0);
        public static readonly KkmMode DataOutput = new KkmMode(1);
        public static readonly KkmMode Blocked = new KkmMode(5);
        public static readonly KkmMode WaitingDateConfirmation = new KkmMode(6);
        public static readonly KkmMode OpenedDocument = new KkmMode(8);

        /// <summary>Режимы, в которых отрезка без открытого документа не выполняется</summary>
        public static readonly KkmMode[] CutDeniedModes = { DataOutput, Blocked, WaitingDateConfirmation };

        private KkmMode(byte code)
        {
            Code = code;
        }

        public byte Code { get; private set; }

        public static KkmMode FromCode(byte mode)
        {
            return new[] { DataOutput, Blocked, WaitingDateConfirmation, OpenedDocument }.FirstOrDefault(m => m.Code == (mode & 0x0F)) ?? new KkmMode((byte)(mode & 0x0F));
        }
    }

    /// <summary>Проверки режима ККМ</summary>
    internal static class ModeHelper
    {
        public static bool IsDocumentOpened(KkmMode mode)
        {
            return mode == KkmMode.OpenedDocument;
        }

        public static bool IsReceiptOpened(KkmMode mode)
        {
            return mode == KkmMode.OpenedDocument;
        }
    }
}
