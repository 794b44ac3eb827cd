/*
 * Declares two flag holders for printer replies and an abstract base that gives derived classes a
 * serial port opened on first use. The base also supplies the three primitives that exchanges are
 * built from: discard buffers, write bytes and read one byte. The flag classes are plain get/set
 * properties and nothing here fills them, so every flag reads false until set. The port is created
 * by the derived PrepareSerialPort and cached, so all later calls share the same port.
 */
using System.IO.Ports;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Eight independent flags with no validation; a new instance has all of them false.
    /// </summary>
    class PrintingDeviceResponse
    {
        bool _offline;
        bool _error;
        bool _paperCounter;
        bool _paperLessThanLowerLimit;
        bool _paperSensor;
        bool _coverOpened;
        bool _paperCutterNotInitialized;
        bool _logoTextIsSet;

        public bool offline
        {
            get { return _offline; }
            set { _offline = value; }
        }

        public bool error
        {
            get { return _error; }
            set { _error = value; }
        }

        public bool paperCounter
        {
            get { return _paperCounter; }
            set { _paperCounter = value; }
        }

        public bool paperLessThanLowerLimit
        {
            get { return _paperLessThanLowerLimit; }
            set { _paperLessThanLowerLimit = value; }
        }

        public bool paperSensor
        {
            get { return _paperSensor; }
            set { _paperSensor = value; }
        }

        public bool coverOpened
        {
            get { return _coverOpened; }
            set { _coverOpened = value; }
        }

        public bool paperCutterNotInitialized
        {
            get { return _paperCutterNotInitialized; }
            set { _paperCutterNotInitialized = value; }
        }

        public bool logoTextIsSet
        {
            get { return _logoTextIsSet; }
            set { _logoTextIsSet = value; }
        }
    };

    /// <summary>
    /// Same shape as PrintingDeviceResponse, but the last two flags are named only by position,
    /// bit6 and bit7.
    /// </summary>
    class PrintingDeviceStatus
    {
        bool _offline;
        bool _paperNearEnd;
        bool _paperEnd;
        bool _coverOpened;
        bool _printerChange;
        bool _busyTimer;
        bool _bit6;
        bool _bit7;

        public bool offline
        {
            get { return _offline; }
            set { _offline = value; }
        }

        public bool paperNearEnd
        {
            get { return _paperNearEnd; }
            set { _paperNearEnd = value; }
        }

        public bool paperEnd
        {
            get { return _paperEnd; }
            set { _paperEnd = value; }
        }

        public bool coverOpened
        {
            get { return _coverOpened; }
            set { _coverOpened = value; }
        }

        public bool printerChange
        {
            get { return _printerChange; }
            set { _printerChange = value; }
        }

        public bool busyTimer
        {
            get { return _busyTimer; }
            set { _busyTimer = value; }
        }

        public bool bit6
        {
            get { return _bit6; }
            set { _bit6 = value; }
        }

        public bool bit7
        {
            get { return _bit7; }
            set { _bit7 = value; }
        }
    }

    /// <summary>Обёртка порта: открывает его при первом обмене (PrepareSerialPort), пишет команду и читает ответ по байту</summary>
    abstract class CommunicationPortWrapperBase
    {
        private SerialPort _port;

        /// <summary>
        /// The base never opens the port itself, so the returned port must already be ready for
        /// reads and writes.
        /// </summary>
        protected abstract SerialPort PrepareSerialPort();

        private SerialPort Port
        {
            // Lazy creation: if PrepareSerialPort throws, _port stays null and the next access
            // tries again.
            get { return _port ?? (_port = PrepareSerialPort()); }
        }

        /// <summary>
        /// Drops unread input and unsent output so that a following read starts on fresh bytes
        /// rather than leftovers of an earlier exchange; the first call also opens the port through
        /// Port.
        /// </summary>
        protected void DiscardBuffers()
        {
            Port.DiscardInBuffer();
            Port.DiscardOutBuffer();
        }

        protected void SendCommand(byte[] command)
        {
            Port.Write(command, 0, command.Length);
        }

        /// <summary>
        /// Blocks until a byte arrives or the port's ReadTimeout expires, which raises
        /// TimeoutException.
        /// </summary>
        protected byte ReadByte()
        {
            return (byte)Port.ReadByte();
        }
    }
}
