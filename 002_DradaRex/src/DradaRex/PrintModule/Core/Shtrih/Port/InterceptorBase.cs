using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Interceptors;

namespace DradaRex.PrintModule.Core.Shtrih.Port
{
    /// <summary>Порт ФР, команды которого видит перехватчик</summary>
    internal class ShtrihPort
    {
        public ShtrihPort(ShtrihDevice device)
        {
            Device = device;
        }

        public ShtrihDevice Device { get; private set; }
    }

    /// <summary>
    /// Перехватчик, разбирающий команды порта ФР (<see cref="PrintContext.Current"/>)
    /// </summary>
    internal abstract class InterceptorBase : Interceptor
    {
        protected InterceptorBase(ShtrihPort port)
        {
            Port = port;
        }

        public ShtrihPort Port { get; private set; }

        /// <summary>Отвергает команду: ФР ответит кодом ошибки</summary>
        protected void Fail(ErrorCode code, string message = "")
        {
            throw new PrintException(code, message);
        }
    }

    /// <summary>Почему перехватчик отверг команду</summary>
    internal enum ErrorCode
    {
        UnknownCommand,
        NotSupported,
        InvalidData
    }

    /// <summary>Перехватчик отверг команду: ФР отвечает кодом ошибки</summary>
    internal class PrintException : Commands.ShtrihCommandException
    {
        private readonly string _message;

        public PrintException(ErrorCode code, string message)
            : base(code == ErrorCode.InvalidData ? ResultCode.InvalidParameterValue : ResultCode.CommandNotSupported)
        {
            _message = code + ": " + message;
        }

        public override string Message
        {
            get { return _message; }
        }
    }

    /// <summary>
    /// Состояние разбора команд ФР: переход по событию из текущего состояния (или из любого), проверка без перехода (<see cref="Fire"/>) и переход (<see cref="Commit"/>).
    /// </summary>
    internal class StateMachine<TState, TTrigger>
    {
        private readonly Dictionary<Tuple<TTrigger, TState>, TState> _transitions = new Dictionary<Tuple<TTrigger, TState>, TState>();
        private readonly Dictionary<TTrigger, TState> _anyStateTransitions = new Dictionary<TTrigger, TState>();

        public StateMachine(TState initial)
        {
            State = initial;
        }

        public TState State { get; private set; }

        /// <summary>Переход по событию из любого состояния</summary>
        public void Permit(TTrigger trigger, TState target)
        {
            _anyStateTransitions[trigger] = target;
        }

        public void Permit(TTrigger trigger, TState source, TState target)
        {
            _transitions[Tuple.Create(trigger, source)] = target;
        }

        /// <summary>Состояние после события; <see cref="StateMachineException"/>, если из текущего состояния перехода нет</summary>
        public TState Fire(TTrigger trigger)
        {
            TState target;
            if (_transitions.TryGetValue(Tuple.Create(trigger, State), out target) || _anyStateTransitions.TryGetValue(trigger, out target))
                return target;
            throw new StateMachineException(string.Format("{0} в состоянии {1}", trigger, State));
        }

        public void Commit(TTrigger trigger)
        {
            State = Fire(trigger);
        }
    }

    internal class StateMachineException : Exception
    {
        public StateMachineException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Числа строк чека: запятая или точка, пустая строка — 0</summary>
    internal static class NumberParser
    {
        public static decimal ParseDecimal(string text)
        {
            text = text.Trim().Replace(',', '.');
            return text.Length == 0 ? 0 : decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture);
        }
    }
}
