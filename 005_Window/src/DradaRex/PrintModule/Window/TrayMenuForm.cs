using System;
using System.Linq;
using System.Windows.Forms;
using AutoUpdaterDotNET;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Window
{
    internal partial class TrayMenuForm : Form, ITrayWindow, ICashboxNotifier
    {
        private CashboxApplicationContext m_CashboxService;
        private ToolTip m_ToolTip;
        private System.ComponentModel.IContainer components;
        private Button btnSettings;

        public TrayMenuForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TrayMenuForm));
            m_ToolTip = new (components);
            btnSettings = new Button();
            SuspendLayout();

            // 
            // btnSettings
            // 
            resources.ApplyResources(btnSettings, "btnSettings");
            btnSettings.Name = "btnSettings";
            m_ToolTip.SetToolTip(btnSettings, resources.GetString("btnSettings.ToolTip"));
            btnSettings.UseVisualStyleBackColor = true;
            btnSettings.Click += SettingsButton_Click;
            // 
            // TrayMenuForm
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(btnSettings);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "TrayMenuForm";
            m_ToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));

            ResumeLayout(false);
        }

        public void imaneh(
            IStartupContext dependency,
            CashboxApplicationContext cashboxService
        )
        {
            m_CashboxService = cashboxService;
        }


        #region Context menu

        private void UpdateContextMenu()
        {
            ContextMenu = TrayMenuBuilder.CreateContextMenu(m_CashboxService, this);
        }

        #endregion


        /// <inheritdoc />
        public void imanei(ApplicationSettings settings)
        {
            UpdateContextMenu();
        }


        public void imanej()
        {
            AutoUpdater.Start();

            foreach (var cashbox in SettingsManagerAccessor.CurrentManager.ykqwjp().Cashboxes.Where(cbx => cbx.Value.AutoStart)
                         .ToArray())
            {
                m_CashboxService.TryStartCashbox(cashbox.Key);
            }

            UpdateContextMenu();

            Application.Run(this);
        }

        public bool fx()
        {
            var result = MessageBox.Show(
                CommonResource.RestartNotify,
                CommonResource.Attention,
                MessageBoxButtons.YesNo
            );

            switch (result)
            {
                case DialogResult.Yes:
                    return true;

                case DialogResult.No:
                    return false;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void imanek(
            string title,
            string text
        )
        {
            ShowInfoBalloon(title, text);
        }

        public void imanel(string name)
        {
            UpdateContextMenu();
        }


        #region Event handlers

        private void SettingsButton_Click(object sender, EventArgs e)
        {
            ContextMenu.Show(this, default);
        }

        #endregion


        #region Notify balloon

        public void ShowInfoBalloon(
            string title,
            string text
        )
        {
            m_ToolTip.ToolTipTitle = title;
            m_ToolTip.ToolTipIcon = ToolTipIcon.Info;

            m_ToolTip.Show(text, this, (int) TimeSpan.FromSeconds(3).TotalMilliseconds);
        }

        public void ShowErrorBalloon(
            string title,
            string text
        )
        {
            m_ToolTip.ToolTipTitle = title;
            m_ToolTip.ToolTipIcon = ToolTipIcon.Error;

            m_ToolTip.Show(text, this, (int) TimeSpan.FromSeconds(5).TotalMilliseconds);
        }

        #endregion
    }
}
