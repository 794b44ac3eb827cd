using DradaRex.Utils.Extensions;

namespace DradaRex.PrintModule.Devices
{
    static class ShtrihPrinterStateHelper
    {
        /// <summary>
        /// Returns the short description of the printer submode.
        /// </summary>
        /// <param name="submode">The submode.</param>
        /// <returns>The description, or null for an unknown submode.</returns>
        public static string ToShortString(this byte submode)
        {
            switch (submode)
            {
                case 0:
                    return Resources.ShtrihErrors.ST_IDLE;
                case 1:
                    return Resources.ShtrihErrors.ST_PAPER_PRESENT;
                case 2:
                    return Resources.ShtrihErrors.ST_OPEN_SESSION;
                case 3:
                    return Resources.ShtrihErrors.ST_CLOSE_SESSION;
                case 4:
                    return Resources.ShtrihErrors.ST_LOW_PAPER;
                case 5:
                    return Resources.ShtrihErrors.ST_NO_COMAND;
                case 6:
                    return Resources.ShtrihErrors.ST_HW_ERROR;
                case 7:
                    return Resources.ShtrihErrors.ST_MEMORY_FULL;
                case 8:
                    return Resources.ShtrihErrors.ST_PRINT;



                default:
                    return null;
            }
        }

    }
}
