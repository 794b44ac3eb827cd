partial class fcrqwx
{
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(fcrqwx));
        lbUrl = new System.Windows.Forms.Label();
        tbUrl = new System.Windows.Forms.TextBox();
        gbFiscalization = new System.Windows.Forms.GroupBox();
        lbMapping4 = new System.Windows.Forms.Label();
        cmbMapping4 = new System.Windows.Forms.ComboBox();
        lbMapping3 = new System.Windows.Forms.Label();
        cmbMapping3 = new System.Windows.Forms.ComboBox();
        lbMapping2 = new System.Windows.Forms.Label();
        cmbMapping2 = new System.Windows.Forms.ComboBox();
        gbAuth = new System.Windows.Forms.GroupBox();
        btnSave = new System.Windows.Forms.Button();
        tbPassword = new System.Windows.Forms.TextBox();
        tbLogin = new System.Windows.Forms.TextBox();
        lbPassword = new System.Windows.Forms.Label();
        lbLogin = new System.Windows.Forms.Label();
        gbEmulator = new System.Windows.Forms.GroupBox();
        udTimeout = new System.Windows.Forms.NumericUpDown();
        lbTimeout = new System.Windows.Forms.Label();
        cbOtherPort = new System.Windows.Forms.ComboBox();
        btnAutoDetectCom = new System.Windows.Forms.Button();
        lbSpeed = new System.Windows.Forms.Label();
        cmbSpeed = new System.Windows.Forms.ComboBox();
        btnAutodetect = new System.Windows.Forms.Button();
        lbPortName = new System.Windows.Forms.Label();
        cbPort = new System.Windows.Forms.ComboBox();
        lbModel = new System.Windows.Forms.Label();
        cbModel = new System.Windows.Forms.ComboBox();
        lbPrinterIntercepting = new System.Windows.Forms.Label();
        cbInterceptor = new System.Windows.Forms.ComboBox();
        lbPrinterType = new System.Windows.Forms.Label();
        btnSaveDevicesConfig = new System.Windows.Forms.Button();
        pgPrinter = new System.Windows.Forms.PropertyGrid();
        pnPrinterType = new System.Windows.Forms.Panel();
        cbPrinterType = new System.Windows.Forms.ComboBox();
        lbPrinterTypeDescription = new System.Windows.Forms.Label();
        chbAutoStart = new System.Windows.Forms.CheckBox();
        btnSelectUpdateUri = new System.Windows.Forms.Button();
        tabControl = new System.Windows.Forms.TabControl();
        tabPage1 = new System.Windows.Forms.TabPage();
        tabPage2 = new System.Windows.Forms.TabPage();
        lbProtocolVersion = new System.Windows.Forms.Label();
        cbProtocolVersion = new System.Windows.Forms.ComboBox();
        chbResponseLag = new System.Windows.Forms.CheckBox();
        chbResetDocNumOn9999 = new System.Windows.Forms.CheckBox();
        tabPage3 = new System.Windows.Forms.TabPage();
        tabPage4 = new System.Windows.Forms.TabPage();
        cbUnitCode = new System.Windows.Forms.ComboBox();
        lbUnitCode = new System.Windows.Forms.Label();
        tabPage5 = new System.Windows.Forms.TabPage();
        chbDoNotPrintModifiersWithoutText = new System.Windows.Forms.CheckBox();
        chbPrintMarkText = new System.Windows.Forms.CheckBox();
        cbQRSize = new System.Windows.Forms.ComboBox();
        lbQRSize = new System.Windows.Forms.Label();
        chbPrintSectionText = new System.Windows.Forms.CheckBox();
        gbFiscalization.SuspendLayout();
        gbAuth.SuspendLayout();
        gbEmulator.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(udTimeout)).BeginInit();
        pnPrinterType.SuspendLayout();
        tabControl.SuspendLayout();
        tabPage1.SuspendLayout();
        tabPage2.SuspendLayout();
        tabPage3.SuspendLayout();
        tabPage4.SuspendLayout();
        tabPage5.SuspendLayout();
        SuspendLayout();
        // 
        // lbUrl
        // 
        resources.ApplyResources(lbUrl, "lbUrl");
        lbUrl.Name = "lbUrl";
        // 
        // tbUrl
        // 
        tbUrl.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        resources.ApplyResources(tbUrl, "tbUrl");
        tbUrl.Name = "tbUrl";
        tbUrl.TextChanged += tbUrl_TextChanged;
        // 
        // gbFiscalization
        // 
        resources.ApplyResources(gbFiscalization, "gbFiscalization");
        gbFiscalization.Controls.Add(lbMapping4);
        gbFiscalization.Controls.Add(cmbMapping4);
        gbFiscalization.Controls.Add(lbMapping3);
        gbFiscalization.Controls.Add(cmbMapping3);
        gbFiscalization.Controls.Add(lbMapping2);
        gbFiscalization.Controls.Add(cmbMapping2);
        gbFiscalization.Name = "gbFiscalization";
        gbFiscalization.TabStop = false;
        // 
        // lbMapping4
        // 
        resources.ApplyResources(lbMapping4, "lbMapping4");
        lbMapping4.Name = "lbMapping4";
        // 
        // cmbMapping4
        // 
        resources.ApplyResources(cmbMapping4, "cmbMapping4");
        cmbMapping4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbMapping4.FormattingEnabled = true;
        cmbMapping4.Name = "cmbMapping4";
        // 
        // lbMapping3
        // 
        resources.ApplyResources(lbMapping3, "lbMapping3");
        lbMapping3.Name = "lbMapping3";
        // 
        // cmbMapping3
        // 
        resources.ApplyResources(cmbMapping3, "cmbMapping3");
        cmbMapping3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbMapping3.FormattingEnabled = true;
        cmbMapping3.Name = "cmbMapping3";
        // 
        // lbMapping2
        // 
        resources.ApplyResources(lbMapping2, "lbMapping2");
        lbMapping2.Name = "lbMapping2";
        // 
        // cmbMapping2
        // 
        resources.ApplyResources(cmbMapping2, "cmbMapping2");
        cmbMapping2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbMapping2.FormattingEnabled = true;
        cmbMapping2.Name = "cmbMapping2";
        // 
        // gbAuth
        // 
        gbAuth.Controls.Add(btnSave);
        gbAuth.Controls.Add(tbPassword);
        gbAuth.Controls.Add(tbLogin);
        gbAuth.Controls.Add(lbPassword);
        gbAuth.Controls.Add(lbLogin);
        resources.ApplyResources(gbAuth, "gbAuth");
        gbAuth.Name = "gbAuth";
        gbAuth.TabStop = false;
        // 
        // btnSave
        // 
        resources.ApplyResources(btnSave, "btnSave");
        btnSave.Name = "btnSave";
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Click += btnSave_Click;
        // 
        // tbPassword
        // 
        resources.ApplyResources(tbPassword, "tbPassword");
        tbPassword.Name = "tbPassword";
        // 
        // tbLogin
        // 
        resources.ApplyResources(tbLogin, "tbLogin");
        tbLogin.Name = "tbLogin";
        // 
        // lbPassword
        // 
        resources.ApplyResources(lbPassword, "lbPassword");
        lbPassword.Name = "lbPassword";
        // 
        // lbLogin
        // 
        resources.ApplyResources(lbLogin, "lbLogin");
        lbLogin.Name = "lbLogin";
        // 
        // gbEmulator
        // 
        gbEmulator.Controls.Add(udTimeout);
        gbEmulator.Controls.Add(lbTimeout);
        gbEmulator.Controls.Add(cbOtherPort);
        gbEmulator.Controls.Add(btnAutoDetectCom);
        gbEmulator.Controls.Add(lbSpeed);
        gbEmulator.Controls.Add(cmbSpeed);
        gbEmulator.Controls.Add(btnAutodetect);
        gbEmulator.Controls.Add(lbPortName);
        gbEmulator.Controls.Add(cbPort);
        gbEmulator.Controls.Add(lbModel);
        resources.ApplyResources(gbEmulator, "gbEmulator");
        gbEmulator.Name = "gbEmulator";
        gbEmulator.TabStop = false;
        // 
        // udTimeout
        // 
        resources.ApplyResources(udTimeout, "udTimeout");
        udTimeout.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        udTimeout.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
        udTimeout.Name = "udTimeout";
        udTimeout.Value = new decimal(new int[] { 50, 0, 0, 0 });
        // 
        // lbTimeout
        // 
        resources.ApplyResources(lbTimeout, "lbTimeout");
        lbTimeout.Name = "lbTimeout";
        // 
        // cbOtherPort
        // 
        resources.ApplyResources(cbOtherPort, "cbOtherPort");
        cbOtherPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbOtherPort.FormattingEnabled = true;
        cbOtherPort.Name = "cbOtherPort";
        // 
        // btnAutoDetectCom
        // 
        resources.ApplyResources(btnAutoDetectCom, "btnAutoDetectCom");
        btnAutoDetectCom.Name = "btnAutoDetectCom";
        btnAutoDetectCom.UseVisualStyleBackColor = true;
        // 
        // lbSpeed
        // 
        resources.ApplyResources(lbSpeed, "lbSpeed");
        lbSpeed.Name = "lbSpeed";
        // 
        // cmbSpeed
        // 
        resources.ApplyResources(cmbSpeed, "cmbSpeed");
        cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbSpeed.FormattingEnabled = true;
        cmbSpeed.Name = "cmbSpeed";
        // 
        // btnAutodetect
        // 
        resources.ApplyResources(btnAutodetect, "btnAutodetect");
        btnAutodetect.Name = "btnAutodetect";
        btnAutodetect.UseVisualStyleBackColor = true;
        // 
        // lbPortName
        // 
        resources.ApplyResources(lbPortName, "lbPortName");
        lbPortName.Name = "lbPortName";
        // 
        // cbPort
        // 
        resources.ApplyResources(cbPort, "cbPort");
        cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbPort.FormattingEnabled = true;
        cbPort.Name = "cbPort";
        // 
        // lbModel
        // 
        resources.ApplyResources(lbModel, "lbModel");
        lbModel.Name = "lbModel";
        // 
        // cbModel
        // 
        resources.ApplyResources(cbModel, "cbModel");
        cbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbModel.FormattingEnabled = true;
        cbModel.Name = "cbModel";
        // 
        // lbPrinterIntercepting
        // 
        resources.ApplyResources(lbPrinterIntercepting, "lbPrinterIntercepting");
        lbPrinterIntercepting.Name = "lbPrinterIntercepting";
        // 
        // cbInterceptor
        // 
        resources.ApplyResources(cbInterceptor, "cbInterceptor");
        cbInterceptor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbInterceptor.FormattingEnabled = true;
        cbInterceptor.Name = "cbInterceptor";
        // 
        // lbPrinterType
        // 
        resources.ApplyResources(lbPrinterType, "lbPrinterType");
        lbPrinterType.Name = "lbPrinterType";
        // 
        // btnSaveDevicesConfig
        // 
        resources.ApplyResources(btnSaveDevicesConfig, "btnSaveDevicesConfig");
        btnSaveDevicesConfig.Name = "btnSaveDevicesConfig";
        btnSaveDevicesConfig.UseVisualStyleBackColor = true;
        btnSaveDevicesConfig.Click += btnSaveDevicesConfig_Click;
        // 
        // pgPrinter
        // 
        resources.ApplyResources(pgPrinter, "pgPrinter");
        pgPrinter.Name = "pgPrinter";
        pgPrinter.PropertySort = System.Windows.Forms.PropertySort.NoSort;
        pgPrinter.ToolbarVisible = false;
        // 
        // pnPrinterType
        // 
        pnPrinterType.Controls.Add(cbPrinterType);
        pnPrinterType.Controls.Add(lbPrinterTypeDescription);
        resources.ApplyResources(pnPrinterType, "pnPrinterType");
        pnPrinterType.Name = "pnPrinterType";
        // 
        // cbPrinterType
        // 
        resources.ApplyResources(cbPrinterType, "cbPrinterType");
        cbPrinterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbPrinterType.FormattingEnabled = true;
        cbPrinterType.Name = "cbPrinterType";
        cbPrinterType.SelectedIndexChanged += cbPrinterType_SelectedIndexChanged;
        // 
        // lbPrinterTypeDescription
        // 
        resources.ApplyResources(lbPrinterTypeDescription, "lbPrinterTypeDescription");
        lbPrinterTypeDescription.Name = "lbPrinterTypeDescription";
        // 
        // chbAutoStart
        // 
        resources.ApplyResources(chbAutoStart, "chbAutoStart");
        chbAutoStart.Name = "chbAutoStart";
        chbAutoStart.UseVisualStyleBackColor = true;
        // 
        // btnSelectUpdateUri
        // 
        resources.ApplyResources(btnSelectUpdateUri, "btnSelectUpdateUri");
        btnSelectUpdateUri.Name = "btnSelectUpdateUri";
        btnSelectUpdateUri.UseVisualStyleBackColor = true;
        btnSelectUpdateUri.Click += btnSelectUpdateUri_Click;
        // 
        // tabControl
        // 
        resources.ApplyResources(tabControl, "tabControl");
        tabControl.Controls.Add(tabPage1);
        tabControl.Controls.Add(tabPage2);
        tabControl.Controls.Add(tabPage3);
        tabControl.Controls.Add(tabPage4);
        tabControl.Controls.Add(tabPage5);
        tabControl.Multiline = true;
        tabControl.Name = "tabControl";
        tabControl.SelectedIndex = 0;
        // 
        // tabPage1
        // 
        tabPage1.Controls.Add(gbFiscalization);
        tabPage1.Controls.Add(gbAuth);
        resources.ApplyResources(tabPage1, "tabPage1");
        tabPage1.Name = "tabPage1";
        tabPage1.UseVisualStyleBackColor = true;
        // 
        // tabPage2
        // 
        tabPage2.Controls.Add(lbProtocolVersion);
        tabPage2.Controls.Add(cbProtocolVersion);
        tabPage2.Controls.Add(chbResponseLag);
        tabPage2.Controls.Add(chbResetDocNumOn9999);
        tabPage2.Controls.Add(gbEmulator);
        tabPage2.Controls.Add(lbPrinterIntercepting);
        tabPage2.Controls.Add(cbModel);
        resources.ApplyResources(tabPage2, "tabPage2");
        tabPage2.Name = "tabPage2";
        tabPage2.UseVisualStyleBackColor = true;
        // 
        // lbProtocolVersion
        // 
        resources.ApplyResources(lbProtocolVersion, "lbProtocolVersion");
        lbProtocolVersion.Name = "lbProtocolVersion";
        // 
        // cbProtocolVersion
        // 
        resources.ApplyResources(cbProtocolVersion, "cbProtocolVersion");
        cbProtocolVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbProtocolVersion.FormattingEnabled = true;
        cbProtocolVersion.Name = "cbProtocolVersion";
        // 
        // chbResponseLag
        // 
        resources.ApplyResources(chbResponseLag, "chbResponseLag");
        chbResponseLag.ForeColor = System.Drawing.Color.Red;
        chbResponseLag.Name = "chbResponseLag";
        chbResponseLag.UseVisualStyleBackColor = true;
        // 
        // chbResetDocNumOn9999
        // 
        resources.ApplyResources(chbResetDocNumOn9999, "chbResetDocNumOn9999");
        chbResetDocNumOn9999.Name = "chbResetDocNumOn9999";
        chbResetDocNumOn9999.UseVisualStyleBackColor = true;
        // 
        // tabPage3
        // 
        tabPage3.Controls.Add(pgPrinter);
        tabPage3.Controls.Add(btnSaveDevicesConfig);
        tabPage3.Controls.Add(pnPrinterType);
        resources.ApplyResources(tabPage3, "tabPage3");
        tabPage3.Name = "tabPage3";
        tabPage3.UseVisualStyleBackColor = true;
        // 
        // tabPage4
        // 
        tabPage4.Controls.Add(cbUnitCode);
        tabPage4.Controls.Add(lbUnitCode);
        tabPage4.Controls.Add(chbAutoStart);
        tabPage4.Controls.Add(cbInterceptor);
        tabPage4.Controls.Add(lbPrinterType);
        resources.ApplyResources(tabPage4, "tabPage4");
        tabPage4.Name = "tabPage4";
        tabPage4.UseVisualStyleBackColor = true;
        // 
        // cbUnitCode
        // 
        resources.ApplyResources(cbUnitCode, "cbUnitCode");
        cbUnitCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbUnitCode.FormattingEnabled = true;
        cbUnitCode.Name = "cbUnitCode";
        // 
        // lbUnitCode
        // 
        resources.ApplyResources(lbUnitCode, "lbUnitCode");
        lbUnitCode.Name = "lbUnitCode";
        // 
        // tabPage5
        // 
        tabPage5.Controls.Add(chbDoNotPrintModifiersWithoutText);
        tabPage5.Controls.Add(chbPrintMarkText);
        tabPage5.Controls.Add(cbQRSize);
        tabPage5.Controls.Add(lbQRSize);
        tabPage5.Controls.Add(chbPrintSectionText);
        resources.ApplyResources(tabPage5, "tabPage5");
        tabPage5.Name = "tabPage5";
        tabPage5.UseVisualStyleBackColor = true;
        // 
        // chbDoNotPrintModifiersWithoutText
        // 
        resources.ApplyResources(chbDoNotPrintModifiersWithoutText, "chbDoNotPrintModifiersWithoutText");
        chbDoNotPrintModifiersWithoutText.Name = "chbDoNotPrintModifiersWithoutText";
        chbDoNotPrintModifiersWithoutText.UseVisualStyleBackColor = true;
        // 
        // chbPrintMarkText
        // 
        resources.ApplyResources(chbPrintMarkText, "chbPrintMarkText");
        chbPrintMarkText.Checked = true;
        chbPrintMarkText.CheckState = System.Windows.Forms.CheckState.Checked;
        chbPrintMarkText.Name = "chbPrintMarkText";
        chbPrintMarkText.UseVisualStyleBackColor = true;
        // 
        // cbQRSize
        // 
        resources.ApplyResources(cbQRSize, "cbQRSize");
        cbQRSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbQRSize.FormattingEnabled = true;
        cbQRSize.Name = "cbQRSize";
        // 
        // lbQRSize
        // 
        resources.ApplyResources(lbQRSize, "lbQRSize");
        lbQRSize.Name = "lbQRSize";
        // 
        // chbPrintSectionText
        // 
        resources.ApplyResources(chbPrintSectionText, "chbPrintSectionText");
        chbPrintSectionText.Checked = true;
        chbPrintSectionText.CheckState = System.Windows.Forms.CheckState.Checked;
        chbPrintSectionText.Name = "chbPrintSectionText";
        chbPrintSectionText.UseVisualStyleBackColor = true;
        // 
        // fcrqwx control
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tabControl);
        Controls.Add(btnSelectUpdateUri);
        Controls.Add(tbUrl);
        Controls.Add(lbUrl);
        Name = "fcrqwx";
        gbFiscalization.ResumeLayout(false);
        gbFiscalization.PerformLayout();
        gbAuth.ResumeLayout(false);
        gbAuth.PerformLayout();
        gbEmulator.ResumeLayout(false);
        gbEmulator.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(udTimeout)).EndInit();
        pnPrinterType.ResumeLayout(false);
        pnPrinterType.PerformLayout();
        tabControl.ResumeLayout(false);
        tabPage1.ResumeLayout(false);
        tabPage2.ResumeLayout(false);
        tabPage2.PerformLayout();
        tabPage3.ResumeLayout(false);
        tabPage4.ResumeLayout(false);
        tabPage4.PerformLayout();
        tabPage5.ResumeLayout(false);
        tabPage5.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lbUrl;
    private System.Windows.Forms.TextBox tbUrl;
    private System.Windows.Forms.GroupBox gbFiscalization;
    private System.Windows.Forms.ComboBox cmbMapping4;
    private System.Windows.Forms.ComboBox cmbMapping3;
    private System.Windows.Forms.ComboBox cmbMapping2;
    private System.Windows.Forms.GroupBox gbAuth;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.TextBox tbPassword;
    private System.Windows.Forms.TextBox tbLogin;
    private System.Windows.Forms.GroupBox gbEmulator;
    private System.Windows.Forms.NumericUpDown udTimeout;
    private System.Windows.Forms.ComboBox cbOtherPort;
    private System.Windows.Forms.Button btnAutoDetectCom;
    private System.Windows.Forms.ComboBox cmbSpeed;
    private System.Windows.Forms.Button btnAutodetect;
    private System.Windows.Forms.ComboBox cbPort;
    private System.Windows.Forms.ComboBox cbModel;
    private System.Windows.Forms.ComboBox cbInterceptor;
    private System.Windows.Forms.Button btnSaveDevicesConfig;
    private System.Windows.Forms.PropertyGrid pgPrinter;
    private System.Windows.Forms.Panel pnPrinterType;
    private System.Windows.Forms.ComboBox cbPrinterType;
    private System.Windows.Forms.CheckBox chbAutoStart;
    private System.Windows.Forms.Button btnSelectUpdateUri;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.TabPage tabPage4;
    private System.Windows.Forms.TabPage tabPage5;
    private System.Windows.Forms.ComboBox cbProtocolVersion;
    private System.Windows.Forms.CheckBox chbResponseLag;
    private System.Windows.Forms.CheckBox chbResetDocNumOn9999;
    private System.Windows.Forms.ComboBox cbQRSize;
    private System.Windows.Forms.ComboBox cbUnitCode;
    private System.Windows.Forms.CheckBox chbPrintMarkText;
    private System.Windows.Forms.CheckBox chbDoNotPrintModifiersWithoutText;

    private System.Windows.Forms.Label lbMapping4;
    private System.Windows.Forms.Label lbMapping3;
    private System.Windows.Forms.Label lbMapping2;
    private System.Windows.Forms.Label lbPassword;
    private System.Windows.Forms.Label lbLogin;
    private System.Windows.Forms.Label lbTimeout;
    private System.Windows.Forms.Label lbSpeed;
    private System.Windows.Forms.Label lbPortName;
    private System.Windows.Forms.Label lbModel;
    private System.Windows.Forms.Label lbPrinterIntercepting;
    private System.Windows.Forms.Label lbPrinterType;
    private System.Windows.Forms.Label lbPrinterTypeDescription;
    private System.Windows.Forms.CheckBox chbPrintSectionText;
    private System.Windows.Forms.Label lbProtocolVersion;
    
    private System.Windows.Forms.Label lbQRSize;
    private System.Windows.Forms.Label lbUnitCode;
}
