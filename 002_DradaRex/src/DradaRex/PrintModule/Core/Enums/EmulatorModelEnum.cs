using System;

namespace DradaRex.PrintModule.Core.Enums
{
    [Serializable]
    public enum EmulatorModelEnum : byte
    {
        ShtrihFrF = 0,
        ShtrihMFr = 1,
        ShtrihFrK = 2,
        ShtrihFrPTKZ = 3,
        ShtrihLightFKZ = 4,
        ShtrihOnline = 5,
    }
}
