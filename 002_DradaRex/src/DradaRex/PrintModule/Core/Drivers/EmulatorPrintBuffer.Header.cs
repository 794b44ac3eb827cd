using System;
using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.DAL.Entities.Registers;

namespace DradaRex.PrintModule.Core.Drivers
{
    /// <summary>
    /// Буфер печати эмулятора для заголовка документа (<see cref="Shtrih.Commands.Emulator.EmulatorPrintHeaderLineCommand"/>):
    /// операционные регистры ФР (<see cref="Ops"/>) и печать заголовка на принтере кассы.
    /// </summary>
    internal partial class EmulatorPrintBuffer
    {
        /// <summary>Операционные регистры ФР: номер документа</summary>
        public EmulatorOperationRegisters Ops
        {
            get { return new EmulatorOperationRegisters(Metrics); }
        }

        /// <summary>Печатает заголовок документа: наименование, под ним номер документа</summary>
        private void PrintHeader(string header, short number)
        {
            var facade = printer();
            if (facade == null)
                return;
            facade.PrintLine(header);
            facade.PrintLine("№ " + number.ToString("D4"));
        }
    }

    /// <summary>Операционные регистры ФР для команд эмулятора: номер документа, который считает ФР (сквозной номер в его показателях)</summary>
    internal class EmulatorOperationRegisters
    {
        private readonly Func<DeviceMetrics> metrics;

        public EmulatorOperationRegisters(Func<DeviceMetrics> metrics)
        {
            this.metrics = metrics;
        }

        /// <summary>Регистр номера документа: его значение — номер следующего документа ФР</summary>
        public OperationRegister Document
        {
            get { return new OperationRegister { Value = (ushort)(metrics().DocumentNumber + 1) }; }
        }

        /// <summary>Прибавляет value к регистру номера документа: документов у ФР становится на value больше</summary>
        public void Add(OperationRegister register, ushort value)
        {
            register.Value += value;
            metrics().DocumentNumber += value;
        }
    }
}
