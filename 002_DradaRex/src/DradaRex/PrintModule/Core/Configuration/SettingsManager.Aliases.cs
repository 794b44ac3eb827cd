using System;
using System.Linq;
using System.Linq.Expressions;

namespace DradaRex.PrintModule.Core.Configuration
{
    /// <summary>
    /// Имена, под которыми менеджер настроек зовут модуль печати и окно:
    /// SettingsManagerAccessor.CurrentManager (ykqwjp/SaveApplicationSettings), ApplicationConfigurationManager, ApplicationSettingsStorage, App.Container.AppSettings.
    /// </summary>
    partial class SettingsManager
    {
        /// <summary>Сообщение об изменении настроек приложения целиком (окно настроек).</summary>
        public const string ApplicationSettingsChangedMessage = "ApplicationSettingsChanged";

        /// <summary>Сообщение об изменении набора касс.</summary>
        public const string CashNumberChangedMessage = "CashNumberChanged";

        public event dyfmav ValueChanged
        {
            add { SettingChanged += value; }
            remove { SettingChanged -= value; }
        }

        public ApplicationSettings GetValue() => GetSettings();

        public ApplicationSettings Get() => GetSettings();

        public ApplicationSettings ykqwjp() => GetSettings();

        public void SaveApplicationSettings(ApplicationSettings settings) => SaveSettings(settings);

        public void ykqwjp<T>(Expression<Func<ApplicationSettings, T>> expression, T value) => SetSetting(expression, value);

        public ApplicationSettings GetApplicationConfiguration() => GetSettings();

        public void SetApplicationConfiguration<T>(Expression<Func<ApplicationSettings, T>> expression, T value) => SetSetting(expression, value);

        /// <summary>
        /// Сохраняет настройки, заданные в окне настроек, и извещает подписчиков.
        /// Время принудительного обновления приходит из облака, а не из окна: оно сохраняется.
        /// </summary>
        public void SetApplicationConfiguration(ApplicationSettings newSettings)
        {
            var previous = GetSettings();
            if (newSettings.ForcedUpdateTime == null)
                newSettings.ForcedUpdateTime = previous.ForcedUpdateTime;
            var cashboxesChanged = !previous.Cashboxes.Keys.OrderBy(k => k).SequenceEqual(newSettings.Cashboxes.Keys.OrderBy(k => k));

            SaveSettings(newSettings);

            OnSettingChanged(newSettings, ApplicationSettingsChangedMessage);
            if (cashboxesChanged)
                OnSettingChanged(newSettings, CashNumberChangedMessage);
        }
    }
}
