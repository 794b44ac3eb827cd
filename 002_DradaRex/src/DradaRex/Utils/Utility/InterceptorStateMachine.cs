using DradaRex.PrintModule.Core.Shtrih;

namespace DradaRex.Utils.Utility
{
    /// <summary>
    /// Таблица переходов перехватчика команд модели: pvyjpg(событие, из, в) — переход, pvyjpg(событие) — состояние после
    /// события (<see cref="TransitionNotFoundException"/>, если перехода нет), ApplyTransition(событие) — переход, pvyjpg(состояние) — новое состояние.
    /// </summary>
    internal class InterceptorStateMachine<TState, TKind> : StateMachine<TState, TKind>
    {
        public InterceptorStateMachine(TState initial)
            : base(initial)
        {
        }

        public void pvyjpg(TKind kind, TState source, TState target)
        {
            Permit(kind, source, target);
        }

        public TState pvyjpg(TKind kind)
        {
            try
            {
                return Fire(kind);
            }
            catch (StateMachineException e)
            {
                throw new TransitionNotFoundException(e.Message);
            }
        }

        public void ApplyTransition(TKind kind)
        {
            SetState(pvyjpg(kind));
        }

        public void pvyjpg(TState state)
        {
            SetState(state);
        }
    }

    /// <summary>Перехода нет: команда не к месту</summary>
    internal class TransitionNotFoundException : System.Exception
    {
        public TransitionNotFoundException(string message)
            : base(message)
        {
        }
    }
}
