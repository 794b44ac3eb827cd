using DradaRex.Constants.Enums;

internal abstract class dyfmnl : dyfmnf
{
    public OperationTypeEnum OperationType
    {
        get { return operationType; }
        set { operationType = value; }
    }

    private OperationTypeEnum operationType;
}
