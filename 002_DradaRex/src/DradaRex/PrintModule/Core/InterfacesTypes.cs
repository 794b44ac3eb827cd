namespace DradaRex.PrintModule.Core
{
    // Типы, которые называют только объявления в Interfaces.cs (делегаты и интерфейсы, которых никто не вызывает)

    /// <summary>Параметры команды клиента</summary>
    internal class ClientCommandArgs
    {
    }

    /// <summary>Состояние сервера</summary>
    internal class ServerState
    {
    }

    /// <summary>Ячейка таблицы</summary>
    internal class TableCell
    {
    }

    /// <summary>Контекст обработчика команды</summary>
    internal class CommandContext
    {
    }

    /// <summary>Устройство эмулятора</summary>
    internal class EmulatorDevice
    {
    }
}
