/*
 * Severity levels from Trace (0) up to Fatal (5), each bound by a Display attribute to a localized
 * name in CommonResource so it can be shown to users.
 */
using System.ComponentModel.DataAnnotations;
using DradaRex.Resources;

namespace DradaRex.Utils.Logging.Loggers
{
    [System.Serializable]
    public enum LogLevel
    {
        /// <summary>
        /// Explicit numbers keep ordering and stored values fixed, so a higher number always means
        /// more severe.
        /// </summary>
        [Display(ResourceType = typeof(CommonResource), Name = "Trace")]
        Trace = 0,
        [Display(ResourceType = typeof(CommonResource), Name = "Debug")]
        Debug = 1,
        [Display(ResourceType = typeof(CommonResource), Name = "Info")]
        Info = 2,
        [Display(ResourceType = typeof(CommonResource), Name = "Warn")]
        Warn = 3,
        [Display(ResourceType = typeof(CommonResource), Name = "Errors")]
        Error = 4,
        [Display(ResourceType = typeof(CommonResource), Name = "Fatal")]
        Fatal = 5
    }
}
