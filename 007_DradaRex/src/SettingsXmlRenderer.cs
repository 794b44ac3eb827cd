using Newtonsoft.Json;

/// <summary>
/// XML-представление объекта (через его JSON-представление).
/// </summary>
internal static class SettingsXmlRenderer
{
  internal static string RenderSettingsXml(object value) => JsonConvert.DeserializeXNode(JsonConvert.SerializeObject(value), "Settings").ToString();
}
