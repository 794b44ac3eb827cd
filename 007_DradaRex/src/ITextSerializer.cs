/// <summary>
/// Converts objects of any type to text and back, with no compile-time type.
/// </summary>
internal interface ITextSerializer
{
    string Serialize(object value);
    
    object Deserialize(string text);
}
