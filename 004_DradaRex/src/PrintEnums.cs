/*
 * Four identical bit-flag sets starting at value 2, so bit zero has no name; three are byte-backed
 * and one int-backed.
 */
using System;

#region p-Utils Misc.
[Flags]
internal enum ByteFlagsA : byte { Bit1 = 2, Bit2 = 4, Bit3 = 8, Bit4 = 16, Bit5 = 32, Bit6 = 64, Bit7 = 128 }

[Flags]
internal enum IntFlags : int { Bit1 = 2, Bit2 = 4, Bit3 = 8, Bit4 = 16, Bit5 = 32, Bit6 = 64, Bit7 = 128 }

[Flags]
internal enum ByteFlagsC : byte { Bit1 = 2, Bit2 = 4, Bit3 = 8, Bit4 = 16, Bit5 = 32, Bit6 = 64, Bit7 = 128 }

[Flags]
internal enum ByteFlagsB : byte { Bit1 = 2, Bit2 = 4, Bit3 = 8, Bit4 = 16, Bit5 = 32, Bit6 = 64, Bit7 = 128 }
#endregion
