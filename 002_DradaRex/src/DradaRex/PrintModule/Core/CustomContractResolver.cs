using System;
using System.Linq;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Reflection;

// ReSharper disable once CheckNamespace
namespace DradaRex.PrintModule.Core
{

    /// <summary>
    /// Резолвер контрактов, который не сериализует свойства типа byte[].
    /// </summary>
    public class CustomContractResolver : DefaultContractResolver
    {

  public static CustomContractResolver Instance { get { return _instance; } }

public readonly int MaximumSerializedByteArrayLength = 1024;

  private static object _padlock = new object();
        private static readonly CustomContractResolver _instance = new CustomContractResolver();

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            PropertyInfo propertyInfo = member as PropertyInfo;
            if (propertyInfo != null)
            {
                if (propertyInfo.PropertyType == typeof(byte[]))
                {
                    property.ShouldSerialize = m =>
                    {
                        byte[] value = (byte[])propertyInfo.GetValue(m, null);

                        if (value == null)
                            return true;
                        return !(value.Length > MaximumSerializedByteArrayLength);
                    };

                }
            }

            return property;
        }

        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            IList< JsonProperty> list = base.CreateProperties(type, memberSerialization);

            list = list.Where(p => p.PropertyType != typeof(byte[])).ToList();

            return list;
        }
    }
}
