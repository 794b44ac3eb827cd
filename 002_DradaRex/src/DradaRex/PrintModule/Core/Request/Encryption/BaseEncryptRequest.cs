using DradaRex.PrintModule.Core.Shtrih;

namespace DradaRex.PrintModule.Core.Request.Encryption
{
    /// <summary>Построитель запросов настроек к устройству: владелец их полей</summary>
    internal interface BaseRequestBuilder : ITableRowOwner
    {
    }

    /// <summary>Запрос настроек к устройству: номер и поля (номер, название, размер, диапазон, значение по умолчанию)</summary>
    internal abstract class BaseSettingsRequest : FrTableRow
    {
        protected BaseSettingsRequest(BaseRequestBuilder builder, byte data)
            : base(builder, data)
        {
        }

        /// <summary>Однобайтовое поле</summary>
        protected ByteField GetField(int number)
        {
            return (ByteField)this[(byte)number];
        }

        /// <summary>Текстовое поле</summary>
        protected TextData GetStringField(int number)
        {
            return (TextData)this[(byte)number];
        }
    }

    /// <summary>Запрос настроек, который передаётся устройству зашифрованным</summary>
    internal abstract class BaseEncryptRequest : BaseSettingsRequest
    {
        protected BaseEncryptRequest(BaseRequestBuilder builder, byte data)
            : base(builder, data)
        {
        }
    }
}
