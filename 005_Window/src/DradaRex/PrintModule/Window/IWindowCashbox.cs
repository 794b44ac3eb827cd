namespace DradaRex.PrintModule.Window
{
    /// <summary>Окно программы, которое запускает Program: главное окно или значок в трее для режима сервера.</summary>
    internal interface IWindowCashbox : ITrayWindow
    {
        void InitApplication(AppContext context, CashboxApplicationContext cashboxService);

        void ApplicationRun();
    }
}
