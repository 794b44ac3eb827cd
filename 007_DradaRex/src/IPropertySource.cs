/// <summary>
/// Supplies named values as an array of string-keyed pairs with object values.
/// </summary>
internal interface IPropertySource
{
    System.Collections.Generic.KeyValuePair<string, object>[] GetProperties();
}
