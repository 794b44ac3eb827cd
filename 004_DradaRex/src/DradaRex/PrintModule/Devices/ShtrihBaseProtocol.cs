using System;
using System.Linq;
using DradaRex.Utils;
using DradaRex.Utils.Serialization;
using System.Diagnostics;
using System.IO.Ports;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih;
using DradaRex.Utils.Extensions;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Класс, реализующий протокол обмена по интерфейсу RS232C для ФР Штрих.
    /// </summary>
    public partial class ShtrihBaseProtocol: IDisposable
    {
        private const byte Stx = 0x02;
        private const byte Enq = 0x05;
        private const byte Ack = 0x06;
        private const byte Nak = 0x15;

        private readonly object _syncronizer = new object();
        public const int ConnectionAttemptCount = 10;
        /// <summary>
        /// Конфигурация подключения на транспортном уровне
        /// </summary>
        private SerialPortConfiguration _configuration;
        private ShtrihSerialPort _serialPort;
        private bool _isOpened;
        public ShtrihBaseProtocol(SerialPortConfiguration configuration)
        {
            Configuration = CheckConfigure(configuration);
        }
        /// <summary>
        /// Конфигурация подключения на транспортном уровне
        /// </summary>
        protected SerialPortConfiguration Configuration 
        {
            get { return _configuration; }
            set { _configuration = value; }
        }
        /// <summary>
        /// Экземпляр класса ServialPort
        /// </summary>
        protected ShtrihSerialPort Port
        {
            get { return _serialPort; }
            set { _serialPort = value; }
        }

        /// <summary>
        /// Флаг указывающий на то произошло ли физическое подключение
        /// </summary>
        protected bool IsOpened
        {
            get { return _isOpened; }
            set { _isOpened = value; }
        }

        #region IDisposable Members

        public void Dispose()
        {

            DropPortOpening();
        }

        #endregion

        #region Настройка коммуницирующего подключения
        /// <summary>
        /// Проверяент правильность заполнения данных о конфигурации подключения
        /// </summary>
        /// <param name="configuration">Настройки протокола обмена</param>
        /// <returns>проверенная конфигурация</returns>
        protected SerialPortConfiguration CheckConfigure(SerialPortConfiguration configuration)
        {
            if (ValidateHelper.IsNameNotSetted(configuration.PortName))
                throw new ArgumentException(Resources.PrinterModule.Shtrih_InvalidProtocolPortValue);
            if (configuration.BaudRate <= 0)
                throw new ArgumentException(Resources.PrinterModule.Shtrih_InvalidConnectionSpeedValue);
            if (configuration.Timeout <= 0)
                throw new ArgumentException(Resources.PrinterModule.Shtrih_TimeOutValueIsZero);
            return configuration;
        }
        /// <summary>
        /// Производит открытие коммуникационного порта в соответствии с заполненными ранее настойками
        /// протокола
        /// </summary>
        protected void OpenPortForConnection()
        {
            Port = new ShtrihSerialPortAdapter(SerialPortFactory.Create(Configuration.PortName, (int)Configuration.BaudRate, Parity.None, 8, StopBits.One, Configuration.DtrEnable));
            Port.Open();

        }
        /// <summary>
        /// Производит закрытие открытого ранее коммуникационного порта
        /// </summary>
        protected void DropPortOpening()
        {
            if (Port == null) return;

            if (Port.IsOpen) Port.Close();

            Port.Dispose();

            Port = null;
        }
        /// <summary>
        /// Переоткрытие транспортного соединения
        /// </summary>
        public void Connect()
        {
            
            lock (_syncronizer)
            {
                doConnect();
            }

        }
        
        /// <summary>
        /// Выполняет команду ФР и возвращает его ответ (null, если ответ не получен)
        /// </summary>
        public byte[] ExectuteCommand(byte code, params byte[] data)
        {
            
            lock (_syncronizer)
            {
                return executeCommand(new[] { code }.Concat(data).ToArray());
            }
        }

        /// <summary>
        /// открытие связи
        /// </summary>
        protected void doConnect()
        {
            DropPortOpening();
            OpenPortForConnection();
            IsOpened = true;
        }

        /// <summary>
        /// Отправляет в ФР пакет с командой и принимает ответ.
        /// При необходимости открывает транспортное соединение.
        /// </summary>
        /// <param name="data">код команды и её параметры</param>
        /// <returns>ответ ФР или null, если ответ не получен</returns>
        protected byte[] executeCommand(byte[] data)
        {
            if (!IsOpened)
            {
                doConnect();
            }

            //присланной команде добавляем заголовок, запихиваем длинну в посылку, считаем контрольную сумму
            byte length = (byte)data.Length;
            var pack = new byte[length + 3];
            pack[0] = Stx;
            pack[1] = length;
            pack[length + 2] = pack[1];//LRC

            for (int i = 0; i < length; i++)
            {
                byte a = data[i];
                pack[i + 2] = a;
                pack[length + 2] ^= a;
            }

            int attemptNumConnect = 0;
            while (true)
            {
                //отправка запроса
                Port.SendSomeBytes(new[] { Enq });
                port_DataSend(new[] { Enq });
                byte b_resp;
                try
                {
                    b_resp = Port.WaitAckSymbol(Port.Timeout * 2);
                    port_DataReceived(new[] { b_resp });
                }
                catch (TimeoutException)
                {
                    return null;
                }

                if (b_resp == Ack)
                {
                    attemptNumConnect = 0;
                }
                else if (b_resp != Nak)
                {
                    //дожидаемся окончания передачи со стороны ФР и повторяем запрос
                    bool silence = false;
                    while (!silence)
                    {
                        try
                        {
                            var b = Port.WaitAckSymbol(Port.Timeout);
                            port_DataReceived(new[] { b });
                        }
                        catch (TimeoutException)
                        {
                            silence = true;
                        }
                    }
                    if (attemptNumConnect >= ConnectionAttemptCount) return null;
                    attemptNumConnect++;
                    continue;
                }
                else
                {
                    bool restart = false;
                    for (int attemptNumberAck = 0; ; attemptNumberAck++)
                    {
                        Port.SendSomeBytes(pack);
                        port_DataSend(pack);
                        try
                        {
                            b_resp = Port.WaitAckSymbol(Port.Timeout * 2);
                            port_DataReceived(new[] { b_resp });
                        }
                        catch (TimeoutException)
                        {
                            restart = true;
                            break;
                        }

                        if (b_resp == Ack) break;

                        try
                        {
                            Port.EmptyReceiveBuffer();
                        }
                        catch (TimeoutException) { }

                        if (attemptNumberAck >= ConnectionAttemptCount) return null;
                    }

                    if (restart) continue;
                }

                bool wrongAnswerStart;
                var data_packet = receiveAnswer(out wrongAnswerStart);
                if (wrongAnswerStart) return null;

                if (data_packet != null && data_packet[0] == data[0]) return data_packet;

                if (attemptNumConnect >= ConnectionAttemptCount) return null;
                attemptNumConnect++;
            }
        }

        /// <summary>
        /// Принимает ответ ФР и подтверждает его получение
        /// </summary>
        /// <param name="wrongAnswerStart">true - если ответ начался не с STX</param>
        /// <returns>данные ответа или null, если ответ не получен</returns>
        private byte[] receiveAnswer(out bool wrongAnswerStart)
        {
            wrongAnswerStart = false;

            byte answer_start;
            try
            {
                answer_start = Port.WaitAckSymbol(Port.CommandTimeout);
                port_DataReceived(new[] { answer_start });
            }
            catch (TimeoutException)
            {
                return null;
            }

            if (answer_start != Stx)
            {
                wrongAnswerStart = true;
                return null;
            }

            byte bytesLeft;
            try
            {
                bytesLeft = Port.WaitAckSymbol(Port.Timeout);
                port_DataReceived(new[] { bytesLeft });
            }
            catch (TimeoutException)
            {
                return null;
            }

            byte[] data_packet = new byte[bytesLeft];
            int controlCodeCalc = bytesLeft;
            for (int i = 0; i < bytesLeft; i++)
            {
                byte b;
                try
                {
                    b = Port.WaitAckSymbol(Port.Timeout);
                }
                catch (TimeoutException)
                {
                    port_DataReceived(data_packet.Take(i).ToArray());
                    return null;
                }

                data_packet[i] = b;
                controlCodeCalc ^= b;
            }
            port_DataReceived(data_packet);

            byte controlCode;
            try
            {
                controlCode = Port.WaitAckSymbol(Port.Timeout);
                port_DataReceived(new[] { controlCode });
            }
            catch (TimeoutException)
            {
                return null;
            }

            if (controlCode != controlCodeCalc)
            {
                Port.SendSomeBytes(new[] { Nak });
                port_DataSend(new[] { Nak });
                return null;
            }

            Port.SendSomeBytes(new[] { Ack });
            port_DataSend(new[] { Ack });

            return data_packet;
        }

        private void port_DataSend(params byte[] buf)
        {
            Debug.Print("Send: {0}", buf.Select(x => x.ToString("X2")).ArrayToString(" "));
        }

        private void port_DataReceived(params byte[] buf)
        {
            Debug.Print("Recv: {0}", buf.Select(x => x.ToString("X2")).ArrayToString(" "));
        }
        #endregion
    }
}
