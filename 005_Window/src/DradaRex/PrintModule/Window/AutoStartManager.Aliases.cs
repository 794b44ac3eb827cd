namespace DradaRex.PrintModule.Window
{
    /// <summary>Имена, под которыми автозапуск зовёт окно настроек (AutorunHelper).</summary>
    partial class AutoStartManager
    {
        public void EnableAutorun() => EnableAutoStart();

        public void DisableAutorun() => DisableAutoStart();
    }
}
