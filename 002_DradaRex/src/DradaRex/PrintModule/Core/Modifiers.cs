/*
 * Defines four receipt modifiers: discount and surcharge for sales (income) and for returns
 * (expense). Each one inherits its amount handling and constructor from its income or expense
 * base. Its attribute gives the register command code and the label. Each class names its modifier
 * type and gives the signed amount it adds to the total.
 */
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Скидка Приход
    /// </summary>
    [Modifier(0x86, "Скидка", InterceptorType.None, "1.12")]
    internal class IncomeDiscountModifier : IncomeModifier
    {
        /// <summary>
        /// The driver and sum table pass straight to the base class. This class keeps no state of
        /// its own.
        /// </summary>
        public IncomeDiscountModifier(FiscalDriver drv, SumTable sumTable) : base(drv, sumTable) { }

        /// <summary>
        /// Тип модификатора
        /// </summary>
        public override ModifierTypeEnum Type
        {
            get { return ModifierTypeEnum.Discount; }
        }

        /// <summary>
        /// Сумма
        /// </summary>
        public override decimal Summa
        {
            // A sale discount lowers the total, so an Amount of 50 gives a Summa of -50.
            get { return -Amount; }
        }
    }
    /// <summary>
    /// Наценка Приход
    /// </summary>
    [Modifier(0x87, "Наценка", InterceptorType.None, "1.12")]
    internal class IncomeChargeModifier : IncomeModifier
    {
        public IncomeChargeModifier(FiscalDriver drv, SumTable sumTable) : base(drv, sumTable) { }

        /// <summary>
        /// Тип модификатора
        /// </summary>
        public override ModifierTypeEnum Type
        {
            get { return ModifierTypeEnum.Charge; }
        }

        /// <summary>
        /// Сумма
        /// </summary>
        public override decimal Summa
        {
            // A sale surcharge raises the total, so the Amount is returned unchanged.
            get { return Amount; }
        }
    }
    /// <summary>
    /// Скидка Расход
    /// </summary>
    [Modifier(0x8A, "Сторно скидки", InterceptorType.None, "1.12")]
    internal class ExpenseDiscountModifier : ExpenseModifier
    {
        public ExpenseDiscountModifier(FiscalDriver drv, SumTable sumTable) : base(drv, sumTable) { }

        /// <summary>
        /// Тип модификатора
        /// </summary>
        public override ModifierTypeEnum Type
        {
            get { return ModifierTypeEnum.Discount; }
        }

        /// <summary>
        /// Сумма
        /// </summary>
        public override decimal Summa
        {
            // The sign is the reverse of a sale discount. An Amount of 50 gives +50 here.
            get { return Amount; }
        }
    }
    /// <summary>
    /// Наценка Расход
    /// </summary>
    [Modifier(0x8B, "Сторно наценки", InterceptorType.None, "1.12")]
    internal class ExpenseChargeModifier : ExpenseModifier
    {
        public ExpenseChargeModifier(FiscalDriver drv, SumTable sumTable) : base(drv, sumTable) { }

        /// <summary>
        /// Тип модификатора
        /// </summary>
        public override ModifierTypeEnum Type
        {
            get { return ModifierTypeEnum.Charge; }
        }

        /// <summary>
        /// Сумма
        /// </summary>
        public override decimal Summa
        {
            // The sign is the reverse of a sale surcharge. An Amount of 50 gives -50, so the two
            // return modifiers mirror the two sale modifiers.
            get { return -Amount; }
        }
    }
}
