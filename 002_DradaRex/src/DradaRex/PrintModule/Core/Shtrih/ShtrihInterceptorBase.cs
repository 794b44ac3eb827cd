using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Models;
using DradaRex.PrintModule.Core.Shtrih.Tags;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using ShtrihCommand = DradaRex.PrintModule.Core.Shtrih.Models.ShtrihCommand;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>Перехватчик POS-программы (<see cref="InterceptorAttribute"/>) под именем перехватчиков ФР «Штрих»</summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class ShtrihInterceptorAttribute : InterceptorAttribute
    {
        public ShtrihInterceptorAttribute(InterceptorType interceptorType)
            : base(interceptorType)
        {
        }
    }

    /// <summary>ФР для перехватчиков ФР «Штрих» (<see cref="ShtrihInterceptorBase"/>): их контекст</summary>
    internal interface ShtrihGateController
    {
        ShtrihContext ShtrihContext { get; }
    }

    /// <summary>
    /// Перехватчик ФР «Штрих»: каждая команда ФР приходит к нему в его виде (<see cref="ShtrihContext.CurrentCommand"/>:
    /// открытие, строка текста, итог с оплатами, команда, которой нет), чек он передаёт фискальному сервису ФР
    /// (<see cref="ShtrihContext.FiscalService"/>). Команду выполняет ФР; перехватчик может её отвергнуть (<see cref="ThrowError(ResultCode)"/>).
    /// </summary>
    internal abstract class ShtrihInterceptorBase : Interceptors.Interceptor
    {
        private readonly ShtrihGateController _controller;

        protected ShtrihInterceptorBase(ShtrihGateController controller)
        {
            _controller = controller;
        }

        public override void Intercept(ShtrihCommand command)
        {
            ShtrihContext.Instance = _controller.ShtrihContext;
            InterceptCommand(ShtrihContext.Instance.Receive(command));
        }

        /// <summary>Разбирает команду; ФР выполнит её сам</summary>
        public abstract void InterceptCommand(ShtrihReceiptCommand commandData);

        protected void ThrowError(ResultCode code)
        {
            throw new ShtrihLogicException(code, "команда не поддерживается перехватчиком");
        }

        protected void ThrowError(ResultCode code, string message)
        {
            throw new ShtrihLogicException(code, message);
        }
    }

    /// <summary>
    /// Контекст перехватчика ФР «Штрих» на потоке ФР, команду которого он разбирает: команда в его виде, оператор,
    /// фискальный сервис, отделы и налоги ФР, шрифты принтера кассы.
    /// </summary>
    internal class ShtrihContext
    {
        [ThreadStatic]
        private static ShtrihContext _instance;

        private readonly ShtrihDevice _device;
        private readonly Func<PrinterFacade> _printer;

        public ShtrihContext(ShtrihDevice device, Func<PrinterFacade> printer)
        {
            _device = device;
            _printer = printer;
            FiscalService = new ShtrihFiscalService(device);
        }

        public static ShtrihContext Instance
        {
            get { return _instance; }
            set { _instance = value; }
        }

        public ShtrihReceiptCommand CurrentCommand { get; private set; }

        /// <summary>Оператор последней команды</summary>
        public byte? CurrentOperator { get; private set; }

        public ShtrihFiscalService FiscalService { get; private set; }

        /// <summary>Отделы (<see cref="SectionsDictionary"/>) или налоги (<see cref="TaxesDictionary"/>) ФР</summary>
        public T GetDictionary<T>()
        {
            if (typeof(T) == typeof(TaxesDictionary))
                return (T)(object)new TaxesDictionary(_device.Tags.GetTags<TaxTypes>());
            return (T)Activator.CreateInstance(typeof(T));
        }

        /// <summary>Шрифт принтера кассы; без принтера строки не переносятся</summary>
        public FontInfo GetFontInfo(PrinterFont font)
        {
            var printer = _printer();
            return new FontInfo { CharsPerLine = printer == null ? int.MaxValue : printer.GetFontMetrics(font).CharsPerLine };
        }

        /// <summary>Шрифт принтера по номеру шрифта ФР</summary>
        public PrinterFont ToPrinterFont(byte font)
        {
            return _device.Printer.GetFont(font);
        }

        /// <summary>Команда ФР в виде перехватчика</summary>
        public ShtrihReceiptCommand Receive(ShtrihCommand command)
        {
            var request = command.Command.Request;
            CurrentOperator = _device.FindOperator(request);
            CurrentCommand = ToCommand(command);
            return CurrentCommand;
        }

        private ShtrihReceiptCommand ToCommand(ShtrihCommand command)
        {
            var line = command as PrintLineCommand;
            if (line != null)
            {
                switch (command.Command.Request.CommandCode)
                {
                    case 0x12:
                        return new ShtrihPrintWideTextCommand { CommandText = line.Text };
                    case 0x2F:
                        return new ShtrihPrintBlockTextCommand { CommandText = line.Text, BlockFont = command.Command.Request.Data[5] };
                }
                return new ShtrihPrintSingleTextLineCommand { CommandText = line.Text };
            }
            var open = command as OpenReceiptCommand;
            if (open != null)
                return new ShtrihOpenReceiptCommand { OperationType = open.OperationType };
            var close = command as CloseReceiptCommand;
            if (close != null)
            {
                var data = command.Command.Request.Data;
                var payments = Enumerable.Range(0, 4).Select(i => Enumerable.Range(0, 5).Where(b => 4 + 5 * i + b < data.Length)
                    .Sum(b => (decimal)((ulong)data[4 + 5 * i + b] << (8 * b))) / _device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier).ToList();
                var total = _device.DeviceState.TotalSum;
                return new ShtrihPrintTotalCommand { Amount = total, CashSum = payments[0], Payments = payments, ChangeSum = Math.Max(0, payments.Sum() - total) };
            }
            if (command is UnsupportedCommand)
                return new ShtrihUnsupportedCommand();
            return new ShtrihReceiptCommand();
        }
    }

    /// <summary>Ширина строки шрифта в символах</summary>
    internal class FontInfo
    {
        public int CharsPerLine { get; set; }
    }

    /// <summary>
    /// Фискальный сервис ФР для перехватчика ФР «Штрих»: позиции и скидки, собранные из строк, при итоге встают в открытый чек ФР
    /// вместо позиций его команд (<see cref="DeviceState.ReplacePositions"/>); открывают и закрывают чек команды ФР.
    /// </summary>
    internal class ShtrihFiscalService
    {
        private readonly ShtrihDevice _device;
        private readonly List<TransactionItem> _items = new List<TransactionItem>();

        public ShtrihFiscalService(ShtrihDevice device)
        {
            _device = device;
        }

        public void OpenReceipt()
        {
            _items.Clear();
        }

        public void AddPosition(ShtrihReceiptPosition position)
        {
            _items.Add(new SaleItem
            {
                OperationType = position.HeadOperationType, Quantity = position.Count, Price = position.Price, Amount = position.Amount, Department = position.Section,
                TaxGroups = position.Taxes.Select(tax => tax.Tax.Number).Concat(new byte[4]).Take(4).ToArray(), Text = position.Name.Trim()
            });
        }

        public void AddModifier(ShtrihReceiptModifierDiscount modifier)
        {
            _items.Add(new AdjustmentItem
            {
                Type = modifier.ModifierType, Amount = modifier.ModifierType == ModifierTypeEnum.Discount ? -modifier.Amount : modifier.Amount,
                Target = _items.OfType<SaleItem>().LastOrDefault(), Text = modifier.Name
            });
        }

        public void AddTotal(ShtrihReceiptTotal total)
        {
            _device.DeviceState.ReplacePositions(_items.ToList());
            _items.Clear();
        }

        public void CloseReceipt(ShtrihReceiptClose close)
        {
            AppLog.WriteDebug("Перехватчик: чек {0} закрыт, оператор {1}", close.HeadOperationType, close.Operator);
        }

        public void PrintRaw(byte[] data)
        {
            AppLog.WriteDebug("Перехватчик: служебная команда {0}", BitConverter.ToString(data));
        }
    }

    #region Команды ФР в виде перехватчика

    /// <summary>Команда ФР в виде перехватчика ФР «Штрих»; команда, которую он не разбирает, — этот класс</summary>
    internal class ShtrihReceiptCommand
    {
    }

    /// <summary>Служебная команда с данными для печати</summary>
    internal class InstructionCommand : ShtrihReceiptCommand
    {
        public byte[] Data { get; set; }
    }

    /// <summary>Открытие чека (0x8D)</summary>
    internal class ShtrihOpenReceiptCommand : ShtrihReceiptCommand
    {
        public OperationTypeEnum OperationType { get; set; }
    }

    /// <summary>Строка текста</summary>
    internal class ShtrihPrintTextCommand : ShtrihReceiptCommand
    {
        public string CommandText { get; set; }
    }

    /// <summary>Строка обычным шрифтом (0x17)</summary>
    internal class ShtrihPrintSingleTextLineCommand : ShtrihPrintTextCommand
    {
    }

    /// <summary>Жирная строка (0x12)</summary>
    internal class ShtrihPrintWideTextCommand : ShtrihPrintTextCommand
    {
    }

    /// <summary>Строка шрифтом ФР (0x2F)</summary>
    internal class ShtrihPrintBlockTextCommand : ShtrihPrintTextCommand
    {
        public byte BlockFont { get; set; }
    }

    /// <summary>Итог чека с оплатами (0x85): итог чека ФР, наличные, оплаты 1–4, сдача</summary>
    internal class ShtrihPrintTotalCommand : ShtrihReceiptCommand
    {
        public decimal Amount { get; set; }

        public decimal CashSum { get; set; }

        public List<decimal> Payments { get; set; }

        public decimal ChangeSum { get; set; }
    }

    /// <summary>Закрытие чека по типу: в протоколе ФР его несёт 0x85 вместе с итогом, так что ФР такой команды не показывает</summary>
    internal class ShtrihCloseReceiptTypeCommand : ShtrihReceiptCommand
    {
    }

    /// <summary>Команда, которой нет в ФР</summary>
    internal class ShtrihUnsupportedCommand : ShtrihReceiptCommand
    {
    }

    #endregion

    #region Чек перехватчика

    internal abstract class ShtrihReceiptItem
    {
        public OperationTypeEnum HeadOperationType { get; set; }

        public string Name { get; set; }

        public decimal Amount { get; set; }

        public ShtrihReceiptTax[] Taxes { get; set; }
    }

    internal class ShtrihReceiptPosition : ShtrihReceiptItem
    {
        public byte Section { get; set; }

        public decimal Price { get; set; }

        public decimal Count { get; set; }
    }

    internal class ShtrihReceiptModifierDiscount : ShtrihReceiptItem
    {
        public ModifierTypeEnum ModifierType { get; set; }
    }

    internal class ShtrihReceiptTax
    {
        public Shtrih7ObsoleteMasterPos.Tax Tax { get; set; }

        public decimal Sum { get; set; }

        public decimal RealSum { get; set; }

        public decimal Turnover { get; set; }
    }

    internal class ShtrihReceiptClose
    {
        public OperationTypeEnum HeadOperationType { get; set; }

        public byte? Operator { get; set; }
    }

    internal class ShtrihReceiptTotal
    {
        public OperationTypeEnum HeadOperationType { get; set; }

        public decimal Amount { get; set; }

        public decimal CashSum { get; set; }

        public decimal[] Payments { get; set; }

        public decimal ChangeSum { get; set; }

        public ShtrihReceiptTax[] Taxes { get; set; }
    }

    /// <summary>Отделы ФР</summary>
    internal class SectionsDictionary : Models.Tokens.Values.SectionDictionary
    {
    }

    /// <summary>Налоги ФР: группы 1–4 со ставками</summary>
    internal class TaxesDictionary : List<Shtrih7ObsoleteMasterPos.Tax>
    {
        public TaxesDictionary(IEnumerable<TaxTypes> taxes)
            : base(taxes.Select(tax => new Shtrih7ObsoleteMasterPos.Tax { Number = tax.Number, Percent = tax.Rate }))
        {
        }
    }

    #endregion

    /// <summary>Коды ответа перехватчика ФР «Штрих»</summary>
    internal static class ShtrihResultCodes
    {
        /// <summary>Команда не поддерживается (0x37)</summary>
        public static readonly ResultCode UnsupportedCommand = ResultCode.CommandNotSupported;

        /// <summary>Строка не разобрана (0x33)</summary>
        public static readonly ResultCode FormatException = ResultCode.InvalidParameterValue;

        /// <summary>Суммы чека не сходятся (0x33)</summary>
        public static readonly ResultCode SumMismatch = ResultCode.InvalidParameterValue;
    }

    /// <summary>Ошибка разбора чека перехватчиком: ФР отвечает кодом ошибки</summary>
    internal class ShtrihLogicException : ShtrihCommandException
    {
        public ShtrihLogicException(ResultCode resultCode, string message)
            : base(resultCode, message)
        {
        }
    }
}
