// Итераторы COM-портов под обфусцированным интерфейсом fcrqwt, которым их зовёт вкладка кассы.
namespace DradaRex.PrintModule.Window.UI
{
    partial class SerialPortIterator : fcrqwt
    {
        string[] fcrqwt.sfdvaq() => GetComPorts();
        string[] fcrqwt.sfdvar() => GetInternalCommPorts();
        void fcrqwt.sfdvas() => CreateCrossPortPair();
        void fcrqwt.sfdvat() => RemoveAllDrivers();
        bool fcrqwt.spwqfy => CanRemoveInternalCommPorts;
        bool fcrqwt.spwqfz => CanEmulateCrossover;
    }

    partial class Com0ComPortIterator : fcrqwt
    {
        string[] fcrqwt.sfdvaq() => GetComPorts();
        string[] fcrqwt.sfdvar() => GetInternalCommPorts();
        void fcrqwt.sfdvas() => CreateCrossPortPair();
        void fcrqwt.sfdvat() => RemoveAllDrivers();
        bool fcrqwt.spwqfy => CanRemoveInternalCommPorts;
        bool fcrqwt.spwqfz => CanEmulateCrossover;
    }
}
