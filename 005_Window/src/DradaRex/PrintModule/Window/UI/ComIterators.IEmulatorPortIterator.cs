// Итераторы COM-портов под интерфейсом IEmulatorPortIterator, которым их зовёт вкладка кассы.
namespace DradaRex.PrintModule.Window.UI
{
    partial class SerialPortIterator : IEmulatorPortIterator
    {
        string[] IEmulatorPortIterator.GetEmulatorPorts() => GetComPorts();
        string[] IEmulatorPortIterator.GetOutgoingDataPorts() => GetInternalCommPorts();
        void IEmulatorPortIterator.CreateLinkedPortPair() => CreateCrossPortPair();
        void IEmulatorPortIterator.ReinstallPortDrivers() => RemoveAllDrivers();
        bool IEmulatorPortIterator.spwqfy => CanRemoveInternalCommPorts;
        bool IEmulatorPortIterator.spwqfz => CanEmulateCrossover;
    }

    partial class Com0ComPortIterator : IEmulatorPortIterator
    {
        string[] IEmulatorPortIterator.GetEmulatorPorts() => GetComPorts();
        string[] IEmulatorPortIterator.GetOutgoingDataPorts() => GetInternalCommPorts();
        void IEmulatorPortIterator.CreateLinkedPortPair() => CreateCrossPortPair();
        void IEmulatorPortIterator.ReinstallPortDrivers() => RemoveAllDrivers();
        bool IEmulatorPortIterator.spwqfy => CanRemoveInternalCommPorts;
        bool IEmulatorPortIterator.spwqfz => CanEmulateCrossover;
    }
}
