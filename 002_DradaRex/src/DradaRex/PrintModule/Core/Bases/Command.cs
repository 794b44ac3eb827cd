using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.LowFunctions;
using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.Core.Shtrih.Commands;

namespace DradaRex.PrintModule.Core.Bases
{
    /// <summary>
    /// Встроенная команда ФР с параметрами после пароля (<see cref="ExtractParams"/>); ответ по умолчанию — код ошибки и номер оператора.
    /// </summary>
    internal abstract class Command : SimpleReportCommand<ResponseCollection>
    {
        protected Command(CommandQueue queue, MessageOut data)
            : base(queue, data)
        {
        }

        public override ShtrihCommandStruct Execute()
        {
            try
            {
                return base.Execute();
            }
            catch (ShtrihCommandException e)
            {
                return new ShtrihCommandStruct(Request, e.ResultCode);
            }
        }

        protected override void ExecuteCase()
        {
            ExtractParams();
            base.ExecuteCase();
        }

        /// <summary>Читает параметры, идущие за паролем</summary>
        protected virtual void ExtractParams()
        {
        }

        /// <summary>Следующий байт после пароля</summary>
        protected byte ExtractIntFromPassword()
        {
            return Device.GetByte();
        }

        /// <summary>Оставшиеся байты после пароля</summary>
        protected byte[] ExtractBytesFromPassword()
        {
            return Device.GetBytes();
        }

        protected override MessageOut GetAnswer()
        {
            return new MessageOut(data.Command, new Payload().Add(Messages.NoError.Code).Add(Response.OperatorNumber).Bytes);
        }
    }
}
