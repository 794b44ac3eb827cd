using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Чековая команда скидки/наценки: сумма, налоговые группы и текст; модификаторы, привязанные к позициям.
    /// </summary>
    internal abstract class ModifiableCommand : RequestCommand
    {
        protected ModifiableCommand(IShtrihInProc parent, CommandMessage data)
            : base(parent, data)
        {
            Modifiers = new List<AdjustmentItem>();
        }

        /// <summary>Модификаторы команды; Target — позиция, к которой модификатор привязан</summary>
        public List<AdjustmentItem> Modifiers { get; private set; }

        /// <summary>Скидка/наценка передаётся в чек самой командой, а не как позиция</summary>
        protected override void TransferData()
        {
            TransferDataToSchtrih();
        }

        /// <summary>Налоговые группы (4 байта)</summary>
        protected void ParseTaxes()
        {
            TaxGroups = Enumerable.Range(0, 4).Select(i => Client.GetByte()).ToArray();
        }

        /// <summary>Поля команды между налогами и текстом</summary>
        protected virtual void ParseExtraFields()
        {
        }
    }

    /// <summary>
    /// Текст в кадрах чековых команд.
    /// </summary>
    internal static class ShtrihEncoding
    {
        public static string GetString(byte[] bytes)
        {
            return DeviceEncoding.Decode(bytes);
        }
    }

    /// <summary>
    /// Порядок байтов данных TLV и кодов маркировки: ФР присылает их в обратном порядке.
    /// </summary>
    internal static class ByteHelpers
    {
        public static byte[] ToReverse(byte[] bytes)
        {
            return bytes.Reverse().ToArray();
        }
    }

    internal static class BytesConverter
    {
        /// <summary>Байты в обратном порядке (reverse) или как есть</summary>
        public static byte[] Reverse(byte[] bytes, bool reverse)
        {
            return reverse ? ByteHelpers.ToReverse(bytes) : bytes;
        }
    }

    /// <summary>
    /// Тег ФН.
    /// </summary>
    internal class TlvTag
    {
    }

    /// <summary>
    /// Код маркировки товара: длина и данные.
    /// </summary>
    internal class MarkCode
    {
        public MarkCode(byte[] data)
        {
            Data = data;
        }

        public byte Length
        {
            get { return (byte)Data.Length; }
        }

        public byte[] Data { get; private set; }
    }
}
