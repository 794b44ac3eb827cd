/// <summary>
/// Declares two values, numbered 0 and 1 in declaration order.
/// </summary>
public enum ePosDevice
{
    iPosForm = 0,
    iPosList = 1
}
