/*
 * Accumulates shift-report registers when RegisterReceipt closes a receipt: it counts sales per
 * department, adds discount and surcharge sums with their counts, and adds payments per type. Sums
 * go to the manager's cash registers through AddTo and counts to its operation registers through
 * Count. ReportSettings picks each register number from the operation type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Cashes.Operations;
using DradaRex.PrintModule.Core.Contracts;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal partial class ShtrihDevice
    {
        /// <summary>
        /// Регистры отчёта о смене (<see cref="ReportSettings"/>), которые копит закрытый чек: число продаж в отделах,
        /// скидки и надбавки с их числом, оплаты по видам.
        /// </summary>
        private static void RegisterReportTotals(CasheboxManager manager, Transaction receipt, CheckOperationBase check)
        {
            var operation = receipt.OperationType;
            // Department is clamped to 1–16, so department 0 counts under 1 and department 20
            // under 16.
            foreach (var position in receipt.OfType<SaleItem>())
                Count(manager, ReportSettings.SectionRegister(operation, (byte)Math.Max(1, Math.Min(16, (int)position.Department))));
            // Zero adjustments are skipped; discounts, which are stored negative, are added as
            // absolute values.
            foreach (var modifier in receipt.OfType<AdjustmentItem>().Where(x => x.Amount != 0))
            {
                AddTo(manager.CashRegisters, ReportSettings.ModifierRegister(modifier.Type, operation), Math.Abs(modifier.Amount));
                Count(manager, ReportSettings.ModifierCountRegister(modifier.Type, operation));
            }
            // Only positive payments of types 1–4 are recorded.
            foreach (var payment in check.MoneyItems.Where(x => x.Value > 0 && x.Type.Number >= 1 && x.Type.Number <= 4))
                AddTo(manager.CashRegisters, ReportSettings.PaymentTypeRegister((byte)payment.Type.Number, operation), payment.Value);
        }

        private static void Count(CasheboxManager manager, byte register)
        {
            ushort count;
            // A register not yet present reads as 0, so its first count becomes 1.
            manager.OperRegisters.TryGetValue(register, out count);
            manager.OperRegisters[register] = (ushort)(count + 1);
        }
    }
}
