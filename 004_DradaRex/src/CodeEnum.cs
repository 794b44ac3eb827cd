/// <summary>
/// Declares two codes; the second takes the next value after the explicitly set first.
/// </summary>
public enum CodeEnum
{
    Code42 = 0x0000002a, // 42
    Code43 // 43
}
