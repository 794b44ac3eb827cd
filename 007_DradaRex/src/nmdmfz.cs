/// <summary>
/// Именованная запись: имя и значение.
/// </summary>
internal class nmdmfz
{
  public nmdmfz(string name, string value)
  {
    Name = name;
    Value = value;
  }

  public string Name { get; private set; }

  public string Value { get; private set; }
}
