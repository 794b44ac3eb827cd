using System;

namespace Gp58Printer
{
    /// <summary>
    /// Порт принтера GP-58 (<see cref="Print"/>): запись команд (через буфер и сразу), чтение байта ответа
    /// и запрос состояния, ответ на который — поля из шестнадцатеричных цифр.
    /// </summary>
    interface IPort : IDisposable
    {
        /// <summary>Запрос <paramref name="code"/> к принтеру <paramref name="name"/>; поля ответа</summary>
        string[] query(string name, Int32 code, string[] arguments);

        /// <summary>Поля уже полученного ответа</summary>
        string[] query(Byte[] response);

        void write(Byte[] data);

        /// <summary>Запись мимо буфера команд (запросы состояния реального времени)</summary>
        void writeDirect(Byte[] data);

        Byte read();

        /// <summary>Всё, что принтер прислал</summary>
        Byte[] readAll();
    }

    /// <summary>Устройство, которое принтер GP-58 опрашивает (<see cref="Hex"/>)</summary>
    interface IPrinterDevice : IDisposable
    {
    }
}
