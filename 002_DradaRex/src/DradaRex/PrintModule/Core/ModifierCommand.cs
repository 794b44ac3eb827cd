using System;
using DradaRex.Constants.Enums;
using DradaRex.Interceptors;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Атрибут команды скидки/наценки чека: по нему фабрика команд находит её по коду.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class ModifierAttribute : CommandAttribute
    {
        public ModifierAttribute(ushort code, string name, InterceptorType interceptorType, string version)
            : base(code, name, interceptorType, version)
        {
        }
    }

    /// <summary>
    /// ФР, на котором выполняются скидки и наценки чека (звено цепочки устройства между
    /// <see cref="ReceiptAndFiscalDeviceContext"/> и ShtrihDevice).
    /// </summary>
    internal abstract class FiscalDriver : ReceiptAndFiscalDeviceContext
    {
    }

    /// <summary>
    /// Кадр запроса скидки/наценки (звено цепочки запроса между <see cref="Context"/> и ShtrihCommandStruct).
    /// </summary>
    internal class SumTable : Context
    {
        protected SumTable(ushort command, byte[] data)
            : base(command, data)
        {
        }
    }

    /// <summary>
    /// Скидка или наценка чека (0x86, 0x87, 0x8A, 0x8B): сумма, налоги и текст (<see cref="ItemBaseCommand"/>);
    /// в итог чека идёт сумма со знаком (<see cref="Summa"/>).
    /// </summary>
    internal abstract class ModifierCommand : ItemBaseCommand
    {
        protected ModifierCommand(FiscalDriver drv, SumTable sumTable)
            : base((IShtrihInProc)drv, sumTable)
        {
        }

        /// <summary>Тип модификатора</summary>
        public abstract ModifierTypeEnum Type { get; }

        /// <summary>Сумма, на которую модификатор меняет итог чека</summary>
        public abstract decimal Summa { get; }

        public override ModifierTypeEnum ModifierType
        {
            get { return Type; }
        }
    }

    /// <summary>
    /// Скидка или наценка чека.
    /// </summary>
    internal abstract class IncomeModifier : ModifierCommand
    {
        protected IncomeModifier(FiscalDriver drv, SumTable sumTable)
            : base(drv, sumTable)
        {
        }
    }

    /// <summary>
    /// Сторно скидки или наценки чека.
    /// </summary>
    internal abstract class ExpenseModifier : ModifierCommand
    {
        protected ExpenseModifier(FiscalDriver drv, SumTable sumTable)
            : base(drv, sumTable)
        {
        }
    }
}
