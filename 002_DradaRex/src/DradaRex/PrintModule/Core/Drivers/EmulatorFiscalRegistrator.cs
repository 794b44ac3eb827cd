using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;

namespace DradaRex.PrintModule.Core.Drivers
{
    /// <summary>
    /// Эмулируемый ФР для команд эмулятора: буфер печати со шрифтами (<see cref="Buffer"/>) и сборка ответа
    /// (<see cref="GetBuffer"/>).
    /// </summary>
    internal abstract class EmulatorFiscalRegistrator : FiscalRegister
    {
        /// <summary>Буфер печати ФР: шрифты и их размеры на принтере кассы</summary>
        public EmulatorPrintBuffer Buffer { get; protected set; }

        /// <summary>Разбор кадров ФР</summary>
        public EmulatorFiscalRegistrator Parser
        {
            get { return this; }
        }

        /// <summary>Начинает данные ответа</summary>
        public Payload GetBuffer()
        {
            return new Payload();
        }
    }
}
