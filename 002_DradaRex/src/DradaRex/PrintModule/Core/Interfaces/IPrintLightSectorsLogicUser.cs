namespace DradaRex.PrintModule.Core.Interfaces
{
    /// <summary>Владелец данных секторов: контейнер секторов нужного вида (null, если его нет)</summary>
    internal interface IPrintLightSectorsLogicUser
    {
        T GetSectorsContainerFromData<T>() where T : class;
    }
}
