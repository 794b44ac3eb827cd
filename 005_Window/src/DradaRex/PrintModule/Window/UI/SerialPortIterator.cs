using System.IO.Ports;
using System.Linq;

namespace DradaRex.PrintModule.Window.UI
{
    partial class SerialPortIterator : IComIterator
    {
        public bool CanRemoveInternalCommPorts => false;
        public bool CanEmulateCrossover => false;

        public string[] GetComPorts() => SerialPort.GetPortNames();
        public string[] GetInternalCommPorts() => SerialPort.GetPortNames().OrderBy(ae => ae).ToArray();
        public void CreateCrossPortPair() { }
        public void RemoveAllDrivers() { }
    }
}
