/*
 * A device error that carries a DeviceErrorCodeEnum code. The single-argument constructor uses the
 * code's enum name as the message text.
 */
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Devices.Base
{
    /// <summary>Ошибка устройства с её кодом</summary>
    internal class DeviceException : Devices.DeviceException
    {
        public DeviceException(DeviceErrorCodeEnum errorCode)
            : this(errorCode, errorCode.ToString())
        {
        }

        public DeviceException(DeviceErrorCodeEnum errorCode, string message)
            : base(message)
        {
            // The code is set only here, because the property has a private setter.
            ErrorCode = errorCode;
        }

        public DeviceErrorCodeEnum ErrorCode { get; private set; }
    }
}
