/*
 * Gives a printer driver byte-level access to a serial port whose opening is left to the subclass.
 * All traffic goes through the nested PortState, which opens the port on first use by calling
 * ruvdxh and raises Reconnected each time it does so. Dispose closes the port, and the next access
 * opens it again. Read sets the read timeout to the configured command timeout and then collects
 * bytes one at a time, so a byte that never arrives surfaces as TimeoutException.
 */
using System;
using System.Collections;
using System.IO.Ports;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Drivers;

/// <summary>
/// Порт принтера на последовательном порту: открывается при первой записи (<see cref="ruvdxh"/>),
/// пишет команды (<see cref="ruvdxi"/>) и читает ответы по байту (<see cref="ahnhwo()"/>).
/// </summary>
internal abstract class PrinterPortBase : DradaRex.PrintModule.Devices.Drivers.IPort
{
    private readonly PortState state;

    protected PrinterPortBase(SerialPortConfiguration configuration)
    {
        state = new PortState(this, configuration);
    }

    public event EventHandler Reconnected;

    /// <summary>Настройки и открытый порт</summary>
    internal PortState PortAndSettings
    {
        get { return state; }
    }

    public bool IsOpen
    {
        get { return state.IsOpen; }
    }

    /// <summary>Открывает порт</summary>
    protected abstract SerialPort ruvdxh();

    /// <summary>Пишет команду</summary>
    public virtual void ruvdxi(params byte[] data)
    {
        PortAndSettings.Write(data, 0, data.Length);
    }

    /// <summary>Байт ответа (TimeoutException, если его нет)</summary>
    public byte ahnhwo()
    {
        return (byte)PortAndSettings.ReadByte();
    }

    /// <summary>Запрос состояния: байт ответа битами (null, если ответа нет)</summary>
    public BitArray ahnhwo(byte[] request)
    {
        ruvdxi(request);
        try
        {
            // The single response byte becomes eight bits, with index 0 as its lowest bit: 0x05
            // gives true at indices 0 and 2.
            return new BitArray(Read(1));
        }
        catch (TimeoutException)
        {
            // Only a read timeout maps to null; other port errors propagate to the caller.
            return null;
        }
    }

    public void Write(byte[] data)
    {
        ruvdxi(data);
    }

    public virtual byte[] Read(int count)
    {
        // Setting the timeout opens the port if it is closed, and the value stays in force for
        // later single-byte reads through ahnhwo().
        PortAndSettings.ReadTimeout = PortAndSettings.CommandTimeout;
        var result = new byte[count];
        for (int i = 0; i < count; i++)
            result[i] = ahnhwo();
        return result;
    }

    public virtual void Dispose()
    {
        state.Close();
    }

    /// <summary>Настройки порта и сам порт, открытый при первом обращении</summary>
    internal sealed class PortState
    {
        private readonly PrinterPortBase owner;
        private readonly SerialPortConfiguration configuration;
        private SerialPort port;

        public PortState(PrinterPortBase owner, SerialPortConfiguration configuration)
        {
            this.owner = owner;
            this.configuration = configuration;
        }

        public string PortName { get { return configuration.PortName; } }

        public DradaRex.PrintModule.Devices.Enums.BaudRates BaudRate { get { return configuration.BaudRate; } }

        public int CommandTimeout { get { return configuration.CommandTimeout; } }

        /// <summary>Пауза после записи, мс</summary>
        public int Timeout { get { return configuration.Timeout; } }

        /// <summary>
        /// Checks the port without opening it, unlike the other members, which all go through Port.
        /// </summary>
        public bool IsOpen { get { return port != null && port.IsOpen; } }

        private SerialPort Port
        {
            get
            {
                // A null port means it was never opened or was cleared by Close, so Reconnected
                // fires on the very first open as well as on every reopen after Dispose.
                if (port == null)
                {
                    port = owner.ruvdxh();
                    if (owner.Reconnected != null)
                        owner.Reconnected(owner, EventArgs.Empty);
                }
                return port;
            }
        }

        public bool DsrHolding { get { return Port.DsrHolding; } }

        public int ReadTimeout
        {
            get { return Port.ReadTimeout; }
            set { Port.ReadTimeout = value; }
        }

        public void Write(byte[] data, int offset, int count)
        {
            Port.Write(data, offset, count);
        }

        public int ReadByte()
        {
            return Port.ReadByte();
        }

        public void Close()
        {
            // Closing a state that was never opened does nothing and does not open the port.
            if (port == null)
                return;
            port.Close();
            // Clearing the field lets the next access reopen the port through ruvdxh.
            port = null;
        }
    }
}
