using System;
using System.Linq;
using System.Text;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>Команды печатающего модуля киоска (<see cref="PrintModuleDevice"/>), которые шлют его транзакция печати и модуль печати</summary>
    internal partial class PrinterFacade
    {
        /// <summary>Наибольшая длина ответа модуля</summary>
        private const int KioskResponseSize = 1024;

        private static readonly Encoding KioskEncoding = Encoding.GetEncoding(1251);

        /// <summary>
        /// Команда модуля: её код, затем каждое поле после табуляции, одной передачей; ответ — одно чтение:
        /// 'P' (состояние) или 'F' (отказ: код и текст ошибки), затем поля через табуляцию, до первого нулевого байта.
        /// </summary>
        /// <param name="isAnswerExpected">команда передаёт модулю данные (блоки изображения); модуль отвечает на каждую команду</param>
        public CommandResponse ExecuteCommand(byte commandId, bool isAnswerExpected, params string[] data)
        {
            var device = Printer as PrintModuleDevice;
            if (device == null)
                throw new NotSupportedException(Printer.GetType().Name);
            device.WriteData(new[] { commandId }.Concat(KioskEncoding.GetBytes(string.Concat(data.Select(field => "\t" + field)))).ToArray());
            byte[] rawData = device.ReadData(KioskResponseSize);
            int length = Array.IndexOf(rawData, (byte)0);
            return new CommandResponse(KioskEncoding, rawData.Take(length < 0 ? rawData.Length : length).ToArray(), rawData);
        }
    }
}
