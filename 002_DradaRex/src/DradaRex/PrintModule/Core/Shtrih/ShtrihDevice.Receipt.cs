using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Cashes.Operations;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Tags;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// ФР для чековых команд (<see cref="IShtrihInProc"/>) и операций ККМ: чтение денежных сумм и остатка параметров,
    /// сведения о ФР, теги открытого чека; закрытие чека (<see cref="RegisterReceipt"/>) переносит его итоги в регистры.
    /// </summary>
    internal partial class ShtrihDevice
    {
        /// <summary>Денежный регистр «накопление наличности в кассе»</summary>
        public const byte CashRegister = 241;

        /// <summary>Первый операционный регистр «число чеков» (продаж, покупок, возвратов продаж, возвратов покупок)</summary>
        public const byte CheckCountRegister = 144;

        private readonly ShtrihByteConstants _byteConstants = new ShtrihByteConstants();
        private ShtrihClientInfo _clientInfo;
        private ReceiptTags _tags;

        public ShtrihByteConstants ByteConstants
        {
            get { return _byteConstants; }
        }

        public bool IsSessionNeedFiscalization
        {
            get
            {
                var opened = DeviceState.CasheboxManager.StatePOS.SessionOpened;
                return opened.HasValue && DateTime.Now - opened.Value > TimeSpan.FromHours(24);
            }
        }

        public ShtrihClientInfo ClientInfo
        {
            get { return _clientInfo ?? (_clientInfo = new ShtrihClientInfo(this)); }
        }

        public int LenReply
        {
            get { return 0; }
        }

        public decimal GetMoney(int count)
        {
            ulong value = 0;
            for (int i = 0; i < count; i++)
                value |= (ulong)GetByte() << (8 * i);
            return value;
        }

        public byte[] GetByteArray()
        {
            return GetBytes();
        }

        /// <summary>Начинает данные ответа с кода ошибки</summary>
        public DeviceEmulator BeginData(byte resultCode)
        {
            Append();
            return Append(resultCode);
        }

        /// <summary>Теги открытого чека</summary>
        public ReceiptTags Tags
        {
            get { return _tags ?? (_tags = new ReceiptTags(this)); }
        }

        /// <summary>Адрес ФР в ответе</summary>
        public byte Address
        {
            get { return 0; }
        }

        /// <summary>Чек печатается в фоне</summary>
        public bool IsAsyncPrintEnabled { get; set; }

        /// <summary>Число из count байтов параметров (младший первым)</summary>
        public ulong ReadNumber(int count)
        {
            return (ulong)GetMoney(count);
        }

        public byte[] ReadBytes(int count)
        {
            return Enumerable.Range(0, count).Select(i => GetByte()).ToArray();
        }

        public byte[] ReadToEnd()
        {
            return GetByteArray();
        }

        /// <summary>Подрежим ФР; null — обычный</summary>
        public void SetMode(SubMode? subMode)
        {
            DeviceMetrics.SubMode = subMode ?? SubMode.HasPaper;
        }

        /// <summary>
        /// Закрывает чек с оплатами: суммы позиций в денежные регистры отделов, наличные в кассе, суммы операций,
        /// число чеков; смена открыта, ФР — в режиме открытой смены.
        /// </summary>
        protected internal virtual void RegisterReceipt(CheckOperationBase check)
        {
            var receipt = DeviceState.Receipt;
            var manager = DeviceState.CasheboxManager;
            var type = (int)receipt.OperationType;
            foreach (var position in receipt.OfType<SaleItem>())
                AddTo(manager.CashRegisters, (byte)(type * 16 + Math.Max(1, Math.Min(16, (int)position.Department)) - 1), position.Amount);
            var cash = check.MoneyItems.Where(m => m.Type.Number == 1).Sum(m => m.Value) - check.MoneySumDelta;
            var cashIn = receipt.OperationType == OperationTypeEnum.Sell || receipt.OperationType == OperationTypeEnum.ReturnBuy;
            AddTo(manager.CashRegisters, CashRegister, cashIn ? cash : -cash);
            var sums = manager.Sums;
            switch (receipt.OperationType)
            {
                case OperationTypeEnum.Sell: sums.Sell += check.Amount; break;
                case OperationTypeEnum.Buy: sums.Buy += check.Amount; break;
                case OperationTypeEnum.ReturnSell: sums.ReturnSell += check.Amount; break;
                default: sums.ReturnBuy += check.Amount; break;
            }
            RegisterReportTotals(manager, receipt, check);
            ushort count;
            manager.OperRegisters.TryGetValue((byte)(CheckCountRegister + type), out count);
            manager.OperRegisters[(byte)(CheckCountRegister + type)] = (ushort)(count + 1);
            // первый документ открывает смену
            if (!manager.StatePOS.SessionOpened.HasValue)
                manager.StatePOS.OpenSession(DateTime.Now);
            DeviceMetrics.Mode = 2;
            DeviceState.CloseReceipt();
        }

        private static void AddTo(Dictionary<byte, decimal> registers, byte number, decimal value)
        {
            decimal current;
            registers.TryGetValue(number, out current);
            registers[number] = current + value;
        }
    }
}
