using System;
using System.Windows.Forms;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Window
{
    public class StatusForm : Form
    {
        private readonly string m_CashboxName;
        private System.ComponentModel.IContainer components;
        private Button btnOk;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label m_StateLabel;
        private Label m_ModeLabel;
        private Label m_ModeInfoLabel;
        private Label m_OfflineTimeLabel;
        private Label m_OfflineTimeInfoLabel;
        private Button m_ShowLogsButton;

        public StatusForm(string cashboxName)
        {
            m_CashboxName = cashboxName;

            InitializeComponent();
        }

        #region Event handlers

        private void StatusForm_Load(object sender, EventArgs e)
        {
            var state = Core.DradaRexContainer.GetDiagnosticInformation(m_CashboxName);

            m_StateLabel.Text = state.IsOnline ? CommonResource.Running : CommonResource.Stopped;
            m_ModeLabel.Text = state.WorkMode.GetDisplayName();
            m_ModeInfoLabel.Text = state.ModeChangedDateTime.ToString();

            m_OfflineTimeLabel.Visible = m_OfflineTimeInfoLabel.Visible = state.WorkMode == WorkModeEnum.Offline;
            if (state.ModeChangedDateTime.HasValue && state.WorkMode == WorkModeEnum.Offline)
            {
                var currentTime = DateTime.Now;
                var offlineTime = currentTime - state.ModeChangedDateTime.Value;

                m_OfflineTimeLabel.Text = string.Format(CommonResource.OfflineTime,
                    (int) offlineTime.TotalHours, offlineTime.Minutes);
            }

            m_ShowLogsButton.Enabled = state.QueueSize > 0;
        }

        private void ShowLogsButton_Click(object sender, EventArgs e)
        {
            var logDir = CashboxContainerFacade.todson(m_CashboxName) ? Log.Folder : null;
            if (string.IsNullOrEmpty(logDir))
            {
                MessageBox.Show(CommonResource.CashboxNotRunning, CommonResource.Warning, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(logDir, CommonResource.Warning, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region Auto-generated Windows Form Designer code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusForm));
            btnOk = new Button();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            m_StateLabel = new Label();
            m_ModeLabel = new Label();
            m_ModeInfoLabel = new Label();
            m_OfflineTimeLabel = new Label();
            m_OfflineTimeInfoLabel = new Label();
            m_ShowLogsButton = new Button();
            SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // m_StateLabel
            // 
            resources.ApplyResources(m_StateLabel, "m_StateLabel");
            m_StateLabel.Name = "m_StateLabel";
            // 
            // m_ModeLabel
            // 
            resources.ApplyResources(m_ModeLabel, "m_ModeLabel");
            m_ModeLabel.Name = "m_ModeLabel";
            // 
            // m_ModeInfoLabel
            // 
            resources.ApplyResources(m_ModeInfoLabel, "m_ModeInfoLabel");
            m_ModeInfoLabel.Name = "m_ModeInfoLabel";
            // 
            // m_OfflineTimeLabel
            // 
            resources.ApplyResources(m_OfflineTimeLabel, "m_OfflineTimeLabel");
            m_OfflineTimeLabel.Name = "m_OfflineTimeLabel";
            // 
            // m_OfflineTimeInfoLabel
            // 
            resources.ApplyResources(m_OfflineTimeInfoLabel, "m_OfflineTimeInfoLabel");
            m_OfflineTimeInfoLabel.Name = "m_OfflineTimeInfoLabel";
            // 
            // m_ShowLogsButton
            // 
            resources.ApplyResources(m_ShowLogsButton, "m_ShowLogsButton");
            m_ShowLogsButton.Name = "m_ShowLogsButton";
            m_ShowLogsButton.UseVisualStyleBackColor = true;
            m_ShowLogsButton.Click += ShowLogsButton_Click;
            // 
            // StatusForm
            // 
            AcceptButton = btnOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;

            Controls.Add(m_ShowLogsButton);
            Controls.Add(m_OfflineTimeLabel);
            Controls.Add(m_OfflineTimeInfoLabel);
            Controls.Add(m_ModeInfoLabel);
            Controls.Add(m_ModeLabel);
            Controls.Add(m_StateLabel);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "StatusForm";
            ShowInTaskbar = false;

            Load += StatusForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
