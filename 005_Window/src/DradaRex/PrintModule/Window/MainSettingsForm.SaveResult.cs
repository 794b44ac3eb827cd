using System;
using System.Windows.Forms;
using DradaRex.PrintModule.Core.Configuration;

namespace DradaRex.PrintModule.Window
{
    internal partial class MainSettingsForm
    {
        /// <summary>
        /// Под Mono кнопка с DialogResult = OK закрывает окно ещё до обработчика Click, и сброс DialogResult в None
        /// при ошибке проверки окна уже не удерживает. Поэтому окно закрывается с OK, только когда настройки сохранены.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            var saved = false;
            dyfmav onSaved = (settings, name) => saved = true;
            ApplicationConfigurationManager.Instance.ValueChanged += onSaved;
            FormClosed += (sender, args) => ApplicationConfigurationManager.Instance.ValueChanged -= onSaved;
            saveSettingsButton.DialogResult = DialogResult.None;
            saveSettingsButton.Click += (sender, args) =>
            {
                if (saved)
                    DialogResult = DialogResult.OK;
            };
            base.OnLoad(e);
        }
    }
}
