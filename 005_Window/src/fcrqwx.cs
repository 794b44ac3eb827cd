using System.Linq;

internal partial class fcrqwx : System.Windows.Forms.UserControl
{
    public fcrqwx()
    {
        InitializeComponent();
    }

    public DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum[] ExcludedPrinterTypes
    {
        get
        {
            return new[]
            {
                DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.Emulator,
                DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.File,
                DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.PortFpg1000
            };
        }
    }

    public string Url { get; private set; }

    public event StatusEventHandler RestartNeeded;
    public event DataEventHandler AutoUpdateSource;
    public void LoadSettings(string url, DradaRex.PrintModule.Core.Configuration.CashboxSettings cashboxSettings)
    {
        InitControls(cashboxSettings);
        tbUrl.Text = url;
        tbLogin.Text = cashboxSettings.Fiscalization.Login;
        tbPassword.Text = cashboxSettings.Fiscalization.Password;
        cbModel.SelectedItem = cashboxSettings.Emulator.Model;
        if (cashboxSettings.Fiscalization.PaymentsMapping != null)
        {
            cmbMapping2.SelectedItem = cashboxSettings.Fiscalization.PaymentsMapping.PaymentType2.Type;
            cmbMapping3.SelectedItem = cashboxSettings.Fiscalization.PaymentsMapping.PaymentType3.Type;
            cmbMapping4.SelectedItem = cashboxSettings.Fiscalization.PaymentsMapping.PaymentType4.Type;
        }
        udTimeout.Text = cashboxSettings.Emulator.Timeout.ToString();
        LoadPrinterSettings(cashboxSettings.Devices.Printer.Type, cashboxSettings.Devices.Printer.Properties);
        chbAutoStart.Checked = cashboxSettings.AutoStart;
        chbResetDocNumOn9999.Checked = cashboxSettings.Emulator.ResetDocumentNumberOn9999;
        chbResponseLag.Checked = cashboxSettings.Emulator.ImmediateResponse.GetValueOrDefault();
        LoadPrintingFormatSettings(cashboxSettings.Printing);
    }

    private void LoadPrintingFormatSettings(DradaRex.PrintModule.Core.Configuration.PrintingFormatSettings settings)
    {
        if (settings == null)
        {
            return;
        }
        chbPrintSectionText.Checked = settings.PrintSectionText;
        chbPrintMarkText.Checked = settings.PrintMarkText;
        chbDoNotPrintModifiersWithoutText.Checked = settings.HideModifiersWithoutText;
    }
    private IEmulatorPortIterator GetAutodetectRepository()
    {
        if (RuntimePlatform.IsRunningOnMono)
        {
            return new SerialPortIterator();
        }

        try
        {
            return new Com0ComPortIterator();
        }
        catch (System.Exception ex)
        {
            AppLog.nwbhey(ex);

            return new SerialPortIterator();
        }
    }

    private void LoadPrinterSettings(DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum printerType, DradaRex.PrintModule.Devices.Drivers.IPrinterSettings printerSettings)
    {
        cbPrinterType.SelectedItem = printerType;
        pgPrinter.SelectedObject = printerSettings ?? ResolvePrinterSettings(printerType);
        pgPrinter.Visible = pgPrinter.SelectedObject != null;
        pgPrinter.ExpandAllGridItems();
    }

    private DradaRex.PrintModule.Devices.Drivers.IPrinterSettings ResolvePrinterSettings(DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum printerType)
    {
        switch (printerType)
        {
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.Shtrih:
                return new DradaRex.PrintModule.Core.Configuration.Printers.ShtrihPrinterSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.Aura:
                return new DradaRex.PrintModule.Core.Configuration.Printers.AuraPrinterSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.File:
                return new DradaRex.PrintModule.Core.Configuration.Printers.FilePrinterSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.Emulator:
                return null;
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.OPos:
                return new DradaRex.PrintModule.Core.Configuration.Printers.PosPrinterSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.Prim88:
                return new DradaRex.PrintModule.Core.Configuration.Printers.PrimSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.MebiusNCR7197:
                return new DradaRex.PrintModule.Core.Configuration.Printers.Ncr7197PrinterSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.Mebius3K:
                return new DradaRex.PrintModule.Core.Configuration.Printers.MebiusSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.WindowsPrinter:
                return new DradaRex.PrintModule.Core.Configuration.Printers.WindowsPrinterSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.CustomTG2480H:
                return new DradaRex.PrintModule.Core.Configuration.Printers.Tg2480HSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.PortFpg1000:
                return new DradaRex.PrintModule.Core.Configuration.Printers.PortPrinterSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.SerialEscPosPrinter:
                return new DradaRex.PrintModule.Core.Configuration.Printers.SerialEscPosPrinterSettings();
            case DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.UsbEscPosPrinter:
                return new DradaRex.PrintModule.Core.Configuration.Printers.UsbEscPosPrinterSettings();
        }
        throw new System.ArgumentOutOfRangeException("printerType", printerType, null);
    }

    private void InitControls(DradaRex.PrintModule.Core.Configuration.CashboxSettings cashboxSettings)
    {
        CashboxComboBoxHelper.ccpttm<DradaRex.PrintModule.Core.Enums.EmulatorModelEnum>(cbModel, new[]
        {
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Enums.EmulatorModelEnum>(DradaRex.PrintModule.Core.Enums.EmulatorModelEnum.ShtrihFrF, "ШТРИХ-М"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Enums.EmulatorModelEnum>(DradaRex.PrintModule.Core.Enums.EmulatorModelEnum.ShtrihMFr, "МТЕ-1Ф"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Enums.EmulatorModelEnum>(DradaRex.PrintModule.Core.Enums.EmulatorModelEnum.ShtrihFrK, "UNI COM"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Enums.EmulatorModelEnum>(DradaRex.PrintModule.Core.Enums.EmulatorModelEnum.ShtrihFrPTKZ, "Меркурий"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Enums.EmulatorModelEnum>(DradaRex.PrintModule.Core.Enums.EmulatorModelEnum.ShtrihLightFKZ, "Ритм"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Enums.EmulatorModelEnum>(DradaRex.PrintModule.Core.Enums.EmulatorModelEnum.ShtrihOnline, "MAX")
        }, cashboxSettings.Emulator.Model);

        CashboxComboBoxHelper.ccpttm<DradaRex.Constants.Enums.PaymentTypeEnum>(cmbMapping2, GetPaymentTypeItems(), DradaRex.Constants.Enums.PaymentTypeEnum.Card);
        CashboxComboBoxHelper.ccpttm<DradaRex.Constants.Enums.PaymentTypeEnum>(cmbMapping3, GetPaymentTypeItems(), DradaRex.Constants.Enums.PaymentTypeEnum.Card);
        CashboxComboBoxHelper.ccpttm<DradaRex.Constants.Enums.PaymentTypeEnum>(cmbMapping4, GetPaymentTypeItems(), DradaRex.Constants.Enums.PaymentTypeEnum.Card);
        CashboxComboBoxHelper.ccpttm<DradaRex.PrintModule.Devices.Enums.BaudRates>(cmbSpeed, GetSpeedItems(), cashboxSettings.Emulator.BaudRate);
        CashboxComboBoxHelper.ccpttm<DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum>(cbPrinterType, GetPrinterTypeItems(), cashboxSettings.Devices.Printer.Type);
        CashboxComboBoxHelper.ccpttm<string>(cbProtocolVersion, new[] { "1.0", "2.0" }, cashboxSettings.Emulator.ProtocolVersion);

        IEmulatorPortIterator autodetectRepository = GetAutodetectRepository();
        CashboxComboBoxHelper.ccpttm<string>(cbPort, autodetectRepository.GetEmulatorPorts(), cashboxSettings.Emulator.PortName);
        CashboxComboBoxHelper.ccpttm<string>(cbOtherPort, autodetectRepository.GetOutgoingDataPorts(), cashboxSettings.Emulator.OutPortName);

        if (autodetectRepository.spwqfy)
        {
            cbOtherPort.Enabled = false;
            cbPort.SelectedIndexChanged += (sender, args) => cbOtherPort.SelectedIndex = cbPort.SelectedIndex;
        }

        btnAutoDetectCom.Enabled = autodetectRepository.spwqfz;
        btnAutoDetectCom.Click += (sender, args) =>
        {
            string oldContent = btnAutoDetectCom.Text;
            try
            {
                btnAutoDetectCom.Text = "Поиск";
                btnAutoDetectCom.Enabled = false;
                autodetectRepository.CreateLinkedPortPair();
            }
            catch (System.Exception ex)
            {
                AppLog.nwbhey(ex);
            }
            finally
            {
                btnAutoDetectCom.Enabled = true;
                btnAutoDetectCom.Text = oldContent;
            }

            cbPort.Items.Clear();
            cbOtherPort.Items.Clear();

            try
            {
                CashboxComboBoxHelper.ccpttm<string>(cbOtherPort, autodetectRepository.GetOutgoingDataPorts());
                CashboxComboBoxHelper.ccpttm<string>(cbPort, autodetectRepository.GetEmulatorPorts());
            }
            catch
            {
                if (System.Windows.Forms.MessageBox.Show("Не найдено ни одного COM-порта.", "DradaRex печать", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                {
                    GetAutodetectRepository().ReinstallPortDrivers();
                }
            }
        };

        CashboxComboBoxHelper.ccpttm<long?>(cbUnitCode,
            CollectionAddHelper.bgukdo<System.Collections.Generic.List<CashboxTabComboItem<long?>>, CashboxTabComboItem<long?>>(
                CollectionAddHelper.bgukdo<System.Collections.Generic.List<CashboxTabComboItem<long?>>, CashboxTabComboItem<long?>>(new System.Collections.Generic.List<CashboxTabComboItem<long?>>(), new CashboxTabComboItem<long?>(null, string.Empty)),
                MeasurementUnitCatalog.KnownUnits.Select(u => new CashboxTabComboItem<long?>(u.OkeiCode, u.UnitShortName))).ToArray(),
            cashboxSettings.Fiscalization.UnitCode);

        btnAutodetect.Click += (sender, args) =>
        {
            string oldContent = btnAutodetect.Text;
            try
            {
                btnAutodetect.Text = "Поиск";
                btnAutodetect.Enabled = false;
                autodetectRepository.ReinstallPortDrivers();
            }
            catch (System.Exception ex)
            {
                AppLog.WriteWarning("Ошибка автоопределения COM-порта ({0})", ex.Message);
            }
            finally
            {
                btnAutodetect.Enabled = true;
                btnAutodetect.Text = oldContent;
            }
        };

        CashboxComboBoxHelper.ccpttm<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(cbInterceptor, GetInterceptorItems(), cashboxSettings.Interceptor);

        CashboxComboBoxHelper.ccpttm<DradaRex.PrintModule.Devices.Enums.QRSizeEnum>(cbQRSize, GetQRSizeItems(), cashboxSettings.QRSize);
    }

    private System.Collections.Generic.ICollection<CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.QRSizeEnum>> GetQRSizeItems()
    {
        return new[]
        {
            new CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.QRSizeEnum>(DradaRex.PrintModule.Devices.Enums.QRSizeEnum.Small, DradaRex.Constants.EnumExtensions.GetDisplayName(DradaRex.PrintModule.Devices.Enums.QRSizeEnum.Small)),
            new CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.QRSizeEnum>(DradaRex.PrintModule.Devices.Enums.QRSizeEnum.Medium, DradaRex.Constants.EnumExtensions.GetDisplayName(DradaRex.PrintModule.Devices.Enums.QRSizeEnum.Medium)),
            new CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.QRSizeEnum>(DradaRex.PrintModule.Devices.Enums.QRSizeEnum.Large, DradaRex.Constants.EnumExtensions.GetDisplayName(DradaRex.PrintModule.Devices.Enums.QRSizeEnum.Large)),
            new CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.QRSizeEnum>(DradaRex.PrintModule.Devices.Enums.QRSizeEnum.XLarge, DradaRex.Constants.EnumExtensions.GetDisplayName(DradaRex.PrintModule.Devices.Enums.QRSizeEnum.XLarge)),
            new CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.QRSizeEnum>(DradaRex.PrintModule.Devices.Enums.QRSizeEnum.XXLarge, DradaRex.Constants.EnumExtensions.GetDisplayName(DradaRex.PrintModule.Devices.Enums.QRSizeEnum.XXLarge))
        };
    }

    private System.Collections.Generic.ICollection<CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>> GetInterceptorItems()
    {
        return new[]
        {
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.None, DradaRex.Constants.EnumExtensions.GetDisplayName(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.None)),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.MasterPOS, "Type7"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.MasterPOSAndMellerix, "Type11"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.OneCWithoutTemplate, "Type14"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.ObveLin, "Type10"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.FrontolV1Template, "Type5"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.FrontolV2Template, "Type19"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.FrontolV3Template, "Type20"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.FrontolV4Template, "Type21"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.SaveFiscalizationInTables, "Type12"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.UseSectionsTax, "Type17"),
            new CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.MasterPOSNoRounding, "Type18")
        };
    }

    private CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.BaudRates>[] GetSpeedItems()
    {
        return EnumValues.GetEnumValues<DradaRex.PrintModule.Devices.Enums.BaudRates>()
            .Select(rate => new CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.BaudRates>(rate, ((int)rate).ToString()))
            .ToArray();
    }

    private CashboxTabComboItem<DradaRex.Constants.Enums.PaymentTypeEnum>[] GetPaymentTypeItems()
    {
        return new[]
        {
            new CashboxTabComboItem<DradaRex.Constants.Enums.PaymentTypeEnum>(DradaRex.Constants.Enums.PaymentTypeEnum.Credit, DradaRex.Constants.EnumExtensions.GetDisplayName(DradaRex.Constants.Enums.PaymentTypeEnum.Credit)),
            new CashboxTabComboItem<DradaRex.Constants.Enums.PaymentTypeEnum>(DradaRex.Constants.Enums.PaymentTypeEnum.Tare, DradaRex.Constants.EnumExtensions.GetDisplayName(DradaRex.Constants.Enums.PaymentTypeEnum.Tare)),
            new CashboxTabComboItem<DradaRex.Constants.Enums.PaymentTypeEnum>(DradaRex.Constants.Enums.PaymentTypeEnum.Card, DradaRex.Constants.EnumExtensions.GetDisplayName(DradaRex.Constants.Enums.PaymentTypeEnum.Card)),
            new CashboxTabComboItem<DradaRex.Constants.Enums.PaymentTypeEnum>(DradaRex.Constants.Enums.PaymentTypeEnum.Mobile, DradaRex.Constants.EnumExtensions.GetDisplayName(DradaRex.Constants.Enums.PaymentTypeEnum.Mobile))
        };
    }

    private CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum>[] GetPrinterTypeItems()
    {
        return EnumValues.GetEnumValues<DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum>()
            .Except(ExcludedPrinterTypes)
            .Select(type => new CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum>(type, DradaRex.Constants.EnumExtensions.GetDisplayName(type)))
            .ToArray();
    }

    private void tbUrl_TextChanged(object sender, System.EventArgs e)
    {
        Url = tbUrl.Text;
        OnSourceChanged(Url);
    }

    private void btnSaveDevicesConfig_Click(object sender, System.EventArgs e)
    {
        DradaRex.PrintModule.Core.Configuration.PrinterConfiguration printerConfiguration = GetPrinterConfiguration();
        DradaRex.PrintModule.Core.Configuration.EmulatorConfiguration emulatorConfiguration = GetEmulatorConfiguration();
        DradaRex.PrintModule.Devices.Enums.QRSizeEnum qrSizeEnum = CashboxComboBoxHelper.ccpttm<CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.QRSizeEnum>>(cbQRSize).ItemValue;
        try
        {
            CashboxContainerFacade.todson(printerConfiguration, emulatorConfiguration.Model, qrSizeEnum);
        }
        catch (System.IO.IOException ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.Message + System.Environment.NewLine + "Проверьте настройки принтера и подключение фискального регистратора.", "DradaRex печать", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }
        catch (System.Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.Message, "DradaRex печать", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            AppLog.nwbhey(ex);
        }
    }

    private void cbPrinterType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum> printerTypeEnum = (CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum>)cbPrinterType.SelectedItem;
        if (printerTypeEnum == null) { cbPrinterType.SelectedIndex = 0; return; } // Mono снимает выбор, когда SelectedItem задают типом не из списка (File); .NET оставляет прежний
        LoadPrinterSettings(printerTypeEnum.ItemValue, ResolvePrinterSettings(printerTypeEnum.ItemValue));
    }

    private void btnSave_Click(object sender, System.EventArgs e)
    {
        try
        {
            DradaRex.PrintModule.Core.Configuration.FiscalizationSettings fiscalizationSettings = GetFiscalizationSettings();
            CashboxFiscalizationValidator.ValidateCashboxFiscalization(Url, fiscalizationSettings);
            OnRestartNeeded(fiscalizationSettings.Login, fiscalizationSettings.Password, tbUrl.Text);
        }
        catch (SettingsValidationException ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.Message, "DradaRex печать", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }
    }

    private void OnRestartNeeded(string login, string password, string url)
    {
        RestartNeeded?.Invoke(this, new CashboxCredentialsEventArgs(login, password, url));
    }
    private void OnSourceChanged(string source)
    {
        AutoUpdateSource?.Invoke(this, new CashboxNameChangedEventArgs(source));
    }

    public DradaRex.PrintModule.Core.Configuration.CashboxSettings GetCashboxSettings()
    {
        return new DradaRex.PrintModule.Core.Configuration.CashboxSettings
        {
            Fiscalization = GetFiscalizationSettings(),
            Emulator = GetEmulatorConfiguration(),
            Devices = GetDevicesConfiguration(),
            AutoStart = chbAutoStart.Checked,
            Interceptor = CashboxComboBoxHelper.ccpttm<CashboxTabComboItem<DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType>>(cbInterceptor).ItemValue,
            Printing = GetPrintingFormatSettings(),
            QRSize = CashboxComboBoxHelper.ccpttm<CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.QRSizeEnum>>(cbQRSize).ItemValue
        };
    }

    private DradaRex.PrintModule.Core.Configuration.PrintingFormatSettings GetPrintingFormatSettings()
    {
        return new DradaRex.PrintModule.Core.Configuration.PrintingFormatSettings
        {
            PrintSectionText = chbPrintSectionText.Checked,
            PrintMarkText = chbPrintMarkText.Checked,
            HideModifiersWithoutText = chbDoNotPrintModifiersWithoutText.Checked
        };
    }

    private DradaRex.PrintModule.Core.Configuration.FiscalizationSettings GetFiscalizationSettings()
    {
        return new DradaRex.PrintModule.Core.Configuration.FiscalizationSettings
        {
            Password = tbPassword.Text,
            Login = tbLogin.Text,
            PaymentsMapping = new DradaRex.PrintModule.Core.Configuration.PaymentsMapping
            {
                PaymentType2 = new DradaRex.PrintModule.Core.Configuration.PaymentMapping { Type = CashboxComboBoxHelper.ccpttm<CashboxTabComboItem<DradaRex.Constants.Enums.PaymentTypeEnum>>(cmbMapping2).ItemValue },
                PaymentType3 = new DradaRex.PrintModule.Core.Configuration.PaymentMapping { Type = CashboxComboBoxHelper.ccpttm<CashboxTabComboItem<DradaRex.Constants.Enums.PaymentTypeEnum>>(cmbMapping3).ItemValue },
                PaymentType4 = new DradaRex.PrintModule.Core.Configuration.PaymentMapping { Type = CashboxComboBoxHelper.ccpttm<CashboxTabComboItem<DradaRex.Constants.Enums.PaymentTypeEnum>>(cmbMapping4).ItemValue }
            },
            UnitCode = CashboxComboBoxHelper.ccpttm<CashboxTabComboItem<long?>>(cbUnitCode).ItemValue
        };
    }

    private DradaRex.PrintModule.Core.Configuration.PrinterConfiguration GetPrinterConfiguration()
    {
        return new DradaRex.PrintModule.Core.Configuration.PrinterConfiguration
        {
            Properties = pgPrinter.SelectedObject as DradaRex.PrintModule.Devices.Drivers.IPrinterSettings,
            Type = pgPrinter.SelectedObject == null ? DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum.Emulator : ExcludedPrinterTypes.Where(type => ResolvePrinterSettings(type)?.GetType() == pgPrinter.SelectedObject.GetType()) // тип не из списка (File) — по его настройкам в таблице
                .DefaultIfEmpty(CashboxComboBoxHelper.ccpttm<CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.PrinterTypeEnum>>(cbPrinterType).ItemValue).First()
        };
    }

    private DradaRex.PrintModule.Core.Configuration.EmulatorConfiguration GetEmulatorConfiguration()
    {
        return new DradaRex.PrintModule.Core.Configuration.EmulatorConfiguration
        {
            PortName = CashboxComboBoxHelper.ccpttm<string>(cbPort),
            OutPortName = CashboxComboBoxHelper.ccpttm<string>(cbOtherPort),
            Timeout = (int)udTimeout.Value,
            Model = CashboxComboBoxHelper.ccpttm<CashboxTabComboItem<DradaRex.PrintModule.Core.Enums.EmulatorModelEnum>>(cbModel).ItemValue,
            BaudRate = CashboxComboBoxHelper.ccpttm<CashboxTabComboItem<DradaRex.PrintModule.Devices.Enums.BaudRates>>(cmbSpeed).ItemValue,
            ResetDocumentNumberOn9999 = chbResetDocNumOn9999.Checked,
            ImmediateResponse = chbResponseLag.Checked,
            ProtocolVersion = CashboxComboBoxHelper.ccpttm<string>(cbProtocolVersion)
        };
    }

    private DradaRex.PrintModule.Core.Configuration.DevicesConfiguration GetDevicesConfiguration()
    {
        return new DradaRex.PrintModule.Core.Configuration.DevicesConfiguration
        {
            Printer = GetPrinterConfiguration()
        };
    }

    private void btnSelectUpdateUri_Click(object sender, System.EventArgs e)
    {
        var chooser = new UpdateInfoAddressForm(Url);
        chooser.ShowDialog();
    }
}
