using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Base
{
    /// <summary>
    /// Ответ встроенной команды ФР.
    /// </summary>
    internal class ResponseCollection
    {
        /// <summary>Порядковый номер оператора</summary>
        public byte OperatorNumber { get; set; }
    }

    /// <summary>
    /// Ответ на запрос состояния ФР.
    /// </summary>
    internal class StatusResponseCollection : ResponseCollection
    {
    }

    /// <summary>
    /// Показатели состояния ФР: флаги, режим, подрежим, число операций в чеке, прошивка.
    /// </summary>
    internal class DeviceMetrics
    {
        /// <summary>Режим ФР «закрытая смена»</summary>
        public const byte ShiftClosedMode = 4;

        public DeviceMetrics()
        {
            Flags = FrFlag.OperationJournalRoll | FrFlag.NotPaperNearEnd | FrFlag.DecimalPoint2Sign | FrFlag.OperationJournalHasPaper | FrFlag.NotPaperOut;
            Mode = ShiftClosedMode;
            SubMode = SubMode.HasPaper;
            DeviceFirmwareMajor = 1;
            DeviceFirmwareMinor = 12;
            DeviceFirmwareDate = new DateTime(2020, 2, 13);
            FirmwareBuild = 19018;
        }

        public FrFlag Flags { get; set; }

        public byte Mode { get; set; }

        public SubMode SubMode { get; set; }

        /// <summary>Число операций в открытом чеке: позиций (0x80–0x83, FF46) и сторно (0x84), принятых ФР; закрытие и аннулирование чека его обнуляют</summary>
        public ushort OperationCount { get; set; }

        /// <summary>Учитывает принятую операцию FF46 в числе операций</summary>
        public void RegisterOperation(PrintModule.Core.Commands.BuildIn.OperationCommand operation)
        {
            OperationCount++;
        }

        public byte DeviceFirmwareMajor { get; set; }

        public byte DeviceFirmwareMinor { get; set; }

        public DateTime DeviceFirmwareDate { get; set; }

        /// <summary>Сборка ПО</summary>
        public ushort FirmwareBuild { get; set; }

        /// <summary>Сквозной номер последнего документа</summary>
        public ushort DocumentNumber { get; set; }

        /// <summary>Заводской номер</summary>
        public uint SerialNumber { get; set; }

        /// <summary>Номер последней закрытой смены</summary>
        public ushort ShiftNumber { get; set; }

        /// <summary>ИНН</summary>
        public ulong Inn { get; set; }

        /// <summary>Тип устройства: 0 — ККТ</summary>
        public byte DeviceType { get; set; }

        /// <summary>Подтип устройства</summary>
        public byte DeviceSubType { get; set; }

        /// <summary>Версия протокола</summary>
        public int Major
        {
            get { return DeviceFirmwareMajor; }
        }

        /// <summary>Подверсия протокола</summary>
        public int Minor
        {
            get { return DeviceFirmwareMinor; }
        }

        /// <summary>Модель устройства</summary>
        public byte DeviceModel { get; set; }

        /// <summary>Язык устройства: 0 — русский</summary>
        public byte Language { get; set; }

        /// <summary>Название устройства (модель эмулятора)</summary>
        public string DeviceName { get; set; }

        public static explicit operator ushort(DeviceMetrics metrics)
        {
            return (ushort)metrics.Flags;
        }

        public static explicit operator byte(DeviceMetrics metrics)
        {
            return (byte)metrics.SubMode;
        }
    }
}
