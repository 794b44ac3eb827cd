/*
 * Both constructors give the base an integer code, which MadCode later narrows back to a byte.
 */
using System;

namespace DradaRex.Module.Devices.Scale
{
    internal sealed class IMPD400ERPlusMadPull : IMPD400ERPlus, IScales
    {
        public IMPD400ERPlusMadPull(byte code, string name) : this(name, (int)code)
        {
        }

        public IMPD400ERPlusMadPull(string name, int code) : base(name, code)
        {
        }

        public byte MadCode
        {
            get
            {
                if (this.Code == null)
                {
                    return byte.MaxValue;
                }
                // ChangeType checks the range, so a code of 300 throws OverflowException rather
                // than wrapping to 44.
                return (byte)Convert.ChangeType(this.Code, typeof(byte));
            }
        }
    }
}
