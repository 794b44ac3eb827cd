/*
 * Handles command 0xFF03 by reporting a validity date one year after the current local date,
 * followed by two fixed bytes.
 */
namespace DradaRex.PrintModule.Core
{
    using DradaRex.PrintModule.Core.Shtrih.Enums;
    using System;
    using System.Globalization;

    /// <summary>
    /// Запрос срока действия ФН
    /// </summary>
    /// <since>1.16</since>
    [Command(0xFF03, "Запрос срока действия ФН", InterceptorType.None, "1.16")]
    class FiscalStorageValidityCommand : CommandHandler
    {
        public FiscalStorageValidityCommand(DeviceContext context, ProtocolFrame request)
            : base(context, request)
        {
            Options.Add(DeviceMode.Any);
        }

        protected override ProtocolFrame BuildResponse()
        {
            DateTime currentDate = DateTime.Now;
            
            // AddYears moves 29 February to 28 February of the following year.
            DateTime fnValidityDate = currentDate.AddYears(1);

            // The date is sent as year-in-century, month and day. Substring(2, 2) takes the last
            // two digits of a four-digit year and parses them as decimal, so a year ending in 31
            // becomes byte 31, not 0x31.
            byte[] fnValidityDateBytes = new byte[]
            {
                Convert.ToByte(fnValidityDate.Year.ToString(CultureInfo.InvariantCulture).Substring(2, 2)),
                (byte) fnValidityDate.Month,
                (byte) fnValidityDate.Day
            };

            // The first byte is always 99 and the count byte is always 0.
            byte notEnoughParams = 99;

            byte countOfParams = 0;

            return new ProtocolFrame(Context.Protocol, Context.CreateAnswer(ResultCodes.Common.Success)
                .Append(fnValidityDateBytes)
                .Append(notEnoughParams)
                .Append(countOfParams)
                .ToArray());
        }
    }
}
