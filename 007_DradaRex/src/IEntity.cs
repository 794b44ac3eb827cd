/// <summary>
/// Contract for entities carrying a mutable integer Id that callers can read and assign.
/// </summary>
internal interface IEntity
{
    int Id {
        get;
        set;
    }
}
