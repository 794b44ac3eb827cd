using System;
using System.Linq;
using DradaRex.PrintModule.Core;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Window
{
    /// <summary>
    /// Служба касс окна: список касс из настроек, их запуск и остановка через DradaRexContainer.
    /// </summary>
    internal class CashboxApplicationContext
    {
        private readonly IWindowCashbox window;

        public CashboxApplicationContext(IWindowCashbox window)
        {
            this.window = window;
        }

        /// <summary>Окно, которому служба сообщает о работе касс.</summary>
        public IWindowCashbox Window => window;

        /// <summary>Перечитать настройки из файла.</summary>
        public void ReloadCashboxSettings()
        {
            SettingsManagerAccessor.CurrentManager.ReloadSettings();
        }

        /// <summary>Запустить кассу с указанным номером; true, если она запущена.</summary>
        public bool TryStartCashbox(string name)
        {
            var settings = SettingsManagerAccessor.CurrentManager.ykqwjp();
            if (!settings.Cashboxes.TryGetValue(name, out var cashboxSettings))
                return false;

            var started = false;
            try
            {
                started = DradaRexContainer.Start(name, settings.Hosts, TimeSpan.FromMilliseconds(settings.NetworkTimeout), settings.Proxy, cashboxSettings, (source, message) => window?.imanek(source, message));
            }
            catch (Exception ex)
            {
                AppLog.nwbhey(ex);
            }

            if (started)
                AppLog.WriteInfo("Cashbox {0} started", name);
            else
            {
                AppLog.WriteWarning("Cashbox {0} was not started", name);
                window?.imanek(name, CommonResource.CashboxNotRunning);
            }
            return started;
        }

        /// <summary>Остановить кассу с указанным номером.</summary>
        public void StopCashbox(string name)
        {
            try
            {
                if (DradaRexContainer.IsOpen(name))
                    DradaRexContainer.Remove(name);
            }
            catch (Exception ex)
            {
                AppLog.nwbhey(ex);
            }
            AppLog.WriteInfo("Cashbox {0} stopped", name);
        }

        /// <summary>Кассы из настроек с портом и состоянием.</summary>
        public CashboxMenuEntry[] GetCashboxMenuEntries()
        {
            return SettingsManagerAccessor.CurrentManager.ykqwjp().Cashboxes
                .Select(cashbox => new CashboxMenuEntry(cashbox.Key, cashbox.Value.Emulator?.PortName, CashboxContainerFacade.todson(cashbox.Key)))
                .ToArray();
        }

        /// <summary>Завершение программы: остановить все кассы.</summary>
        public void Exit()
        {
            CashboxContainerFacade.todson();
        }
    }
}
