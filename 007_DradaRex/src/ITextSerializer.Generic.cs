/// <summary>
/// Typed counterpart of ITextSerializer that turns a T into a string and back.
/// </summary>
internal interface ITextSerializer<T>
{
    string Serialize(T value);
    
    T Deserialize(string text);
}
