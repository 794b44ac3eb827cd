/*
 * Maps a trigger to a target state, either from one specific source state or from any state, and
 * applies these transitions to a single current state. Fire only computes the target: it looks up
 * the (trigger, current state) pair first and falls back to the any-state entry. Commit stores
 * that result. Every alias method delegates to Permit, Fire or Commit, or assigns the state
 * directly. Transitions must be registered before they are fired, and registering the same key
 * again replaces the earlier target.
 */
using System;
using System.Collections.Generic;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Состояние разбора команд ФР перехватчиком: переход по событию из текущего состояния (или из любого), проверка без перехода (<see cref="Fire"/>) и переход (<see cref="Commit"/>).
    /// Перехватчики зовут эти же операции своими именами: Add/AddTransition/Configure/TransitionMap/Transition(событие, состояние) — Permit, CheckNextState/GetNextState/Transition/GetState — Fire, MoveNext/RunAction/ProcessState — Commit, Reset/ChangeState/SetState — новое состояние.
    /// </summary>
    internal class StateMachine<TState, TTrigger>
    {
        /// <summary>
        /// Keyed by (trigger, source) tuples. Tuple equality compares the components, so a new
        /// Tuple.Create built for a lookup finds an entry registered earlier.
        /// </summary>
        private readonly Dictionary<Tuple<TTrigger, TState>, TState> _transitions = new Dictionary<Tuple<TTrigger, TState>, TState>();
        /// <summary>
        /// Fallback table, consulted only when no source-specific entry matches the current state.
        /// </summary>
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
            // Specific entries win over any-state ones. With Permit(X, A, B) and Permit(X, C),
            // firing X in state A gives B, and firing it in any other state gives C.
            if (_transitions.TryGetValue(Tuple.Create(trigger, State), out target) || _anyStateTransitions.TryGetValue(trigger, out target))
                return target;
            // The message carries the trigger and the current state. State is unchanged because
            // nothing has been assigned yet.
            throw new StateMachineException(string.Format("{0} в состоянии {1}", trigger, State));
        }

        public void Commit(TTrigger trigger)
        {
            // If Fire throws, the assignment never runs, so a rejected trigger keeps the old
            // state.
            State = Fire(trigger);
        }

        public void Add(TTrigger trigger, TState target)
        {
            Permit(trigger, target);
        }

        public void Add(TTrigger trigger, TState source, TState target)
        {
            Permit(trigger, source, target);
        }

        public void Configure(TTrigger trigger, TState target)
        {
            Permit(trigger, target);
        }

        public void Configure(TTrigger trigger, TState source, TState target)
        {
            Permit(trigger, source, target);
        }

        public TState CheckNextState(TTrigger trigger)
        {
            return Fire(trigger);
        }

        public TState GetNextState(TTrigger trigger)
        {
            return Fire(trigger);
        }

        public void MoveNext(TTrigger trigger)
        {
            Commit(trigger);
        }

        public void RunAction(TTrigger trigger)
        {
            Commit(trigger);
        }

        public void AddTransition(TTrigger trigger, TState target)
        {
            Permit(trigger, target);
        }

        public void AddTransition(TTrigger trigger, TState source, TState target)
        {
            Permit(trigger, source, target);
        }

        public TState Transition(TTrigger trigger)
        {
            return Fire(trigger);
        }

        /// <summary>
        /// Although it shares the Transition name, this two-argument overload registers an
        /// any-state transition; it does not fire one.
        /// </summary>
        public void Transition(TTrigger trigger, TState target)
        {
            Permit(trigger, target);
        }

        /// <summary>
        /// Sets the state directly without consulting either transition table. Reset and
        /// ChangeState do the same.
        /// </summary>
        public void SetState(TState state)
        {
            State = state;
        }

        public void TransitionMap(TTrigger trigger, TState target)
        {
            Permit(trigger, target);
        }

        public void TransitionMap(TTrigger trigger, TState source, TState target)
        {
            Permit(trigger, source, target);
        }

        public TState GetState(TTrigger trigger)
        {
            return Fire(trigger);
        }

        public void ProcessState(TTrigger trigger)
        {
            Commit(trigger);
        }

        public void Reset(TState state)
        {
            State = state;
        }

        public void ChangeState(TState state)
        {
            State = state;
        }
    }

    /// <summary>
    /// Adds nothing to the base class; the constructor only passes the initial state through.
    /// </summary>
    internal class SimpleStateMachine<TState, TTrigger> : StateMachine<TState, TTrigger>
    {
        public SimpleStateMachine(TState initial)
            : base(initial)
        {
        }
    }

    internal class EnumStateMachine<TState, TTrigger> : StateMachine<TState, TTrigger>
    {
        public EnumStateMachine(TState initial)
            : base(initial)
        {
        }
    }

    /// <summary>Перехода нет: команда не к месту, ФР отвечает 0x33, если перехватчик не ответит иначе</summary>
    internal class StateMachineException : Exceptions.StatesMachineException
    {
        public StateMachineException(string message)
            : base(message)
        {
        }
    }
}
