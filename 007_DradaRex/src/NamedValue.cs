/// <summary>
/// Именованная запись: имя и значение.
/// </summary>
internal class NamedValue
{
  public NamedValue(string name, string value)
  {
    Name = name;
    Value = value;
  }

  public string Name { get; private set; }

  public string Value { get; private set; }
}
