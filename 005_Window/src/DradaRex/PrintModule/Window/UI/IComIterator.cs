namespace DradaRex.PrintModule.Window.UI
{
    interface IComIterator
    {
        bool CanRemoveInternalCommPorts { get; }
        bool CanEmulateCrossover{ get; }

        string[] GetComPorts();
        string[] GetInternalCommPorts();
        void CreateCrossPortPair();
        void RemoveAllDrivers();
    }
}
