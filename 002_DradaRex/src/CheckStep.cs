/*
 * Base of every check step: holds only the operation type that each step carries.
 */
using DradaRex.Constants.Enums;

internal abstract class CheckStep : CheckItemBase
{
    public OperationTypeEnum OperationType
    {
        get { return operationType; }
        set { operationType = value; }
    }

    private OperationTypeEnum operationType;
}
