/*
 * Maps each bit of the 16-bit fiscal registrar status word to a named condition, so one ushort
 * holds several states at once and each is tested by masking.
 */
using System;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses
{
    /// <summary>
    /// Расшифровка  битов статуса фискального регистратора.
    /// </summary>
    [Flags]
    public enum ShtrihfrStateFlags : ushort
    {
        /// <summary>
        /// Zero means no bit is set, and HasFlag(None) is true for any value, so test it by
        /// equality instead.
        /// </summary>
        None = 0,
        OperationLogRoll = 0x00000001,
        CheckTapeRoll = 0x00000002,
        TopSensorExist = 0x00000004,
        BottomSensorExist = 0x00000008,
        DecimalPointPosition = 0x00000010,
        Eklz = 0x00000020,
        OpticalSensorHasControlRoll = 0x00000040,
        OpticalSensorHasCheckRoll = 0x00000080,
        LeverThermalControlTape = 0x00000100,
        LeverThermalCheckTape = 0x00000200,
        CaseCoverOpened = 0x00000400,
        MoneyBoxOpened = 0x00000800,
        RightSensorFailureOrPaperInEnter = 0x00001000,
        LeftSensorFailureOrPaperInExit = 0x00002000,
        EklzIsFull = 0x00004000,
        IncreasedAccuracyCount = 0x00008000
    }
}
