// Итераторы COM-портов под обфусцированным интерфейсом IEmulatorPortIterator, которым их зовёт вкладка кассы.
namespace DradaRex.PrintModule.Window.UI
{
    partial class SerialPortIterator : IEmulatorPortIterator
    {
        string[] IEmulatorPortIterator.sfdvaq() => GetComPorts();
        string[] IEmulatorPortIterator.sfdvar() => GetInternalCommPorts();
        void IEmulatorPortIterator.sfdvas() => CreateCrossPortPair();
        void IEmulatorPortIterator.sfdvat() => RemoveAllDrivers();
        bool IEmulatorPortIterator.spwqfy => CanRemoveInternalCommPorts;
        bool IEmulatorPortIterator.spwqfz => CanEmulateCrossover;
    }

    partial class Com0ComPortIterator : IEmulatorPortIterator
    {
        string[] IEmulatorPortIterator.sfdvaq() => GetComPorts();
        string[] IEmulatorPortIterator.sfdvar() => GetInternalCommPorts();
        void IEmulatorPortIterator.sfdvas() => CreateCrossPortPair();
        void IEmulatorPortIterator.sfdvat() => RemoveAllDrivers();
        bool IEmulatorPortIterator.spwqfy => CanRemoveInternalCommPorts;
        bool IEmulatorPortIterator.spwqfz => CanEmulateCrossover;
    }
}
