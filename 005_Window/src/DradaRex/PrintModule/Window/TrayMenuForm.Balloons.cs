using System;
using System.Windows.Forms;

namespace DradaRex.PrintModule.Window
{
    partial class TrayMenuForm
    {
        /// <inheritdoc />
        public void mjdnpg(string source, string message)
        {
            InvokeOnForm(() => ShowInfoBalloon(source, message));
        }

        /// <inheritdoc />
        public void mjdnph(string source, string message)
        {
            InvokeOnForm(() => ShowErrorBalloon(source, message));
        }

        private void InvokeOnForm(Action action)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }
}
