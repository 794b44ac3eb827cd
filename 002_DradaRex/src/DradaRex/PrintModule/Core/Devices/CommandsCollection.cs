using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Devices
{
    abstract class CommandsCollection : IEnumerable<RegistrarCommand>
    {
        protected CommandsCollection()
        {
            Commands = new List<RegistrarCommand>(255);
        }

        protected List<RegistrarCommand> Commands { get; set; }

        #region IEnumerable

        public IEnumerator<RegistrarCommand> GetEnumerator()
        {
            return Commands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Lookup

        public RegistrarCommand GetCategoryCommand(DeviceType device, ICategory category, OperationTypeEnum operation)
        {
            return Commands.OfType<CategoryCommand>().Single(command => command.Category == category && command.Device == device && command.OperationType == operation);
        }

        public RegistrarCommand GetCategoryCommand(DeviceType device, byte code, OperationTypeEnum operation)
        {
            return Commands.OfType<CategoryCommand>().Single(command => ((DictionaryItem)command.Category).Code == code && command.Device == device && command.OperationType == operation);
        }

        public RegistrarCommand GetModifierCommand(DeviceType device, ModifierTypeEnum modifier, OperationTypeEnum operation)
        {
            return Commands.OfType<ModifierCommand>().Single(command => command.Modifier == modifier && command.Device == device && command.OperationType == operation);
        }

        public RegistrarCommand GetPaymentCommand(DeviceType device, IPaymentType paymentType, OperationTypeEnum operation)
        {
            return Commands.OfType<PaymentCommand>().Single(command => command.PaymentType == paymentType && command.Device == device && command.OperationType == operation);
        }

        public RegistrarCommand GetPaymentCommand(DeviceType device, byte code, OperationTypeEnum operation)
        {
            return Commands.OfType<PaymentCommand>().Single(command => ((DictionaryItem)command.PaymentType).Code == code && command.Device == device && command.OperationType == operation);
        }

        public RegistrarCommand GetTaxCommand(DeviceType device, ITax tax, OperationTypeEnum operation)
        {
            return Commands.OfType<TaxCommand>().Single(command => command.Tax == tax && command.Device == device && command.OperationType == operation);
        }

        public RegistrarCommand GetTaxSumCommand(DeviceType device, ITax tax, OperationTypeEnum operation)
        {
            return Commands.OfType<TaxSumCommand>().Single(command => command.Tax == tax && command.Device == device && command.OperationType == operation);
        }

        public RegistrarCommand GetReceiptStartCommand(OperationTypeEnum operation)
        {
            return Commands.OfType<ReceiptStartCommand>().Single(command => command.OperationType == operation);
        }

        public RegistrarCommand GetReceiptEndCommand(OperationTypeEnum operation)
        {
            return Commands.OfType<ReceiptEndCommand>().Single(command => command.OperationType == operation);
        }

        public RegistrarCommand GetMoneyPlacementCommand(DeviceType device, MoneyPlacementTypeEnum placement)
        {
            return Commands.OfType<MoneyPlacementCommand>().Single(command => command.Device == device && command.Placement == placement);
        }

        public RegistrarCommand GetSubtotalCommand(DeviceType device, OperationTypeEnum operation)
        {
            return Commands.OfType<SubtotalCommand>().Single(command => command.Device == device && command.OperationType == operation);
        }

        public RegistrarCommand GetTotalCommand(DeviceType device, OperationTypeEnum operation)
        {
            return Commands.OfType<TotalCommand>().Single(command => command.Device == device && command.OperationType == operation);
        }

        public RegistrarCommand GetQueryCommand(QueryType query, DeviceType device)
        {
            return Commands.OfType<QueryCommand>().Single(command => command.Device == device && command.Query == query);
        }

        #endregion

        #region Filling

        protected void AddCategoryCommands(DeviceType device, IEnumerable<ICategory> categories)
        {
            foreach (ICategory category in categories)
            {
                foreach (OperationTypeEnum operation in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
                {
                    Commands.Add(new CategoryCommand { Index = (byte)Commands.Count, OperationType = operation, Category = category, Device = device });
                }
            }
        }

        protected void AddModifierCommands(DeviceType device)
        {
            foreach (ModifierTypeEnum modifier in EnumHelper.GetValues<ModifierTypeEnum>())
            {
                foreach (OperationTypeEnum operation in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
                {
                    Commands.Add(new ModifierCommand { Index = (byte)Commands.Count, Device = device, Modifier = modifier, OperationType = operation });
                }
            }
        }

        protected void AddPaymentCommands(DeviceType device, IEnumerable<IPaymentType> paymentTypes)
        {
            foreach (IPaymentType paymentType in paymentTypes)
            {
                foreach (OperationTypeEnum operation in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
                {
                    Commands.Add(new PaymentCommand { Index = (byte)Commands.Count, Device = device, PaymentType = paymentType, OperationType = operation });
                }
            }
        }

        protected void AddTaxCommands(DeviceType device, IEnumerable<ITax> taxes)
        {
            foreach (ITax tax in taxes)
            {
                foreach (OperationTypeEnum operation in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
                {
                    Commands.Add(new TaxCommand { Index = (byte)Commands.Count, Device = device, Tax = tax, OperationType = operation });
                }
            }
        }

        protected void AddTaxSumCommands(DeviceType device, IEnumerable<ITax> taxes)
        {
            foreach (ITax tax in taxes)
            {
                foreach (OperationTypeEnum operation in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
                {
                    Commands.Add(new TaxSumCommand { Index = (byte)Commands.Count, Device = device, Tax = tax, OperationType = operation });
                }
            }
        }

        protected void AddReceiptStartCommands(DeviceType device)
        {
            foreach (OperationTypeEnum operation in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
            {
                Commands.Add(new ReceiptStartCommand { Index = (byte)Commands.Count, Device = device, OperationType = operation });
            }
        }

        protected void AddReceiptEndCommands(DeviceType device)
        {
            foreach (OperationTypeEnum operation in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
            {
                Commands.Add(new ReceiptEndCommand { Index = (byte)Commands.Count, Device = device, OperationType = operation });
            }
        }

        protected void AddQueryCommand(QueryType query, DeviceType device)
        {
            Commands.Add(new QueryCommand { Index = (byte)Commands.Count, Device = device, Query = query });
        }

        protected void AddTotalCommands(DeviceType device)
        {
            foreach (OperationTypeEnum operation in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
            {
                Commands.Add(new TotalCommand { Index = (byte)Commands.Count, Device = device, OperationType = operation });
            }
        }

        protected void AddSubtotalCommands(DeviceType device)
        {
            foreach (OperationTypeEnum operation in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
            {
                Commands.Add(new SubtotalCommand { Index = (byte)Commands.Count, Device = device, OperationType = operation });
            }
        }

        protected void AddMoneyPlacementCommands(DeviceType device)
        {
            foreach (MoneyPlacementTypeEnum placement in EnumHelper.GetValues<MoneyPlacementTypeEnum>())
            {
                Commands.Add(new MoneyPlacementCommand { Index = (byte)Commands.Count, Device = device, Placement = placement });
            }
        }

        #endregion

        #region Pairing

        protected void Link<T>(T first, T second) where T : RegistrarCommand
        {
            first.Pair = second;
            second.Pair = first;
        }

        protected void Link<T>(IEnumerable<T> first, IEnumerable<T> second) where T : RegistrarCommand
        {
            int firstCount = first.Count();
            int secondCount = second.Count();

            if (firstCount != secondCount)
                throw new Exception(Misc.GetText(""));

            using (IEnumerator<T> firstEnumerator = first.GetEnumerator())
            using (IEnumerator<T> secondEnumerator = second.GetEnumerator())
            {
                while (firstEnumerator.MoveNext())
                {
                    secondEnumerator.MoveNext();

                    Link(firstEnumerator.Current, secondEnumerator.Current);
                }
            }
        }

        #endregion
    }
}
