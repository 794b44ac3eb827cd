using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Interceptors;
using DradaRex.PrintModule.Core.Shtrih.Port;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Перехватчики кассы (<see cref="InterceptorsRegistry"/>): создаются при старте кассы по её типу перехватчика
    /// и видят каждую команду до её выполнения.
    /// </summary>
    internal partial class ShtrihDevice
    {
        private readonly InterceptorsRegistry _interceptors = new InterceptorsRegistry();
        private PrintContext _printContext;

        /// <summary>Перехватчики кассы</summary>
        public InterceptorsRegistry Interceptors
        {
            get { return _interceptors; }
        }

        private void InitializeInterceptors()
        {
            _printContext = new PrintContext(this);
            _interceptors.Initialize(new InterceptorContext(InterceptorType, this));
        }

        /// <summary>Ответ команды, которую перехватчик выполнил сам (null: её выполняет ФР)</summary>
        public ShtrihCommandStruct Answer { get; set; }

        /// <summary>
        /// Отдаёт команду перехватчикам; ответ с кодом ошибки, если перехватчик её отверг, ответ команды, если перехватчик её выполнил, иначе null.
        /// Команду, пароль которой (первые 4 байта, как их проверяют семейства команд) не подходит ни одному оператору, перехватчики не видят: она сама отвечает 4F.
        /// </summary>
        private ShtrihCommandStruct Intercept(ShtrihCommand command)
        {
            if (FindOperator(command.Request) == null)
                return null;
            PrintContext.Current = _printContext;
            _printContext.CurrentCommand = _printContext.View(command);
            Answer = null;
            try
            {
                foreach (var interceptor in _interceptors.Interceptors)
                    interceptor.Intercept(_printContext.CurrentCommand);
                return Answer;
            }
            catch (ShtrihCommandException e)
            {
                AppLog.WriteWarning("Перехватчик отверг команду 0x{0:X2}: {1}", command.Request.CommandCode, e.Message);
                return new ShtrihCommandStruct(command.Request, e.ResultCode);
            }
        }
    }
}
