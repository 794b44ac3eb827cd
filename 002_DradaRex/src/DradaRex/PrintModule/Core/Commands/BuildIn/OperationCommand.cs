#region Using Directives

using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Bases;
using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.LowFunctions;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Tags;
using DradaRex.Utils.Dictionaries;

#endregion

namespace DradaRex.PrintModule.Core.Commands.BuildIn
{
    /// <summary>
    /// Встроенная команда операции (позиции) в открытом чеке ФР: количество, цена, сумма, налог и отдел читает команда,
    /// <see cref="ProcessRequest"/> передаёт позицию в чек ФР так же, как позиции 0x80–0x83 (без открытого чека — открывает чек её типа).
    /// </summary>
    internal abstract class OperationCommand : Command
    {
        /// <summary>Сумма операции</summary>
        protected decimal price;

        protected OperationCommand(CommandQueue queue, MessageOut data)
            : base(queue, data)
        {
            FlagsNeeded.Add(FrCondition.ShiftOpened);
            Devices = new[] { new OPERDevice() };
        }

        #region Properties

        /// <summary>Тип операции чека</summary>
        public virtual OperationTypeEnum OperationType { get; protected set; }

        /// <summary>Сумма операции со знаком</summary>
        public abstract decimal OperationSumm { get; }

        /// <summary>Количество</summary>
        protected decimal Quantity { get; set; }

        /// <summary>Цена за единицу</summary>
        protected decimal QuantityNorm { get; set; }

        /// <summary>Налог операции: группа ФР и сумма</summary>
        protected OPERDevice[] Devices { get; set; }

        /// <summary>Отдел ФР; null — такого отдела нет</summary>
        protected Department DepartmentPrint { get; set; }

        /// <summary>Первый символ текста позиции</summary>
        protected string FrValue { get; set; }

        #endregion

        #region Methods

        /// <summary>Читает запрос с начала: пароль оператора (проверен при выполнении), за ним параметры</summary>
        protected void ReadPassword()
        {
            Device.BeginRequest(Request);
            Device.GetInt32();
        }

        /// <summary>Число из count байтов параметров (младший первым)</summary>
        protected ulong ExtractIntFromPassword(int count)
        {
            return Device.ReadNumber(count);
        }

        /// <summary>Налог не передан (FF×5): группа из следующего байта параметров</summary>
        protected void PrepareDefaultTax()
        {
            int number = ExtractIntFromPassword();
            Devices[0].Tax = FR.RegInformation.GetTable<Shtrih.Information.TaxTable>().FirstOrDefault(tax => tax.Number == number);
        }

        /// <summary>Сумма налога, включённого в сумму операции, по ставке группы</summary>
        protected void PrepareDefaultTaxSum()
        {
            var device = Devices[0];
            device.price = price;
            device.TaxTrMsg = device.Tax == null ? 0 : Math.Round(Math.Round(price - price / (device.Tax.Rate / 100 + 1), 4, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
            device.TaxSumTr = Math.Sign(OperationSumm) * device.TaxTrMsg;
        }

        /// <summary>Без ошибок проверок передаёт позицию с остатком текста в чек ФР</summary>
        protected override void ProcessRequest()
        {
            base.ProcessRequest();
            var text = (FrValue + DeviceEncoding.Decode(ExtractBytesFromPassword())).TrimEnd('\0', ' ');
            if (Message != null)
                return;
            if (DepartmentPrint == null)
            {
                AddMessage(Messages.InvalidParameter, "такого отдела у ФР нет");
                return;
            }
            var state = FR.DeviceState;
            if (state.Receipt == null)
                state.OpenReceipt(OperationType);
            var tax = Devices[0].Tax;
            state.Receipt.Add(new SaleItem
            {
                OperationType = OperationType, Quantity = Quantity, Price = QuantityNorm, Amount = Math.Abs(OperationSumm),
                Department = DepartmentPrint.Number, TaxGroups = new byte[] { tax == null ? (byte)0 : tax.Number, 0, 0, 0 }, Text = text
            });
            state.MessageType = OpenedState(OperationType);
            FR.DeviceMetrics.RegisterOperation(this);
            Logger.Debug(string.Format("Команда 0x{0:X4}: {1} {2} × {3} = {4}", data.Command, OperationType, Quantity, QuantityNorm, OperationSumm));
        }

        private static MessageType OpenedState(OperationTypeEnum operationType)
        {
            switch (operationType)
            {
                case OperationTypeEnum.Sale:
                    return MessageType.OpenedSale;
                case OperationTypeEnum.Outcome:
                    return MessageType.OpenedOutcome;
                case OperationTypeEnum.Refund:
                    return MessageType.OpenedRefund;
                default:
                    return MessageType.OpenedRececeOrOutcome;
            }
        }

        #endregion
    }

    /// <summary>
    /// Налог операции: группа ФР, сумма налога из команды, сумма операции и налог со знаком операции.
    /// </summary>
    internal class OPERDevice
    {
        /// <summary>Налоговая группа ФР; null — без налога</summary>
        public TaxTypes Tax { get; set; }

        /// <summary>Сумма налога</summary>
        public decimal TaxTrMsg { get; set; }

        /// <summary>Сумма операции</summary>
        public decimal price { get; set; }

        /// <summary>Сумма налога со знаком операции</summary>
        public decimal TaxSumTr { get; set; }
    }

    /// <summary>
    /// Байт параметров как текст в кодировке ФР.
    /// </summary>
    internal static class FrValueConverter
    {
        public static string FromByte(byte value)
        {
            return System.Text.Encoding.GetEncoding(1251).GetString(new[] { value });
        }
    }
}
