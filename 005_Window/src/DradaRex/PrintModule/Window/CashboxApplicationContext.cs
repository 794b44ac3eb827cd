using System;
using System.Linq;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Window
{
    /// <summary>
    /// Служба касс окна: список касс из настроек, их запуск и остановка.
    /// Работу с эмуляторами касс (DradaRexContainer) выполняют частичные методы ниже.
    /// </summary>
    internal partial class CashboxApplicationContext
    {
        private readonly IWindowCashbox window;

        public CashboxApplicationContext(IWindowCashbox window)
        {
            this.window = window;
        }

        /// <summary>Окно, которому служба сообщает о работе касс.</summary>
        public IWindowCashbox Window => window;

        /// <summary>Перечитать настройки из файла.</summary>
        public void qljmsb()
        {
            dyfmat.hweysg.ReloadSettings();
        }

        /// <summary>Запустить кассу с указанным номером; true, если она запущена.</summary>
        public bool qljmsc(string name)
        {
            var settings = dyfmat.hweysg.ykqwjp();
            if (!settings.Cashboxes.TryGetValue(name, out var cashboxSettings))
                return false;

            var started = false;
            try
            {
                StartCashbox(name, settings.Hosts, TimeSpan.FromMilliseconds(settings.NetworkTimeout), settings.Proxy, cashboxSettings, ref started);
            }
            catch (Exception ex)
            {
                nmdmip.nwbhey(ex);
            }

            if (started)
                nmdmip.nwbhfb("Cashbox {0} started", name);
            else
            {
                nmdmip.nwbhez("Cashbox {0} was not started", name);
                window?.imanek(name, CommonResource.CashboxNotRunning);
            }
            return started;
        }

        /// <summary>Остановить кассу с указанным номером.</summary>
        public void qljmsd(string name)
        {
            try
            {
                StopCashbox(name);
            }
            catch (Exception ex)
            {
                nmdmip.nwbhey(ex);
            }
            nmdmip.nwbhfb("Cashbox {0} stopped", name);
        }

        /// <summary>Кассы из настроек с портом и состоянием.</summary>
        public obgcqz[] qljmse()
        {
            return dyfmat.hweysg.ykqwjp().Cashboxes
                .Select(cashbox => new obgcqz(cashbox.Key, cashbox.Value.Emulator?.PortName, todson(cashbox.Key)))
                .ToArray();
        }

        /// <summary>Завершение программы: остановить все кассы.</summary>
        public void Exit()
        {
            todson();
        }

        /// <summary>Запущена ли касса.</summary>
        public static bool todson(string name)
        {
            var open = false;
            IsCashboxOpen(name, ref open);
            return open;
        }

        /// <summary>Остановить и удалить все кассы.</summary>
        public static void todson()
        {
            RemoveAllCashboxes();
        }

        /// <summary>Пробная печать QR-кода на принтере с указанными настройками.</summary>
        public static void todson(PrinterConfiguration printerConfiguration, EmulatorModelEnum model, QRSizeEnum qrSize)
        {
            PrintQrCode(printerConfiguration, model, qrSize);
        }

        /// <summary>Передать кассе новые учётные данные и токен.</summary>
        public static void UpdateCredentials(string name, string login, string password, string token)
        {
            var updated = false;
            UpdateCashboxCredentials(name, login, password, token, ref updated);
        }

        #region Эмуляторы касс (DradaRexContainer)

        partial void StartCashbox(string name, string[] hosts, TimeSpan requestTimeout, ProxyConfiguration proxy, CashboxSettings settings, ref bool started);

        partial void StopCashbox(string name);

        static partial void IsCashboxOpen(string name, ref bool open);

        static partial void RemoveAllCashboxes();

        static partial void PrintQrCode(PrinterConfiguration printerConfiguration, EmulatorModelEnum model, QRSizeEnum qrSize);

        static partial void UpdateCashboxCredentials(string name, string login, string password, string token, ref bool updated);

        #endregion
    }
}
