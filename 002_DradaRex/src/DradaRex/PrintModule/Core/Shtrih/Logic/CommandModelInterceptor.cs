using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Shtrih.Commands.Jsrw;
using DradaRex.PrintModule.Core.Shtrih.Commands.Model;
using DradaRex.PrintModule.Core.Shtrih.Messages;

namespace DradaRex.PrintModule.Core.Shtrih.Logic
{
    /// <summary>
    /// Перехватчик команд ФР по шаблону (Frontol V4): команда приходит к нему командой модели (<see cref="CommandModel"/>, из её
    /// сообщения печати), собранный им чек (<see cref="ReceiptSession"/>) при закрытии становится чеком ФР. Команду выполняет ФР.
    /// </summary>
    internal abstract class CommandModelInterceptor : Interceptors.Interceptor
    {
        protected CommandModelInterceptor(CashboxFiscalRegister factory)
        {
            InterceptedRegister = new InterceptorFactory(factory);
        }

        /// <summary>ФР, как его видит перехватчик</summary>
        protected InterceptorFactory InterceptedRegister { get; private set; }

        public abstract void yquxgz(CommandModel command);

        public override void Intercept(Models.ShtrihCommand command)
        {
            var data = InterceptedRegister.Receive(command);
            if (data == null)
                return;
            if (data is OpenReceiptCommandModel)
                InterceptedRegister.feobdi.Clear();
            InterceptedRegister.feobdi.Add(data);
            yquxgz(data);
            if (data is CloseReceiptCommandModel || data is CancelReceiptCommandModel)
                InterceptedRegister.feobdi.Clear();
        }

        /// <summary>Отвергает команду: ФР отвечает кодом ошибки</summary>
        protected void kosuwe(ShtrihReplyCode code)
        {
            throw new Exceptions.InterceptorRejectionException(code, code.ToString());
        }
    }

    /// <summary>ФР для перехватчика команд модели: команда ФР в виде команды модели и состояние кассы (<see cref="feobdi"/>)</summary>
    internal class InterceptorFactory
    {
        private readonly ShtrihDevice _device;
        private readonly InterceptPrintInfo _printInfo;
        private Models.ShtrihCommand _lastCommand;
        private CommandModel _lastData;

        public InterceptorFactory(ShtrihDevice device)
        {
            _device = device;
            _printInfo = new InterceptPrintInfo(device);
            feobdi = new InterceptorDeviceState(device);
        }

        /// <summary>Состояние кассы для перехватчика</summary>
        public InterceptorDeviceState feobdi { get; private set; }

        /// <summary>Команда модели (из сообщения печати; сторно 0x84 и 0x8A/0x8B — из данных); null — команда не печатает чек</summary>
        public CommandModel Receive(Models.ShtrihCommand command)
        {
            if (command == _lastCommand)
                return _lastData;
            _lastCommand = command;
            var request = command.Command.Request;
            var message = _printInfo.Receive(command);
            _lastData = request.CommandCode == 0x84 ? Position(new CancelItemCommandModel(), request.Data)
                : request.CommandCode == 0x8A || request.CommandCode == 0x8B ? Modifier(new CancelModifierCommandModel { ypgqet = request.CommandCode == 0x8A ? ModifierTypeEnum.Discount : ModifierTypeEnum.Markup }, request.Data)
                : ToData(message, request.Data);
            return _lastData;
        }

        private CommandModel ToData(ShtrihPrintMessage message, byte[] data)
        {
            var open = message as OpenInfoPanel;
            if (open != null)
                return new OpenReceiptCommandModel { ReceiptOperationType = open.OperationType };
            var line = message as StringMessage;
            if (line != null)
                return new ModelLineCommand { PrintedLineText = line.Content };
            var wide = message as WideStringMessage;
            if (wide != null)
                return new ModelLineCommand { PrintedLineText = wide.Content };
            var start = message as StartTextDocument;
            if (start != null)
                return new TextBlockCommandModel { StartDocumentText = start.Text };
            if (message is PositionMessage)
                return Position(new SaleCommandModel(), data);
            var modifier = message as ModifierMessage;
            if (modifier != null)
                return Modifier(new ModifierCommandModel { ypgqet = modifier.ModifierType }, data);
            var close = message as PrintFiscalEnd;
            if (close != null)
                return new CloseReceiptCommandModel
                {
                    CommandSum = close.Total, Name = close.Text, CommandTaxes = new ReceiptLineTax[0], ReceiptDiscountSum = close.Discount,
                    ReceiptPayments = close.Payments.Select((sum, i) => new FiscalReceiptPayment { PaymentType = new dyfmem { Id = i + 1 }, Sum = sum }).Where(payment => payment.Sum != 0).ToArray()
                };
            if (message is CancelDocumentMessage)
                return new CancelReceiptCommandModel();
            return null;
        }

        /// <summary>Позиция или её сторно: количество, цена, отдел, налоги, текст (как у 0x80)</summary>
        private PositionCommandModel Position(PositionCommandModel position, byte[] data)
        {
            var quantity = InterceptPrintInfo.Read(data, 4, 5) / 1000;
            position.PositionOperationType = _device.DeviceState.Receipt == null ? OpenTypeOf(_lastCommand) : _device.DeviceState.CurrentOperation;
            position.PositionQuantity = quantity;
            position.Price = InterceptPrintInfo.Read(data, 9, 5) / Multiplier;
            position.CommandSum = Math.Round(quantity * position.Price, 2, MidpointRounding.AwayFromZero);
            position.Department = data.Length > 14 ? data[14] : (byte)0;
            var tax = data.Skip(15).Take(4).FirstOrDefault(group => group != 0);
            position.PositionTaxGroup = tax == 0 ? null : new dyfmem { Id = tax };
            position.CommandTaxes = new ReceiptLineTax[0];
            position.Name = Commands.TextEncoder.Decode(data.Skip(19).ToArray());
            return position;
        }

        private static OperationTypeEnum OpenTypeOf(Models.ShtrihCommand command)
        {
            var code = command.Command.Request.CommandCode;
            return code >= 0x80 && code <= 0x83 ? Models.OpenReceiptCommand.OperationTypes[code - 0x80] : OperationTypeEnum.Sale;
        }

        /// <summary>Скидка, надбавка или их сторно: сумма, налоги, текст</summary>
        private AmountCommandModel Modifier(AmountCommandModel modifier, byte[] data)
        {
            modifier.CommandSum = InterceptPrintInfo.Read(data, 4, 5) / Multiplier;
            modifier.CommandTaxes = new ReceiptLineTax[0];
            modifier.Name = Commands.TextEncoder.Decode(data.Skip(13).ToArray());
            return modifier;
        }

        private decimal Multiplier
        {
            get { return _device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier; }
        }
    }

    /// <summary>
    /// Состояние кассы для перехватчика команд модели: команды открытого чека, поля таблицы 1 ФР по коду, таблицы налогов и
    /// видов оплаты, номер документа и сеанс чека (<see cref="hnlvmw"/>).
    /// </summary>
    internal class InterceptorDeviceState : List<CommandModel>
    {
        private readonly ShtrihDevice _device;

        public InterceptorDeviceState(ShtrihDevice device)
        {
            _device = device;
            hnlvmw = new ReceiptSession(device, this);
            Modes = new List<FrCommandMode>();
        }

        /// <summary>Сеанс чека</summary>
        public ReceiptSession hnlvmw { get; private set; }

        /// <summary>Номер последнего документа</summary>
        public int LatestDocumentNumber
        {
            get { return _device.DeviceState.Metrics.DocumentNumber; }
        }

        /// <summary>Режимы кассы (<see cref="InterceptorModes.Contains"/>); ни один режим в коде сюда не вносится</summary>
        public List<FrCommandMode> Modes { get; private set; }

        /// <summary>Значение поля таблицы 1 ФР по коду поля</summary>
        public int this[string code]
        {
            get { return _device.ClientInfo[code]; }
        }

        /// <summary>Поле таблицы 1 ФР по коду поля</summary>
        public InterceptorField GetTableField(string code)
        {
            return new InterceptorField(this[code]);
        }

        public T djucpv<T>() where T : new()
        {
            return new T();
        }
    }

    /// <summary>Значение поля таблицы ФР</summary>
    internal class InterceptorField
    {
        private readonly int _value;

        public InterceptorField(int value)
        {
            _value = value;
        }

        /// <summary>Значение двумя байтами, старший первым</summary>
        public byte[] khxgdr()
        {
            return new[] { (byte)(_value >> 8), (byte)_value };
        }
    }

    internal static class InterceptorModes
    {
        /// <summary>Касса в режиме mode</summary>
        public static bool Contains(this FrCommandMode mode, InterceptorDeviceState state)
        {
            return state.Modes.Contains(mode);
        }
    }

    /// <summary>
    /// Чек, который перехватчик команд модели передаёт кассе: позиции (шаги <see cref="CheckPositionStep"/>: наименование в Operation,
    /// цена в TotalSum, количество в Commission, отдел — команды продажи), скидки и надбавки; при закрытии они встают в открытый
    /// чек ФР вместо позиций и скидок его команд (без позиций чек остаётся как есть). Коды товара и строки пишутся в журнал.
    /// </summary>
    internal class ReceiptSession
    {
        private readonly ShtrihDevice _device;
        private readonly List<CommandModel> _commands;
        private readonly List<TransactionItem> _items = new List<TransactionItem>();

        public ReceiptSession(ShtrihDevice device, List<CommandModel> commands)
        {
            _device = device;
            _commands = commands;
        }

        /// <summary>Состояние связи с облаком кассы</summary>
        public ConnectionState pvcwpe
        {
            get { return ((CashboxFiscalRegister)_device).feobdi.hnlvmw.pvcwpe; }
        }

        /// <summary>Начало чека</summary>
        public void dfapjg()
        {
            _items.Clear();
        }

        public void dfapjg(string text)
        {
            AppLog.WriteDebug("Перехватчик: {0}", text);
        }

        public void dfapjh(string code)
        {
            AppLog.WriteDebug("Перехватчик: код товара {0}", code);
        }

        public void dfapjg(CheckPositionStep item)
        {
            var quantity = item.Commission == 0 ? 1 : item.Commission;
            _items.Add(new SaleItem
            {
                OperationType = item.OperationType, Quantity = quantity, Price = item.TotalSum == 0 ? item.Sum / quantity : item.TotalSum, Amount = item.Sum, Department = _commands.OfType<PositionCommandModel>().Last().Department,
                TaxGroups = new[] { item.PaymentType == null ? (byte)0 : (byte)item.PaymentType.Id, (byte)0, (byte)0, (byte)0 }, Text = item.Operation ?? string.Empty
            });
        }

        /// <summary>Сторно позиции: убирает последнюю позицию с той же суммой</summary>
        public void dfapjh(CheckPositionStep item)
        {
            var original = _items.OfType<SaleItem>().LastOrDefault(sale => sale.Amount == item.Sum);
            if (original != null)
                _items.Remove(original);
        }

        public void dfapjg(CheckModifierStep modifier)
        {
            var markup = modifier.Type == ModifierTypeEnum.Markup;
            _items.Add(new AdjustmentItem { Type = markup ? ModifierTypeEnum.Markup : ModifierTypeEnum.Discount, Amount = markup ? modifier.Sum : -modifier.Sum, Text = modifier.Name });
        }

        /// <summary>Сторно скидки или надбавки: убирает последнюю с той же суммой</summary>
        public void dfapjh(CheckModifierStep modifier)
        {
            var original = _items.OfType<AdjustmentItem>().LastOrDefault(item => Math.Abs(item.Amount) == modifier.Sum);
            if (original != null)
                _items.Remove(original);
        }

        /// <summary>Закрытие чека: собранные позиции встают в чек ФР</summary>
        public void dfapjg(CheckCloseStep receipt)
        {
            _device.DeviceState.ReplacePositions(_items.ToList());
            AppLog.WriteDebug("Перехватчик: чек {0} закрыт, итог {1}", receipt.OperationType, receipt.Sum);
            _items.Clear();
        }

        public void dfapjg(CheckCancellationStep cancellation)
        {
            _items.Clear();
            AppLog.WriteDebug("Перехватчик: чек {0} аннулирован, номер {1}", cancellation.OperationType, cancellation.Remainder);
        }
    }

    /// <summary>Перехватчик команд модели для касс с этим типом перехватчика</summary>
    internal class ModelCommandInterceptorAttribute : InterceptorAttribute
    {
        public ModelCommandInterceptorAttribute(Enums.InterceptorType interceptorType)
            : base(interceptorType)
        {
        }
    }

    /// <summary>Режим печати строк оплат: поле таблицы 1 ФР</summary>
    internal enum PaymentLinePrintMode : byte
    {
        Off,
        qmctwe
    }

    /// <summary>Команда ФР в виде команды модели</summary>
    internal abstract class CommandModel
    {
    }

    /// <summary>Открытие чека (0x8D)</summary>
    internal class OpenReceiptCommandModel : CommandModel
    {
        public OperationTypeEnum ReceiptOperationType { get; set; }
    }

    /// <summary>Аннулирование чека (0x88)</summary>
    internal class CancelReceiptCommandModel : CommandModel
    {
    }

    /// <summary>Код товара, считанный сканером; в протоколе ФР команды нет</summary>
    internal class ScannedItemCodeCommandModel : CommandModel
    {
        public ProductCodeValue ScannedCode { get; set; }
    }

    /// <summary>Реквизит чека; в протоколе ФР команды нет</summary>
    internal class ReceiptRequisiteCommandModel : CommandModel
    {
        public object RequisiteValue { get; set; }
    }

    /// <summary>Код товара</summary>
    internal class ProductCodeValue
    {
        public string CodeString { get; set; }
    }

    /// <summary>Реквизит: код товара</summary>
    internal class InterceptorProductCodeTag
    {
        public ProductCodeValue TaggedProductCode { get; set; }
    }

    /// <summary>Реквизит: код маркировки байтами</summary>
    internal class InterceptorMarkingCodeTag
    {
        public byte[] MarkingCodeBytes { get; set; }
    }

    /// <summary>Команда с суммой (CommandSum), налогами (CommandTaxes) и текстом</summary>
    internal abstract class AmountCommandModel : CommandModel
    {
        public decimal CommandSum { get; set; }

        public ReceiptLineTax[] CommandTaxes { get; set; }

        public string Name { get; set; }

        /// <summary>Налоги команды</summary>
        public void AssignCommandTaxes(ReceiptLineTax[] taxes)
        {
            CommandTaxes = taxes;
        }
    }

    /// <summary>Позиция: тип операции, налог, количество, цена</summary>
    internal abstract class PositionCommandModel : AmountCommandModel
    {
        public OperationTypeEnum PositionOperationType { get; set; }

        /// <summary>Налог; null — без налога</summary>
        public dyfmem PositionTaxGroup { get; set; }

        /// <summary>Количество</summary>
        public decimal PositionQuantity { get; set; }

        public decimal Price { get; set; }

        /// <summary>Отдел</summary>
        public byte Department { get; set; }
    }

    /// <summary>Округление суммы позиции</summary>
    internal static class PositionSumRounding
    {
        /// <summary>Округление типа type (Half — до 0,50, иначе до копейки)</summary>
        public static PositionSumRounding.Rounding CreateSumRounding(RoundTypeEnum type, bool down)
        {
            return new Rounding(type == RoundTypeEnum.Half ? 0.5m : 0.01m, down);
        }

        internal class Rounding
        {
            private readonly decimal _step;
            private readonly bool _down;

            public Rounding(decimal step, bool down)
            {
                _step = step;
                _down = down;
            }

            public decimal RoundToStep(decimal value)
            {
                var steps = value / _step;
                return (_down ? Math.Floor(steps) : Math.Round(steps, MidpointRounding.AwayFromZero)) * _step;
            }
        }
    }
}

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Model
{
    using DradaRex.PrintModule.Core.Shtrih.Logic;

    /// <summary>Продажа (0x80–0x83): код товара (SaleItemCode)</summary>
    internal class SaleCommandModel : PositionCommandModel
    {
        public string SaleItemCode { get; set; }
    }

    /// <summary>Сторно позиции (0x84)</summary>
    internal class CancelItemCommandModel : PositionCommandModel
    {
    }

    /// <summary>Закрытие чека (0x85): тип скидки на чек, оплаты, скидка на чек, текст</summary>
    internal class CloseReceiptCommandModel : AmountCommandModel
    {
        public ModifierTypeEnum? ReceiptDiscountType { get; set; }

        public FiscalReceiptPayment[] ReceiptPayments { get; set; }

        public decimal ReceiptDiscountSum { get; set; }

        public string ReceiptAssociationCode { get; set; }
    }

    /// <summary>Текст вне чека (первая строка текстового документа)</summary>
    internal class TextBlockCommandModel : CommandModel
    {
        public string StartDocumentText { get; set; }
    }

    /// <summary>Строка чека (0x17, 0x12, 0x2F)</summary>
    internal class ModelLineCommand : CommandModel
    {
        public string PrintedLineText { get; set; }
    }
}

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Jsrw
{
    using DradaRex.PrintModule.Core.Shtrih.Logic;

    /// <summary>Скидка (0x86) или надбавка (0x87)</summary>
    internal class ModifierCommandModel : AmountCommandModel
    {
        public ModifierTypeEnum ypgqet { get; set; }
    }

    /// <summary>Сторно скидки (0x8A) или надбавки (0x8B)</summary>
    internal class CancelModifierCommandModel : AmountCommandModel
    {
        public ModifierTypeEnum ypgqet { get; set; }
    }
}

namespace DradaRex.PrintModule.Core.Shtrih.Entities.Payment
{
    /// <summary>Налоговые группы ФР 1–4</summary>
    internal class FiscalTaxGroupList : List<dyfmem>
    {
        public FiscalTaxGroupList()
        {
            AddRange(Enumerable.Range(1, 4).Select(number => new dyfmem { Id = number }));
        }
    }
}

namespace DradaRex.PrintModule.Core.Shtrih.Exceptions
{
    /// <summary>Перехватчик отверг команду: ФР отвечает кодом ошибки</summary>
    internal class InterceptorRejectionException : Commands.ShtrihCommandException
    {
        public InterceptorRejectionException(ShtrihReplyCode code, string message)
            : base(Enums.ResultCode.FromCode(code.CodeByte), message)
        {
        }
    }
}

namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    partial class ResultCode
    {
        /// <summary>Код ответа ФР по его байту</summary>
        internal static ResultCode FromCode(byte code)
        {
            return new ResultCode(code);
        }
    }
}

/// <summary>Коды ответа перехватчика команд модели</summary>
internal partial class ShtrihReplyCode
{
    /// <summary>Команда не поддерживается</summary>
    public static readonly ShtrihReplyCode CommandUnsupported = new ShtrihReplyCode(0x37);

    /// <summary>Нарушена последовательность команд</summary>
    public static readonly ShtrihReplyCode CommandSequenceViolation = new ShtrihReplyCode(0x33);
}

/// <summary>Связь кассы с облаком: округление позиций шаблона до 0,50 (RoundTemplatePositionsToHalf); ничто в коде его не задаёт</summary>
internal partial class ConnectionState
{
    public bool RoundTemplatePositionsToHalf { get; set; }
}
