/*
 * Holds the fixed English message texts for the USB driver of the print module. Each property's
 * name spells out its own text, and each getter returns a new literal on every call, with no
 * localization lookup.
 */
namespace DradaRex.PrintModule.Devices.Properties
{
    /// <summary>Тексты сообщений драйвера печатающего модуля киоска (USB); имя каждого — его текст.</summary>
    internal static class Resources
    {
        internal static string Devices_MongooseBase_WriteData_ActiveEndpoints_returns_null__Write_not_allowed_ => "ActiveEndpoints returns null. Write not allowed.";
        /// <summary>
        /// Takes three composite-format placeholders, {0}, {1} and {2}, so a caller must pass three
        /// arguments to string.Format in that order. A missing argument throws FormatException.
        /// </summary>
        internal static string Devices_MongooseBase_WriteData_Endpoint_write_error___0____Error_n___1___Message___2__ => "Endpoint write error: {0}. Error n: {1}. Message: {2}";
        internal static string Devices_MongooseBase_ReadData_ActiveEndpoints_returns_null__Read_not_allowed_ => "ActiveEndpoints returns null. Read not allowed.";
        internal static string Devices_MongooseBase_ReadData_Endpoint_read_error___0____Error_n___1___Message___2__ => "Endpoint read error: {0}. Error n: {1}. Message: {2}";
        internal static string Devices_MongooseBase_OpenDevice_Device_not_found__Or_driver_not_installed_ => "Device not found. Or driver not installed.";
        internal static string Devices_MongooseBase_WithFaultResolve_USB_device_is_disconnected__createDevice_is_not_executing_ => "USB device is disconnected (createDevice is not executing)";
        /// <summary>
        /// {0} is the attempt number and {1} the exception text, filled by string.Format.
        /// </summary>
        internal static string Devices_MongooseBase_WithFaultResolve_Intercomp_exception__by_attempt__0___Exception__1_ => "Intercomp exception (by attempt {0}). Exception: {1}";
        internal static string Devices_MongooseBase_WithFaultResolve_Intercomp_exceptions_no_resolved => "Intercomp exceptions no resolved";
        internal static string Devices_MongooseBase_ResolveFaultsCancelAndThrowException_No_response_from_Intercomp_device => "No response from Intercomp device";
    }
}
