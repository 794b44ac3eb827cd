using System;
using System.Text;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Коды протокола VfExpress, по которому идёт обмен <see cref="VfExpressCommunication"/>: текст полей, знак записи запроса в журнал
    /// и код успешной команды. Поля и коды — печатные знаки, как и весь кадр (управляющие байты полей экранируются DLE).
    /// </summary>
    internal class VfExpressProtocol
    {
        private static readonly Encoding TextEncoding = Encoding.GetEncoding(1251);

        /// <summary>Код ошибки в ответе на выполненную команду: '0'</summary>
        public byte CommandSuccessCode
        {
            get { return (byte)'0'; }
        }

        /// <summary>Знак после длины кадра: запрос записывается в журнал устройства целиком ('0')</summary>
        public byte GetCompleteQueryLoggingCharacter()
        {
            return (byte)'0';
        }

        public byte[] GetBytes(string text)
        {
            return TextEncoding.GetBytes(text ?? string.Empty);
        }
    }

    /// <summary>Ответ устройства VfExpress: данные (до байта 4) и маска (между 4 и 5)</summary>
    internal class VfExpressResponse
    {
        public VfExpressResponse(VfExpressProtocol protocol, byte[] data, byte[] mask)
        {
            Protocol = protocol;
            Data = data;
            Mask = mask;
        }

        public VfExpressProtocol Protocol { get; private set; }

        public byte[] Data { get; private set; }

        public byte[] Mask { get; private set; }
    }

    /// <summary>Значение, созданное при первом обращении и освобождаемое вместе с владельцем</summary>
    internal interface IDisposableLazy<out T> : IDisposable
    {
        T Value { get; }
    }

    internal class DisposableLazy<T> : LazyValue<T>, IDisposableLazy<T> where T : IDisposable
    {
        public DisposableLazy(Func<T> factory) : base(factory)
        {
        }

        public void Dispose()
        {
            if (IsValueCreated)
                Value.Dispose();
        }
    }
}
