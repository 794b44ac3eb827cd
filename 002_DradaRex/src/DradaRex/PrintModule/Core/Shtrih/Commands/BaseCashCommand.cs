using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Базовая команда ККМ, формирующая ответ из кода ошибки и порядкового номера оператора.
    /// </summary>
    internal abstract class BaseCashCommand<TKkm> : BaseCommand<TKkm>, ICashCommand
        where TKkm : ShtrihKkm
    {
        private CommandResult m_Result;

        protected abstract CommandResult BuildGetResult();

        protected BaseCashCommand(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
            SupportedSubModes.AddItem(KkmMode.Ready);
        }

        /// <summary>
        /// Результат выполнения команды
        /// </summary>
        public CommandResult Result
        {
            get { return m_Result; }
            protected set { m_Result = value; }
        }

        /// <summary>
        /// Имеются чековые данные в операционном буфере
        /// </summary>
        public virtual Boolean SetupCash { get { return true; } }

        protected override CashDesc BuildResponse()
        {
            return new CashDesc(Request.CommandCode, new Byte[] { Result.ErrorCode, Kkm.OperatorNumber });
        }

        protected CommandResult BuildResultSafe()
        {
            try
            {
                return BuildGetResult();
            }
            catch (KkmException ex)
            {
                Log.Error("" + ex);
                return new CommandResult
                {
                    ErrorCode = KkmErrors.GetErrorCode(ex).GetValueOrDefault(ErrorCodes.UnknownError.Code)
                };
            }
            catch (Exception ex)
            {
                Log.Error("" + ex);
                return new CommandResult { ErrorCode = ErrorCodes.UnknownError.Code };
            }
        }
    }
}
