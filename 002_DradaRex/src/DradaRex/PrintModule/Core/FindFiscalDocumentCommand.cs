/*
 * Handles command 0xFF0A by parsing an operator password request and, in any mode, replying with
 * success followed by three bytes for the document type and two number bytes.
 */
namespace DradaRex.PrintModule.Core
{
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Найти фискальный документ по номеру
    /// </summary>
    /// <since>1.16</since>
    [Command(0xFF0A, "Найти фискальный документ по номеру", InterceptorType.None, "1.16")]
    class FindFiscalDocumentCommand : CommandHandler<OperatorPasswordRequest>
    {
        public FindFiscalDocumentCommand(DeviceContext context, ProtocolFrame request) : base(context, request)
        {
            Options.Add(DeviceMode.Any);
        }

        protected override ProtocolFrame BuildResponse()
        {
            // All three fields are fixed at zero, so the request contents never affect the reply.
            byte documentType = 0;
            byte documentNumber1 = 0;
            byte documentNumber2 = 0;

            return new ProtocolFrame(Context.Protocol, Context.CreateAnswer(ResultCodes.Common.Success)
                .Append(documentType)
                .Append(documentNumber1)
                .Append(documentNumber2)
                .ToArray());
        }
    }
}
