/*
 * Handles command 0xad by building a state reply from the current clock, the session number
 * register and a flag byte derived from the device mode. The document number and seconds fields
 * are always zero.
 */
namespace DradaRex.PrintModule.Core
{
    using DradaRex.PrintModule.Core.Shtrih.Enums;
    using System;

    /// <summary>
    /// Запрос состояния по коду 1 ЭКЛЗ
    /// </summary>
    /// <since>1.12</since>
    [Command(0xad, "Запрос состояния по коду 1 ЭКЛЗ", InterceptorType.None, "1.12")]
    class EklzStateCode1Command : CommandHandler
    {
        public EklzStateCode1Command(DeviceContext context, ProtocolFrame request)
            : base(context, request)
        {
            Options.Add(DeviceMode.Any);
        }

        protected override ProtocolFrame BuildResponse()
        {
            long documentNumber = 0;
            DateTime currentDateTime = DateTime.Now;
            int i = 0;
            // ticketNumber comes from documentNumber and seconds from i, both fixed at zero, so
            // only date, hour, minute, session and flags vary.
            ulong ticketNumber = (ulong) documentNumber;
            DateTime date = currentDateTime;
            byte hours = (byte) currentDateTime.Hour;
            byte minutes = (byte) currentDateTime.Minute;
            int seconds = i;
            ulong session = (ulong) Context.ExecutionContext.DeviceState.Registers.SessionNumber;
            byte modeFlag = (byte) this.GetStateFlags(this.Context.Mode);

            // Field order: 5-byte ticket number, date, hour, minute, seconds, 5-byte session
            // number, then the flag byte.
            return new ProtocolFrame(Context.Protocol, Context.CreateAnswer(ResultCodes.Common.Success)
                .Append(ticketNumber, 5).Append(date)
                .Append(hours)
                .Append(minutes)
                .Append(seconds)
                .Append(session, 5).Append(modeFlag)
                .ToArray());
        }

        /// <summary>
        /// Only Fiscal, OpenedDocument and SessionReport change the base value, and any other mode
        /// keeps Default. The error flag is ORed on last, so SessionReport with the storage
        /// unavailable gives SessionOpen | Registered | Error.
        /// </summary>
        EklzFlags GetStateFlags(DeviceMode context)
        {
            EklzFlags flag = EklzFlags.Default;

            if (context == DeviceMode.Fiscal)
                flag = EklzFlags.Registered;

            if (context == DeviceMode.OpenedDocument)
                flag = EklzFlags.DocumentOpen | EklzFlags.SessionOpen | EklzFlags.Registered;

            if (context == DeviceMode.SessionReport)
                flag = EklzFlags.SessionOpen | EklzFlags.Registered;

            if (!Context.ExecutionContext.DeviceState.IsEklzAvailable)
                flag |= EklzFlags.Error;

            return flag;
        }
    }
}
