namespace DradaRex.PrintModule.Core.Shtrih.Entities.Commands.Receipt.Base
{
    /// <summary>Команда ФР в виде, который разбирают перехватчики общего состояния (<see cref="Providers.Interfaces.SharedStateFields"/>)</summary>
    internal interface ICommandData
    {
    }
}
