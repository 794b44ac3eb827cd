/*
 * Lists serial speeds whose numeric values equal the rate itself, so casting a member to int gives
 * the baud rate directly; Description repeats the same number as text.
 */
using System;
using System.ComponentModel;

namespace DradaRex.PrintModule.Devices.Enums
{
    [Serializable]
    public enum BaudRates
    {
        [Description("2400")]
        Speed__2400 = 2400,

        [Description("4800")]
        Speed__4800 = 4800,

        [Description("9600")]
        Speed__9600 = 9600,

        [Description("19200")]
        Speed_19200 = 19200,

        [Description("38400")]
        Speed_38400 = 38400,

        [Description("57600")]
        Speed_57600 = 57600,

        [Description("115200")]
        Speed115200 = 115200
    }
}
