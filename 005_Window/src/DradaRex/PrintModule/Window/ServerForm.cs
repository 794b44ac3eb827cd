namespace DradaRex.PrintModule.Window
{
    /// <summary>Режим сервера: только значок в трее с меню.</summary>
    internal class ServerForm : TrayApplicationContext, IWindowCashbox
    {
        public void InitApplication(AppContext context, CashboxApplicationContext cashboxService)
        {
            imaneh(context, cashboxService);
        }

        public void ApplicationRun()
        {
            imanej();
        }
    }
}
