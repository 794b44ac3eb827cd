using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace DradaRex.PrintModule.DAL.Extensions
{
    /// <summary>
    /// Определяет статический класс, предназначенный для содержания методов расширения различных классов
    /// </summary>
    public static class ReflectionExtensions
    {
        private static readonly Dictionary<Type, TypeMappingInfo> TypeMappings =
            new Dictionary<Type, TypeMappingInfo>();

        /// <summary>
        /// Возвращает коллекцию объектов <see cref="TypeMappingInfo"/>, содержащих сведения о текущем классе (<see cref="System.Type"/>)
        /// </summary>
        /// <param name="type">Текущий экземпляр класса <see cref="System.Type"/></param>
        /// <returns>Объект <see cref="TypeMappingInfo"/>, содержащий сведения о текущем классе</returns>
        public static TypeMappingInfo GetTypeMapping(this Type type)
        {
            if (TypeMappings.ContainsKey(type))
            {
                return TypeMappings[type];
            }
            var map = new TypeMappingInfo(type);
            TypeMappings[type] = map;

            return map;
        }

        /// <summary>
        /// Возвращает массив атрибутов <see cref="Attribute"/> текущего класса <see cref="MemberInfo"/>
        /// </summary>
        /// <param name="memberInfo">Текущий экземпляр класса <see cref="MemberInfo"/></param>
        /// <returns>Массив атрибутов текущего класса</returns>
        public static Attribute[] GetAttributes(this MemberInfo memberInfo)
        {
            return memberInfo.GetCustomAttributesData().Select(x => new Attribute(x)).ToArray();
        }

        /// <summary>
        /// Определяет, является ли текущий элемент <see cref="CustomAttributeNamedArgument"/> полем
        /// </summary>
        /// <param name="memberInfo">Текущий экземпляр класса <see cref="CustomAttributeNamedArgument"/></param>
        /// <returns>Значение, показывающее, является ли текущий элемент полем</returns>
        public static bool IsField(this CustomAttributeNamedArgument memberInfo)
        {
            return memberInfo.MemberInfo.MemberType == MemberTypes.Field;
        }
    }

    public class TypeMappingInfo
    {
        private readonly Type _type;
        private Attribute[] _attributes;
        private PropertyInfo[] _properties;
        private Type _baseType;
        private bool _isEnum;

        public Attribute[] Attributes
        {
            get { return _attributes; }
            private set { _attributes = value; }
        }

        public PropertyInfo[] Properties
        {
            get { return this._properties; }
            private set { _properties = value; }
        }

        public Type BaseType
        {
            get { return _baseType; }
            private set { _baseType = value; }
        }

        public bool IsEnum
        {
            get { return _isEnum; }
            private set { _isEnum = value; }
        }

        public bool IsGeneric
        {
            get { return this._type.IsGenericType; }
        }

        public Type[] GenericArguments
        {
            get { return this._type.GetGenericArguments(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeMappingInfo"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public TypeMappingInfo(Type type)
        {
            this._type = type;
            this.IsEnum = type.IsEnum;
            this.BaseType = type.BaseType;

            Attributes = type.GetCustomAttributesData().Select(x => new Attribute(x)).ToArray();
            Properties = type.GetProperties();
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public PropertyInfo GetProperty(string propName)
        {
            return _type.GetProperty(propName);
        }

        /// <summary>
        /// Gets the field.
        /// </summary>
        /// <param name="propName">Name of the prop.</param>
        /// <returns></returns>
        public FieldInfo GetField(string propName)
        {
            return _type.GetField(propName);
        }

        /// <summary>
        /// Determines whether the specified type info is assignable.
        /// </summary>
        /// <param name="typeInfo">The type info.</param>
        /// <returns></returns>
        public bool IsAssignable(TypeMappingInfo typeInfo)
        {
            return _type.IsAssignableFrom(typeInfo._type);
        }

        internal Type GetGenericTypeDefinition()
        {
            return _type.GetGenericTypeDefinition();
        }


        internal Type GetNullableType()
        {
            return Nullable.GetUnderlyingType(this._type);
        }

    }
}
