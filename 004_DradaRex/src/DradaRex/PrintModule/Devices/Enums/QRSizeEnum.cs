/*
 * Orders QR code sizes from Small to XXLarge as byte values 0 to 4, so a larger value means a
 * larger code; each Display name is a CommonResource key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DradaRex.PrintModule.Devices.Enums
{
    [Serializable]
    public enum QRSizeEnum : byte
    {
        [Display(Name = "QRSmall", ResourceType = typeof(Resources.CommonResource))]
        Small = 0,

        [Display(Name = "QRMedium", ResourceType = typeof(Resources.CommonResource))]
        Medium = 1,

        [Display(Name = "QRLarge", ResourceType = typeof(Resources.CommonResource))]
        Large = 2,

        [Display(Name = "QRXLarge", ResourceType = typeof(Resources.CommonResource))]
        XLarge = 3,

        [Display(Name = "QRXXLarge", ResourceType = typeof(Resources.CommonResource))]
        XXLarge = 4,
    }
}
