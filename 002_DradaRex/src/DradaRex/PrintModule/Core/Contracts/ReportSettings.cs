/*
 * Builds the fixed table of shift-report fields and the emulated fiscal-register registers behind
 * them, and finds entries by field kind, section, modifier, operation, money placement or command.
 * The constructor fills the list in a fixed order. First come section amount/count pairs for 16
 * departments times four operations. Then, for each operation, it adds discount and markup pairs,
 * four payment amounts and a receipt count. Last come the X-report counter and the deposit and
 * withdrawal entries. The static helpers add (int)operation as an offset, and with operation
 * values 0–3 they give the register ranges listed in the class summary.
 */
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih;

namespace DradaRex.PrintModule.Core.Contracts
{
    /// <summary>Поле отчёта о смене: вид поля и регистр ФР, в котором оно копится (денежный — для суммы, операционный — для числа)</summary>
    internal struct ReportFieldKey
    {
        public ReportFieldKey(ReportFiledEnum field, byte register)
        {
            Field = field;
            Register = register;
        }

        public ReportFiledEnum Field { get; }

        public byte Register { get; }

        /// <summary>
        /// This implicit conversion lets comparisons such as FieldKey == field match on the field
        /// kind alone and ignore the register.
        /// </summary>
        public static implicit operator ReportFiledEnum(ReportFieldKey key)
        {
            return key.Field;
        }
    }

    /// <summary>Настройка отчёта: поле и тип операции, к которым оно относится</summary>
    internal class ReportSetting
    {
        public ReportFieldKey FieldKey { get; set; }

        public OperationTypeEnum OperationType { get; set; }

        /// <summary>Команда ФР, чей счётчик — это поле</summary>
        public CommandCodeEnum? CommandCode { get; set; }
    }

    /// <summary>Отдел</summary>
    internal class SectionReport : ReportSetting
    {
        /// <summary>
        /// Find compares sections with ==, and ReportSection does not override equality, so callers
        /// must pass the same instance stored here.
        /// </summary>
        public ReportSection Section { get; set; }
    }

    /// <summary>Скидки или надбавки</summary>
    internal class ModifierReport : ReportSetting
    {
        public ModifierTypeEnum ModifierType { get; set; }
    }

    /// <summary>Налог налоговой группы</summary>
    internal class TaxReport : ReportSetting
    {
        /// <summary>
        /// The constructor adds no TaxReport, so on a freshly built list FindPair's Single throws
        /// InvalidOperationException.
        /// </summary>
        public ReportTaxGroup TaxGroup { get; set; }
    }

    /// <summary>Оплаты вида ФР TypeId (1 — наличные, 2–4 — по настройке кассы)</summary>
    internal class PaymentReport : ReportSetting
    {
        /// <summary>
        /// The constructor creates types 1 through 4 only.
        /// </summary>
        public byte TypeId { get; set; }
    }

    /// <summary>Внесения или выплаты</summary>
    internal class MoneyPlacementReport : ReportSetting
    {
        public MoneyPlacementTypeEnum MoneyPlacementType { get; set; }
    }

    /// <summary>Отдел ФР</summary>
    internal class ReportSection
    {
        public byte Number { get; set; }

        public string Name { get; set; }
    }

    /// <summary>Налоговая группа ФР</summary>
    internal class ReportTaxGroup
    {
        public decimal Percent { get; set; }
    }

    /// <summary>
    /// Настройки отчёта о смене: какое поле отчёта в каком регистре эмулируемого ФР. Суммы — в денежных регистрах:
    /// 0–63 отделы 1–16 по типам операций, 185–188 скидки и 189–192 надбавки по типам операций, 193–208 оплаты видов 1–4
    /// по типам операций, 242 и 243 внесения и выплаты за смену. Числа — в операционных: 0–63 продажи в отделах,
    /// 64–67 скидки и 68–71 надбавки, 144–147 чеки по типам операций, 152 X-отчёты, 153 и 154 внесения и выплаты.
    /// Налогов ФР не копит: настроек налогов нет.
    /// </summary>
    internal class ReportSettings : List<ReportSetting>
    {
        /// <summary>
        /// These are base register numbers, and the operation value is added to each. For example,
        /// the discount amount for operation 2 is register 187.
        /// </summary>
        public const byte DiscountRegister = 185;
        public const byte MarkupRegister = 189;
        public const byte PaymentRegister = 193;
        public const byte DiscountCountRegister = 64;
        public const byte MarkupCountRegister = 68;
        public const byte DepositCountRegister = 153;
        public const byte WithdrawalCountRegister = 154;

        /// <summary>
        /// The order of this array fixes the order of entries in the list for each department and
        /// modifier.
        /// </summary>
        private static readonly OperationTypeEnum[] Operations = { OperationTypeEnum.Sell, OperationTypeEnum.Buy, OperationTypeEnum.ReturnSell, OperationTypeEnum.ReturnBuy };

        public ReportSettings()
        {
            // The same section object is shared by the eight entries of its four operations, which
            // keeps the reference comparison in Find working.
            for (byte department = 1; department <= 16; department++)
            {
                var section = new ReportSection { Number = department, Name = department.ToString() };
                foreach (var operation in Operations)
                {
                    // The amount and count entries use the same register number; the field kind
                    // tells whether it is read from the money or the operation registers.
                    Add(new SectionReport { FieldKey = Amount(SectionRegister(operation, department)), Section = section, OperationType = operation });
                    Add(new SectionReport { FieldKey = Count(SectionRegister(operation, department)), Section = section, OperationType = operation });
                }
            }
            foreach (var operation in Operations)
            {
                foreach (var modifier in new[] { ModifierTypeEnum.Discount, ModifierTypeEnum.Markup })
                {
                    Add(new ModifierReport { FieldKey = Amount(ModifierRegister(modifier, operation)), ModifierType = modifier, OperationType = operation });
                    Add(new ModifierReport { FieldKey = Count(ModifierCountRegister(modifier, operation)), ModifierType = modifier, OperationType = operation });
                }
                for (byte type = 1; type <= 4; type++)
                    Add(new PaymentReport { FieldKey = Amount(PaymentTypeRegister(type, operation)), TypeId = type, OperationType = operation });
                // These plain entries, with no CommandCode, are the ones Find(operation) selects
                // as the receipt count for each operation.
                Add(new ReportSetting { FieldKey = Count((byte)(ShtrihDevice.CheckCountRegister + (int)operation)), OperationType = operation });
            }
            // The X-report counter is keyed by the ShiftStatus command and is looked up through
            // Find(command, field).
            Add(new ReportSetting { FieldKey = new ReportFieldKey(ReportFiledEnum.Counter, CloudOperationRegisters.OperationRegisterNumbers.XReportCount), CommandCode = CommandCodeEnum.ShiftStatus });
            foreach (var type in new[] { MoneyPlacementTypeEnum.Deposit, MoneyPlacementTypeEnum.Withdrawal })
            {
                var deposit = type == MoneyPlacementTypeEnum.Deposit;
                // The amount comes from the CasheboxManager shift registers. The Count and Counter
                // entries below both use 153 or 154 and differ only in field kind.
                Add(new MoneyPlacementReport { FieldKey = Amount(deposit ? CasheboxManager.ShiftDepositsRegister : CasheboxManager.ShiftWithdrawalsRegister), MoneyPlacementType = type });
                Add(new MoneyPlacementReport { FieldKey = Count(deposit ? DepositCountRegister : WithdrawalCountRegister), MoneyPlacementType = type });
                Add(new MoneyPlacementReport { FieldKey = new ReportFieldKey(ReportFiledEnum.Counter, deposit ? DepositCountRegister : WithdrawalCountRegister), MoneyPlacementType = type });
            }
        }

        /// <summary>Денежный (сумма) и операционный (число) регистр отдела по типу операции</summary>
        public static byte SectionRegister(OperationTypeEnum operation, byte department)
        {
            // For example, operation 1 and department 3 give 1*16+3-1 = 18. Departments 1–16 over
            // operations 0–3 cover 0–63.
            return (byte)((int)operation * 16 + department - 1);
        }

        public static byte ModifierRegister(ModifierTypeEnum modifier, OperationTypeEnum operation)
        {
            // For example, Markup with operation 1 gives 189+1 = 190.
            return (byte)((modifier == ModifierTypeEnum.Discount ? DiscountRegister : MarkupRegister) + (int)operation);
        }

        public static byte ModifierCountRegister(ModifierTypeEnum modifier, OperationTypeEnum operation)
        {
            // This gives 64–67 for discounts and 68–71 for markups over operations 0–3.
            return (byte)((modifier == ModifierTypeEnum.Discount ? DiscountCountRegister : MarkupCountRegister) + (int)operation);
        }

        public static byte PaymentTypeRegister(byte type, OperationTypeEnum operation)
        {
            // For example, type 3 and operation 1 give 193+(3-1)*4+1 = 202, and types 1–4 span
            // 193–208.
            return (byte)(PaymentRegister + (type - 1) * 4 + (int)operation);
        }

        /// <summary>Число, парное полю field (у суммы — число операций), у отдела и типа операции</summary>
        public ReportSetting Find(ReportFiledEnum field, ReportSection section, OperationTypeEnum operation)
        {
            // Pair turns Amount into Count, so asking for Amount returns the count entry of that
            // section and operation. Single throws when nothing matches, for example for Counter.
            return this.OfType<SectionReport>().Single(x => x.Section == section && x.OperationType == operation && x.FieldKey == Pair(field));
        }

        public ReportSetting Find(ReportFiledEnum field, ModifierTypeEnum modifier, OperationTypeEnum operation)
        {
            return this.OfType<ModifierReport>().Single(x => x.ModifierType == modifier && x.OperationType == operation && x.FieldKey == Pair(field));
        }

        public ReportSetting Find(ReportFiledEnum field, MoneyPlacementTypeEnum type)
        {
            // Passing Amount or Count returns the count entry, and passing Counter returns the
            // counter entry. Both carry the same register.
            return this.OfType<MoneyPlacementReport>().Single(x => x.MoneyPlacementType == type && x.FieldKey == Pair(field));
        }

        /// <summary>Число чеков типа операции</summary>
        public ReportSetting Find(OperationTypeEnum operation)
        {
            // The exact-type test excludes the subclasses. The null CommandCode test excludes the
            // X-report entry, whose OperationType is left at the enum's default value.
            return this.Single(x => x.GetType() == typeof(ReportSetting) && x.CommandCode == null && x.OperationType == operation);
        }

        public ReportSetting Find(CommandCodeEnum command, ReportFiledEnum field)
        {
            // Only the field kind is compared, through the implicit conversion of ReportFieldKey.
            return this.Single(x => x.CommandCode == command && x.FieldKey == field);
        }

        /// <summary>Оборот, парный сумме налога группы</summary>
        public ReportSetting FindPair(ReportFiledEnum field, ReportTaxGroup group, OperationTypeEnum operation)
        {
            // Amount is paired with Turnover, and any other kind is paired with Amount.
            var pair = field == ReportFiledEnum.Amount ? ReportFiledEnum.Turnover : ReportFiledEnum.Amount;
            return this.OfType<TaxReport>().Single(x => x.TaxGroup == group && x.OperationType == operation && x.FieldKey == pair);
        }

        private static ReportFiledEnum Pair(ReportFiledEnum field)
        {
            // Only Amount is mapped, to Count; every other kind is returned unchanged.
            return field == ReportFiledEnum.Amount ? ReportFiledEnum.Count : field;
        }

        private static ReportFieldKey Amount(byte register)
        {
            return new ReportFieldKey(ReportFiledEnum.Amount, register);
        }

        private static ReportFieldKey Count(byte register)
        {
            return new ReportFieldKey(ReportFiledEnum.Count, register);
        }
    }
}
