using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih.Storage.Tables.Data;
using DradaRex.Utils.Extensions;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Storages
{
    internal class TablesDataFileTablesStorage : ITablesStorage
    {
        private readonly FileInfo _file;

        public TablesDataFileTablesStorage(FileInfo file)
        {
            _file = file;

            if (!_file.Directory.Exists)
            {
                _file.Directory.Create();
            }
        }
        
        public void SetField(byte table, ushort row, byte field, byte[] value)
        {
        }

        public void Save(TablesData tablesData)
        {
            BinaryFormatter serializer = new BinaryFormatter();

            using (MemoryStream memoryStream = new MemoryStream())
            {
                serializer.Serialize(memoryStream, tablesData);

                using (FileStream fileStream = _file.Create())
                {
                    byte[] buffer = memoryStream.ToArray();
                    fileStream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        public TablesData Load(EmulatorModelEnum modelEnum)
        {
            if (!_file.Exists)
            {
                return new TablesData()
                {
                    EmulatorModel = modelEnum,
                };
            }

            BinaryFormatter serializer = new BinaryFormatter();
            serializer.Binder = new TablesDataBinder();
            object data;

            using (FileStream fileStream = _file.OpenRead())
            {
                data = serializer.Deserialize(fileStream);
            }

            if (data is TablesData tablesData)
            {
                return Fix(modelEnum, tablesData);
            }

            throw new InvalidDataException();
        }
        
        private static TablesData Fix(EmulatorModelEnum modelEnum, TablesData tablesData)
        {
            if (tablesData.EmulatorModel != modelEnum)
            {
                tablesData = new TablesData()
                {
                    EmulatorModel = modelEnum,
                };
            }

            return tablesData;
        }

        private sealed class TablesDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Type is not allowed: " + typeName);
                }

                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                if (type.IsGenericType)
                {
                    return type.Namespace == "System.Collections.Generic"
                        && type.GetGenericArguments().All(IsAllowed);
                }

                return type.IsPrimitive
                    || type.IsEnum
                    || type == typeof(string)
                    || type == typeof(decimal)
                    || type == typeof(DateTime)
                    || type.Assembly == typeof(TablesData).Assembly;
            }
        }
    }
}
