using System;
using System.Linq;
using System.Linq.Expressions;

namespace DradaRex.PrintModule.Core.Configuration
{
    partial class SettingsManager
    {
        ApplicationSettings settings;
        private readonly SettingsStorage storage = new SettingsStorage();
        static SettingsManager instance;
        public event dyfmav SettingChanged;
        private SettingsManager() { }
        public static SettingsManager Instance
        {
            get
            {
                if (instance == null) instance = new SettingsManager();
                return instance;
            }
        }

        public ApplicationSettings GetSettings()
        {
            if (settings == null)
            {
                settings = storage.Load<ApplicationSettings>(DataDirectories.ProductVersionFolder);
                if (settings == null)
                {
                    AppLog.WriteWarning(dyfmpc.keptlt("ÿþýüûúùøß×ÕÓÑÏÍËÉÇÅÇÃÁ¿½»¹·³±¯­«©§¥£¡¥©­±µ¹½", 57470));
                    settings = new ApplicationSettings();
                }
            }
            NormalizeUnitCodes(settings);
            return settings;
        }

        void NormalizeUnitCodes(ApplicationSettings settings)
        {
            foreach (var cashboxSettings in settings.Cashboxes.Values)
            {
                var unitText = cashboxSettings.Fiscalization.UnitText;
                if (NullOrEmptyExtensions.IsNullOrEmptyCollection(unitText)) continue;

                var fiscalization = cashboxSettings.Fiscalization;

                if (fiscalization.UnitCode == null)
                {
                    unitText = unitText.Trim('.', ' ');
                    var unit = MeasurementUnitCatalog.KnownUnits.FirstOrDefault(au => au.UnitShortName == unitText);

                    if (!NullOrEmptyExtensions.HasContent(unit)) continue;
                    cashboxSettings.Fiscalization = new FiscalizationSettings()
                    {
                        Login = cashboxSettings.Fiscalization.Login,
                        Password = cashboxSettings.Fiscalization.Password,
                        PaymentsMapping = cashboxSettings.Fiscalization.PaymentsMapping,
                        UnitCode = unit.OkeiCode,
                        UnitText = null
                    };
                }
            }
        }

        public ApplicationSettings ReloadSettings()
        {
            settings = null;
            return GetSettings();
        }

        public void SaveSettings(ApplicationSettings settings)
        {
            storage.Save(settings);
            this.settings = settings;
        }

        public void SetSetting<T>(Expression<Func<ApplicationSettings, T>> expression, T value)
        {
            var memberExpression = expression.Body as MemberExpression;
            if (memberExpression == null)
                throw new InvalidOperationException();

            var valueParameter = Expression.Parameter(typeof(T));
            Expression.Lambda<Action<ApplicationSettings, T>>(
                Expression.Assign(memberExpression, Expression.Convert(valueParameter, memberExpression.Type)),
                expression.Parameters.Single(),
                valueParameter
                ).Compile()(settings, value);

            SaveSettings(settings);
            OnSettingChanged(settings, memberExpression.Member.Name);
        }

        void OnSettingChanged(ApplicationSettings settings, string propertyName)
        {
            if (SettingChanged != null) SettingChanged(settings, propertyName);
        }
    }
}
