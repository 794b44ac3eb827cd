using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Cashes.Operations;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Tags
{
    /// <summary>
    /// Теги открытого чека ФР: тип операции и итог чека, виды оплат и налоговые ставки ФР, настройки чека;
    /// документ чека (<see cref="Print{T}"/>) регистрирует его.
    /// </summary>
    internal class ReceiptTags
    {
        private readonly ShtrihDevice _device;
        private readonly Dictionary<TagDictionary, int> _values = new Dictionary<TagDictionary, int>();
        private readonly List<object> _tags = new List<object>();

        public ReceiptTags(ShtrihDevice device)
        {
            _device = device;
            Settings = new ReceiptSettings(device.DeviceState.CasheboxManager.StatePOS);
            for (byte number = 1; number <= 4; number++)
                _tags.Add(new PaymentTypes { Number = number });
            // таблица 6 ФР: налоговые ставки групп 1–4
            _tags.Add(new TaxTypes { Number = 1, Rate = 12 });
            _tags.Add(new TaxTypes { Number = 2, Rate = 0 });
            _tags.Add(new TaxTypes { Number = 3, Rate = 0 });
            _tags.Add(new TaxTypes { Number = 4, Rate = 0 });
            Settings.Parameters.TaxRates = GetTags<TaxTypes>().Select(tax => (uint)tax.Rate * 100u).ToList();
        }

        public ReceiptSettings Settings { get; private set; }

        /// <summary>Значение настройки чека</summary>
        public int this[TagDictionary key]
        {
            get
            {
                int value;
                _values.TryGetValue(key, out value);
                return value;
            }
            set { _values[key] = value; }
        }

        /// <summary>Операция открытого чека</summary>
        public OperationCode Operation
        {
            get
            {
                var receipt = _device.DeviceState.Receipt;
                if (receipt == null)
                    return OperationCode.None;
                switch (receipt.OperationType)
                {
                    case OperationTypeEnum.Sell:
                        return OperationCode.Sell;
                    case OperationTypeEnum.ReturnSell:
                        return OperationCode.SellReturn;
                    case OperationTypeEnum.Buy:
                        return OperationCode.Buy;
                    case OperationTypeEnum.ReturnBuy:
                        return OperationCode.BuyReturn;
                    default:
                        return OperationCode.None;
                }
            }
        }

        /// <summary>Итог открытого чека</summary>
        public decimal OperationAmount
        {
            get { return _device.DeviceState.TotalSum; }
        }

        /// <summary>Теги указанного вида</summary>
        public IEnumerable<T> GetTags<T>()
        {
            return _tags.OfType<T>();
        }

        /// <summary>Теги чека пишутся сразу, отложенных нет</summary>
        public void Flush()
        {
        }

        /// <summary>Сбрасывает итог коррекции</summary>
        public void ResetSummary(int value)
        {
            this[TagDictionary.Summary] = value;
        }

        /// <summary>Шаблон чека: у эмулятора чек не печатается по шаблону</summary>
        public void Print(string template)
        {
            AppLog.WriteDebug("Чек по шаблону {0}", template);
        }

        /// <summary>Документ чека: ФР регистрирует чек и закрывает его</summary>
        public void Print<T>(T document) where T : CheckOperationBase
        {
            _device.RegisterReceipt(document);
        }
    }

    /// <summary>Настройки чека ФР</summary>
    internal class ReceiptSettings
    {
        public ReceiptSettings(StatePOS statePos)
        {
            Parameters = new ReceiptParameters(statePos);
            CheckTemplate = string.Empty;
        }

        public ReceiptParameters Parameters { get; private set; }

        /// <summary>Авансовый чек закрывается как обычный</summary>
        public bool AdvanceAsCheck { get; set; }

        public string CheckTemplate { get; set; }
    }

    /// <summary>Параметры ФР для чека</summary>
    internal class ReceiptParameters
    {
        private readonly StatePOS _statePos;

        public ReceiptParameters(StatePOS statePos)
        {
            _statePos = statePos;
        }

        /// <summary>Во сколько раз сумма в протоколе больше суммы в рублях</summary>
        public decimal Multiplier
        {
            get { return _statePos.RegisterMultiplier; }
        }

        /// <summary>Налоговые ставки ФР в сотых долях процента</summary>
        public ICollection<uint> TaxRates { get; set; }
    }

    /// <summary>Вид оплаты ФР (1 — наличные)</summary>
    internal class PaymentTypes
    {
        public byte Number { get; set; }
    }

    /// <summary>Налоговая группа ФР</summary>
    internal class TaxTypes
    {
        public byte Number { get; set; }

        /// <summary>Ставка, %</summary>
        public decimal Rate { get; set; }

        public override string ToString()
        {
            return Rate.ToString("0.##");
        }
    }

    /// <summary>Настройки чека ФР</summary>
    internal enum TagDictionary
    {
        /// <summary>Печатать штрихкод чека</summary>
        PrintCheckBarcode,

        /// <summary>Передавать налоги на итог</summary>
        SendTax,

        /// <summary>Чек коррекции</summary>
        CheckUseCorrection,

        /// <summary>Итог коррекции</summary>
        Summary
    }
}
