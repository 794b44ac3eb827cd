/*
 * Hosts one emulated fiscal register. It opens the cashbox repository and hands Initialize to it.
 * Initialize builds the emulated model, the device manager and the CashboxFiscalRegister, logs in,
 * fetches cashbox information from the cloud, validates the payment mappings against it, starts
 * the cloud ping and information refresh, and publishes a port request handler.
 * EmulatedFiscalRegister and PortRequestHandler stay null until Initialize assigns them. Dispose
 * releases the register, the device manager and the repository in that order, skipping any part
 * that was never created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Core.Threading
{
    using CashboxSettings = DradaRex.PrintModule.Core.Configuration.CashboxSettings;

    internal class CashboxEmulatorDriver : IEmulatorPortDriver, IDisposable
    {
        private readonly InterceptorType interceptorType;
        private readonly DeviceDriversConfiguration deviceConfig;
        private readonly EmulatorModelEnum emulatorModel;
        private readonly bool enableProto;
        private readonly bool useXZReportForPrintInfo;
        private readonly NewEmulatorDriver settings;
        private readonly PrintingFormatSettings printingFormatSettings;
        private readonly ICashboxNotifier uiController;
        /// <summary>
        /// Assigned in Initialize, where its feobdi is replaced twice (with the result of bok, then
        /// of bol). Code holding an earlier feobdi reference does not see the later ones.
        /// </summary>
        private CashboxFiscalRegister kkt;
        private CashboxDeviceManager controlManager;
        private EmulatorCashboxRepository worker;
        private IComPortRequestHandler kktData;
        private string portName;
        private BaudRates baudRate;
        private int timeout;

        public CashboxEmulatorDriver(InterceptorType eapInterceptorType, EmulatorModelEnum eapEmulatorModel, bool enableProto, bool useXZReportForPrintInfo, DeviceDriversConfiguration eapDeviceConfig, NewEmulatorDriver eapSettings, ICashboxNotifier eapUIController, PrintingFormatSettings printingFormatSettings)
        {
            interceptorType = eapInterceptorType;
            emulatorModel = eapEmulatorModel;
            this.enableProto = enableProto;
            this.useXZReportForPrintInfo = useXZReportForPrintInfo;
            deviceConfig = eapDeviceConfig;
            settings = eapSettings;
            this.printingFormatSettings = printingFormatSettings;
            uiController = eapUIController;
        }

        public IComPortRequestHandler PortRequestHandler
        {
            get { return kktData; }
            protected set { kktData = value; }
        }

        public string EmulatorComPortName
        {
            get { return portName; }
            set { portName = value; }
        }

        public BaudRates EmulatorBaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        public int EmulatorTimeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public ICashboxFiscalRegister EmulatedFiscalRegister
        {
            get { return kkt; }
        }

        public void muqyib()
        {
            // The same qfclmw value keys the Cashboxes settings map and the cloud information
            // request in Initialize.
            worker = new EmulatorCashboxRepository(settings.qfclmw);
            // Initialize is passed as a delegate, so the register and the handler are built only
            // when it is invoked.
            worker.igsnpg(Initialize);
        }

        private string GetSettingsXml()
        {
            // Reads the cashbox entry by the register's own key, so kkt must already exist; this
            // method is called only from Initialize, after kkt is created.
            CashboxSettings cashboxSettings = SettingsManagerAccessor.CurrentManager.ykqwjp().Cashboxes[kkt.feobdi.qfclmw];
            string xmlSettings = SettingsXmlRenderer.RenderSettingsXml(cashboxSettings);
            // When a fiscalization password is set, every occurrence of it in the rendered XML is
            // replaced before the XML is returned. With a null or empty password the XML is
            // returned exactly as rendered.
            return string.IsNullOrEmpty(cashboxSettings.Fiscalization.Password) ? xmlSettings : xmlSettings.Replace(cashboxSettings.Fiscalization.Password, dyfmpc.keptlt("", 62719));
        }

        private void CheckItemPrices(EmulatorCashboxContext eapSettings)
        {
            // Each item-info tag supplies a price (child 1, read as UInt32) and a name (child 2).
            // Prices are in hundredths, so 12550 is reported as 125.5.
            foreach (FnTag itemInfoTag in eapSettings.djucpv<FnItemInfoTagList>())
            {
                uint price = itemInfoTag.bon((byte)1).ValueAsUInt32;
                string name = itemInfoTag.boo((byte)2).ValueAsString;

                // Prices found in ItemPrices are accepted without output. Each missing price
                // produces one UI notification and one warning log entry, and checking continues
                // with the next item.
                if (kkt.feobdi.hnlvmw.pvcwpe.ItemPrices.Contains(price))
                {
                    continue;
                }

                string message = string.Format(dyfmpc.keptlt("", 59932), name, price / 100D);
                uiController.mjdnph(settings.qfclmw, message);

                AppLog.WriteWarning(message);
            }
        }

        private void CheckOfdInfo(CloudApiResult<CloudCashboxInformation> eapFrOfdInfo, CashboxFiscalRegister eapKkt)
        {
            // A failed cloud result aborts with its errors joined by newlines.
            if (eapFrOfdInfo.donugd())
            {
                throw new Exception(dyfmpc.keptlt("", 60971) + SequenceJoiner.JoinWithSeparator(eapFrOfdInfo.Errors, Environment.NewLine));
            }

            if (eapFrOfdInfo.Data.OfflineSupportMode == OfflineSupportMode.Unsupport)
            {
                throw new Exception(dyfmpc.keptlt("", 57385));
            }

            if ((int)eapFrOfdInfo.Data.OfdProtocolVersion >= 202)
            {
                ReplaceUnsupportedPayments(eapKkt);
            }

            CashboxSettings cashboxSettings = SettingsManagerAccessor.CurrentManager.ykqwjp().Cashboxes[settings.qfclmw];

            List<PaymentTypeEnum> paymentTypes = new List<PaymentTypeEnum>
            {
                cashboxSettings.Fiscalization.PaymentsMapping.PaymentType2.Type,
                cashboxSettings.Fiscalization.PaymentsMapping.PaymentType3.Type,
                cashboxSettings.Fiscalization.PaymentsMapping.PaymentType4.Type
            };

            // Below version 202, Other is rejected for payment types 2–4; at 202 or above, Credit
            // and Prepayment are rejected. Payment type 1 is not part of this check.
            if ((int)eapFrOfdInfo.Data.OfdProtocolVersion < 202)
            {
                if (paymentTypes.Contains(PaymentTypeEnum.Other))
                {
                    throw new Exception(dyfmpc.keptlt("", 62953));
                }
            }
            else if (paymentTypes.Contains(PaymentTypeEnum.Credit) || paymentTypes.Contains(PaymentTypeEnum.Prepayment))
            {
                throw new Exception(dyfmpc.keptlt("", 59839));
            }
        }

        private EmulatedRegisterModel CreateEmulator(EmulatorModelEnum eapModel)
        {
            // Each listed EmulatorModelEnum value maps to one model class. Any other value throws
            // ArgumentOutOfRangeException, which aborts Initialize before kkt is created.
            switch (eapModel)
            {
                case EmulatorModelEnum.ShtrihFrF:
                    return new ShtrihFrFModel();
                case EmulatorModelEnum.ShtrihFrPTKZ:
                    return new ShtrihFrPtkModel();
                case EmulatorModelEnum.ShtrihMFr:
                    return new ShtrihMFrModel();
                case EmulatorModelEnum.ShtrihLightFKZ:
                    return new ShtrihLightFrKModel();
                case EmulatorModelEnum.ShtrihFrK:
                    return new ShtrihFrKModel();
                case EmulatorModelEnum.ShtrihOnline:
                    return new ShtrihOnlineModel();
                default:
                    throw new ArgumentOutOfRangeException(dyfmpc.keptlt("", 61291), eapModel, dyfmpc.keptlt("", 59523));
            }
        }

        public void Dispose()
        {
            // Each part is null-checked because Dispose may run before Initialize has created it.
            if (kkt != null)
            {
                if (kkt.feobdi != null) kkt.feobdi.Dispose();
            }
            if (controlManager != null) controlManager.lrakxs();
            if (worker != null) worker.CloseCashboxDatabase();
        }

        private void ReplaceUnsupportedPayments(CashboxFiscalRegister eapKkt)
        {
            var cs = SettingsManagerAccessor.CurrentManager.ykqwjp();
            CashboxSettings cashboxSettings = cs.Cashboxes[settings.qfclmw];

            // Collects the payment numbers (2, 3 or 4) whose mapping was replaced, so only those
            // payment tags are rewritten afterwards.
            List<int> chPaymentForClosing = new List<int>();

            if (IsUnsupportedPayment(cashboxSettings.Fiscalization.PaymentsMapping.PaymentType2))
            {
                cashboxSettings.Fiscalization.PaymentsMapping.PaymentType2 = new PaymentMapping { Type = PaymentTypeEnum.Other };

                chPaymentForClosing.Add(2);
            }

            if (IsUnsupportedPayment(cashboxSettings.Fiscalization.PaymentsMapping.PaymentType3))
            {
                cashboxSettings.Fiscalization.PaymentsMapping.PaymentType3 = new PaymentMapping { Type = PaymentTypeEnum.Other };

                chPaymentForClosing.Add(3);
            }

            if (IsUnsupportedPayment(cashboxSettings.Fiscalization.PaymentsMapping.PaymentType4))
            {
                cashboxSettings.Fiscalization.PaymentsMapping.PaymentType4 = new PaymentMapping { Type = PaymentTypeEnum.Other };

                chPaymentForClosing.Add(4);
            }

            if (chPaymentForClosing.Any())
            {
                // Only when at least one mapping changed, the entry is removed and re-added under
                // the same key, and then the whole settings object is saved.
                cs.Cashboxes.Remove(settings.qfclmw);
                cs.Cashboxes.Add(settings.qfclmw, cashboxSettings);

                SettingsManagerAccessor.CurrentManager.SaveApplicationSettings(cs);

                FnPaymentTagList paymentTags = eapKkt.feobdi.djucpv<FnPaymentTagList>();

                foreach (FnPaymentRequisiteTag tag1084 in paymentTags)
                {
                    // Only payment requisite tags whose number was replaced get child 1
                    // overwritten, with a string encoded in code page 1251.
                    if (chPaymentForClosing.Contains(tag1084.pjvxwv))
                    {
                        paymentTags.GetPaymentRequisiteChild(tag1084.pjvxwv, 1).khxgdr(Encoding.GetEncoding(1251).GetBytes(dyfmpc.keptlt("", 58749)));
                    }
                }
            }

            // The map is rebuilt on every call, even when nothing changed. Number 1 is always
            // Cash, and 2–4 follow the settings, which may have just been rewritten.
            eapKkt.feobdi.PaymentTypesMap = new Dictionary<byte, PaymentTypeEnum>
            {
                {1, PaymentTypeEnum.Cash},
                {2, cashboxSettings.Fiscalization.PaymentsMapping.PaymentType2.Type},
                {3, cashboxSettings.Fiscalization.PaymentsMapping.PaymentType3.Type},
                {4, cashboxSettings.Fiscalization.PaymentsMapping.PaymentType4.Type},
            };
        }

        private bool IsUnsupportedPayment(PaymentMapping eapPaymentTypeMapping)
        {
            // Only Prepayment and Credit count as unsupported; every other type passes.
            if (eapPaymentTypeMapping.Type == PaymentTypeEnum.Prepayment || eapPaymentTypeMapping.Type == PaymentTypeEnum.Credit)
            {
                return true;
            }

            return false;
        }

        private void Initialize()
        {
            ControlModeObserver controlModeObserver = new ControlModeObserver();
            EmulatorCashboxContext emulatorSettings = new EmulatorCashboxContext(emulatorModel, worker);
            controlManager = new CashboxDeviceManager();

            controlManager.lrakxs(emulatorModel, deviceConfig, emulatorSettings);
            EmulatedRegisterModel emulator = CreateEmulator(emulatorModel);
            // Created before the login and cloud calls, because those calls go through
            // kkt.feobdi.hnlvmw.
            kkt = new CashboxFiscalRegister(interceptorType, emulator, controlModeObserver, emulatorSettings, settings, controlManager, this, enableProto, useXZReportForPrintInfo, worker, printingFormatSettings);
            string login = settings.Credentials.Login;
            string password = settings.Credentials.Password;
            kkt.feobdi.hnlvmw.nkljgj(login, password);

            string settingsXml = GetSettingsXml();
            // Chooses the branch. In restricted Test work mode, cloud information is fetched and
            // applied. In restricted mode with any other work mode, the cloud step is skipped
            // entirely. In unrestricted mode, the information is always fetched.
            bool restrictedMode = kkt.feobdi.hnlvmw.pvcwpe.hrsgtc;

            if (restrictedMode)
            {
                if (kkt.feobdi.hnlvmw.pvcwpe.WorkMode == WorkModeEnum.Test)
                {
                    CloudApiResult<CloudCashboxInformation> info = kkt.feobdi.hnlvmw.bsk(settings.qfclmw, settingsXml);

                    SettingsManagerAccessor.CurrentManager.ykqwjp(x => x.ForcedUpdateTime, info.Data.ForcedUpdateTime);

                    // In this restricted path the information is applied only on success, but
                    // CheckOfdInfo still runs afterwards and throws on a failed result.
                    if (!info.donugd())
                    {
                        kkt.feobdi.hnlvmw.pvcwpe.biyvps(info.Data);
                        kkt.feobdi.hnlvmw.wkdqeh(info.Data.CurrentState);

                        kkt.feobdi.hnlvmw.pvcwpe.bemgdd(info.Data.CurrentState);
                        kkt.feobdi.hnlvmw.pvcwpe.ojgnbk(info.Data);

                        worker.igsnph();
                    }

                    CheckOfdInfo(info, kkt);
                }
            }
            else
            {
                CloudApiResult<CloudCashboxInformation> info = kkt.feobdi.hnlvmw.bsk(settings.qfclmw, settingsXml);

                SettingsManagerAccessor.CurrentManager.ykqwjp(x => x.ForcedUpdateTime, info.Data.ForcedUpdateTime);

                // Unlike the restricted path, validation runs before the information is applied,
                // so a failed or unsupported result throws before any state is updated.
                // ForcedUpdateTime has already been stored by this point.
                CheckOfdInfo(info, kkt);

                kkt.feobdi.hnlvmw.pvcwpe.biyvps(settings.qfclmw, info.Data);

                kkt.feobdi.hnlvmw.wkdqeh(info.Data.CurrentState);
                kkt.feobdi.hnlvmw.pvcwpe.bemgdd(info.Data.CurrentState);
                kkt.feobdi.hnlvmw.pvcwpe.ojgnbk(info.Data);

                worker.igsnph();
            }

            kkt.bog();

            // feobdi is replaced with the result of bok, and the offline API is attached to the
            // session of the new object.
            kkt.feobdi = kkt.bok();
            kkt.feobdi.hnlvmw.Proxy.Session.OfflineApi = kkt.CreateOfflineApi();

            kkt.feobdi.hnlvmw.pvcwpe.StartCloudPing(TimeSpan.FromSeconds(5), TimeSpan.FromMinutes(1));
            kkt.feobdi.hnlvmw.pvcwpe.StartInformationRefresh(TimeSpan.FromSeconds(5), TimeSpan.FromHours(1));

            EmulatorPortRequestHandler newKktData = new EmulatorPortRequestHandler(kkt);

            PortRequestHandler = newKktData;

            // The emulator printer is connected only in unrestricted mode and only when the
            // configured printer type is Emulator. The amount callback ignores its value.
            if (!restrictedMode && deviceConfig.Printer == PrinterTypeEnum.Emulator)
            {
                EmulatorPrinterConnector.ConnectEmulatorPrinter(amount => { }, kkt, controlManager.DeviceDriversConfig);
            }

            // Price checks only warn; they never stop initialization.
            CheckItemPrices(kkt.feobdi);

            // Final replacement of feobdi with the result of bol, made after the price checks have
            // run against the previous object.
            kkt.feobdi = kkt.bol();
        }
    }
}
