namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>Состояние разбора команд под именами перехватчика MasterPOS: AddMachineRule — Permit, Move — Commit</summary>
    internal class MachineType<TState, TTrigger> : StateMachine<TState, TTrigger>
    {
        public MachineType(TState initial)
            : base(initial)
        {
        }

        public void AddMachineRule(TTrigger trigger, TState source, TState target)
        {
            Permit(trigger, source, target);
        }

        public void Move(TTrigger trigger)
        {
            Commit(trigger);
        }
    }
}
