/*
 * Two printer models numbered from zero, each labelled through its Description attribute.
 */
using System;
using System.ComponentModel;

namespace DradaRex.PrintModule.Devices.Enums
{
    [Serializable]
    internal enum PrimModelEnum
    {
        [Description("ПРИМ-88")]
        Prim88 = 0,

        [Description("ПРИМ-21KZ")]
        Prim21KZ = 1
    }
}
