using System.Reflection;

namespace DradaRex.PrintModule.DAL.Extensions
{
    /// <summary>
    /// Сведения об атрибуте члена (то же, что AttributeInfo).
    /// </summary>
    public class Attribute : AttributeInfo
    {
        public Attribute(CustomAttributeData attributeData) : base(attributeData)
        {
        }
    }
}
