namespace DradaRex.PrintModule.Devices
{
    /// <summary>Протокол ФР ШТРИХ как канал команд принтера ФР (ShtrihCommands)</summary>
    public partial class ShtrihBaseProtocol : IShtrihConnector
    {
        byte[] IShtrihConnector.leeqni(byte command, byte[] data)
        {
            return ExectuteCommand(command, data);
        }
    }
}
