using System;
using System.Text.RegularExpressions;
using DradaRex.PrintModule.Core.Shtrih.Tokens;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptor
{
    /// <summary>
    /// Перехватчик печати текста: команда ФР приходит к нему элементом печатного документа (<see cref="Document.PrintDocument"/>),
    /// собранный им чек (<see cref="Document.DocumentReceipt.Builder"/>) при оплате становится чеком ФР. Команду выполняет ФР.
    /// </summary>
    internal abstract class PrintTextInterceptor : Interceptors.Interceptor
    {
        protected readonly Document.PrintDocument doc;

        protected PrintTextInterceptor(Document.PrintDocument aDoc)
        {
            doc = aDoc;
        }

        public abstract void Process(IPrintToken token);

        public override void Intercept(Models.ShtrihCommand command)
        {
            var token = doc.Receive(command);
            if (token != null)
                Process(token);
        }

        /// <summary>Отвергает элемент: ФР отвечает кодом ошибки</summary>
        protected void SetResultCode(byte code)
        {
            throw new CommandExecutionException(code, "0x" + code.ToString("X2"));
        }
    }

    /// <summary>Таблица переходов перехватчика печати текста: нет перехода — <see cref="MiniFSMException"/></summary>
    internal class MiniFSMTable<TState, TSignal> : StateMachine<TState, TSignal>
    {
        public MiniFSMTable(TState initial)
            : base(initial)
        {
        }

        public TState CurrentState
        {
            get { return State; }
        }

        public void Register(TSignal signal, TState source, TState target)
        {
            Permit(signal, source, target);
        }

        public new TState GetNextState(TSignal signal)
        {
            try
            {
                return Fire(signal);
            }
            catch (StateMachineException e)
            {
                throw new MiniFSMException(e.Message);
            }
        }

        public void Signal(TSignal signal)
        {
            Commit(signal);
        }
    }

    internal class MiniFSMException : Exception
    {
        public MiniFSMException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Перехватчик отверг команду: ФР отвечает кодом ошибки</summary>
    internal class CommandExecutionException : Commands.ShtrihCommandException
    {
        public CommandExecutionException(byte code, string message)
            : base(code == ResultCodes.CommandNotSupported ? Enums.ResultCode.CommandNotSupported : Enums.ResultCode.InvalidParameterValue, message)
        {
        }
    }
}
