namespace DradaRex.PrintModule.Core.Shtrih.Interfaces
{
    /// <summary>
    /// Денежная операция ФР (внесение, выплата).
    /// </summary>
    internal interface ICashOperationCommand
    {
        /// <summary>Операция выполняется долго (ФР отвечает, не дожидаясь её конца)</summary>
        bool IsLongRunning { get; }
    }
}
