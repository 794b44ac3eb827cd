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

    internal class dyfmmf : dyfmme, IDisposable
    {
        private readonly InterceptorType interceptorType;
        private readonly DeviceDriversConfiguration deviceConfig;
        private readonly EmulatorModelEnum emulatorModel;
        private readonly bool enableProto;
        private readonly bool useXZReportForPrintInfo;
        private readonly dyfmnp settings;
        private readonly PrintingFormatSettings printingFormatSettings;
        private readonly dyfmmd uiController;
        private dyfmbf kkt;
        private dyfmge controlManager;
        private rywmvu worker;
        private dyfmlz kktData;
        private string portName;
        private BaudRates baudRate;
        private int timeout;

        public dyfmmf(InterceptorType eapInterceptorType, EmulatorModelEnum eapEmulatorModel, bool enableProto, bool useXZReportForPrintInfo, DeviceDriversConfiguration eapDeviceConfig, dyfmnp eapSettings, dyfmmd eapUIController, PrintingFormatSettings printingFormatSettings)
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

        public dyfmlz iyppik
        {
            get { return kktData; }
            protected set { kktData = value; }
        }

        public string iyppim
        {
            get { return portName; }
            set { portName = value; }
        }

        public BaudRates iyppin
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        public int iyppio
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public dyfmba iyppil
        {
            get { return kkt; }
        }

        public void muqyib()
        {
            worker = new rywmvu(settings.qfclmw);
            worker.igsnpg(Initialize);
        }

        private string GetSettingsXml()
        {
            CashboxSettings cashboxSettings = dyfmat.hweysg.ykqwjp().Cashboxes[kkt.feobdi.qfclmw];
            string xmlSettings = nmdmhx.oeckoe(cashboxSettings);
            return xmlSettings.Replace(cashboxSettings.Fiscalization.Password, dyfmpc.keptlt("", 62719));
        }

        private void CheckItemPrices(dyfmgi eapSettings)
        {
            foreach (dyfmep itemInfoTag in eapSettings.djucpv<dyfmcp>())
            {
                uint price = itemInfoTag.bon((byte)1).jfmhub;
                string name = itemInfoTag.boo((byte)2).tyuwhb;

                if (kkt.feobdi.hnlvmw.pvcwpe.ItemPrices.Contains(price))
                {
                    continue;
                }

                string message = string.Format(dyfmpc.keptlt("", 59932), name, price / 100D);
                uiController.mjdnph(settings.qfclmw, message);

                nmdmip.nwbhez(message);
            }
        }

        private void CheckOfdInfo(ietgcz<ietghw> eapFrOfdInfo, dyfmbf eapKkt)
        {
            if (eapFrOfdInfo.donugd())
            {
                throw new Exception(dyfmpc.keptlt("", 60971) + nmdmkc.tuxgwq(eapFrOfdInfo.Errors, Environment.NewLine));
            }

            if (eapFrOfdInfo.Data.OfflineSupportMode == OfflineSupportMode.Unsupport)
            {
                throw new Exception(dyfmpc.keptlt("", 57385));
            }

            if ((int)eapFrOfdInfo.Data.OfdProtocolVersion >= 202)
            {
                ReplaceUnsupportedPayments(eapKkt);
            }

            CashboxSettings cashboxSettings = dyfmat.hweysg.ykqwjp().Cashboxes[settings.qfclmw];

            List<PaymentTypeEnum> paymentTypes = new List<PaymentTypeEnum>
            {
                cashboxSettings.Fiscalization.PaymentsMapping.PaymentType2.Type,
                cashboxSettings.Fiscalization.PaymentsMapping.PaymentType3.Type,
                cashboxSettings.Fiscalization.PaymentsMapping.PaymentType4.Type
            };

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

        private dyfmfx CreateEmulator(EmulatorModelEnum eapModel)
        {
            switch (eapModel)
            {
                case EmulatorModelEnum.ShtrihFrF:
                    return new dyfmfv();
                case EmulatorModelEnum.ShtrihFrPTKZ:
                    return new dyfmfs();
                case EmulatorModelEnum.ShtrihMFr:
                    return new dyfmfw();
                case EmulatorModelEnum.ShtrihLightFKZ:
                    return new dyfmft();
                case EmulatorModelEnum.ShtrihFrK:
                    return new dyfmfr();
                case EmulatorModelEnum.ShtrihOnline:
                    return new dyfmfu();
                default:
                    throw new ArgumentOutOfRangeException(dyfmpc.keptlt("", 61291), eapModel, dyfmpc.keptlt("", 59523));
            }
        }

        public void Dispose()
        {
            if (kkt != null)
            {
                if (kkt.feobdi != null) kkt.feobdi.Dispose();
            }
            if (controlManager != null) controlManager.lrakxs();
            if (worker != null) worker.igsnpj();
        }

        private void ReplaceUnsupportedPayments(dyfmbf eapKkt)
        {
            var cs = dyfmat.hweysg.ykqwjp();
            CashboxSettings cashboxSettings = cs.Cashboxes[settings.qfclmw];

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
                cs.Cashboxes.Remove(settings.qfclmw);
                cs.Cashboxes.Add(settings.qfclmw, cashboxSettings);

                dyfmat.hweysg.ykqwjq(cs);

                dyfmcm paymentTags = eapKkt.feobdi.djucpv<dyfmcm>();

                foreach (dyfmel tag1084 in paymentTags)
                {
                    if (chPaymentForClosing.Contains(tag1084.pjvxwv))
                    {
                        paymentTags.ycdygb(tag1084.pjvxwv, 1).khxgdr(Encoding.GetEncoding(1251).GetBytes(dyfmpc.keptlt("", 58749)));
                    }
                }
            }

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
            if (eapPaymentTypeMapping.Type == PaymentTypeEnum.Prepayment || eapPaymentTypeMapping.Type == PaymentTypeEnum.Credit)
            {
                return true;
            }

            return false;
        }

        private void Initialize()
        {
            dyfmgg controlModeObserver = new dyfmgg();
            dyfmgi emulatorSettings = new dyfmgi(emulatorModel, worker);
            controlManager = new dyfmge();

            controlManager.lrakxs(emulatorModel, deviceConfig, emulatorSettings);
            dyfmfx emulator = CreateEmulator(emulatorModel);
            kkt = new dyfmbf(interceptorType, emulator, controlModeObserver, emulatorSettings, settings, controlManager, this, enableProto, useXZReportForPrintInfo, worker, printingFormatSettings);
            string login = settings.Credentials.Login;
            string password = settings.Credentials.Password;
            kkt.feobdi.hnlvmw.nkljgj(login, password);

            string settingsXml = GetSettingsXml();
            bool restrictedMode = kkt.feobdi.hnlvmw.pvcwpe.hrsgtc;

            if (restrictedMode)
            {
                if (kkt.feobdi.hnlvmw.pvcwpe.WorkMode == WorkModeEnum.Test)
                {
                    ietgcz<ietghw> info = kkt.feobdi.hnlvmw.bsk(settings.qfclmw, settingsXml);

                    dyfmat.hweysg.ykqwjp(x => x.ForcedUpdateTime, info.Data.ForcedUpdateTime);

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
                ietgcz<ietghw> info = kkt.feobdi.hnlvmw.bsk(settings.qfclmw, settingsXml);

                dyfmat.hweysg.ykqwjp(x => x.ForcedUpdateTime, info.Data.ForcedUpdateTime);

                CheckOfdInfo(info, kkt);

                kkt.feobdi.hnlvmw.pvcwpe.biyvps(settings.qfclmw, info.Data);

                kkt.feobdi.hnlvmw.wkdqeh(info.Data.CurrentState);
                kkt.feobdi.hnlvmw.pvcwpe.bemgdd(info.Data.CurrentState);
                kkt.feobdi.hnlvmw.pvcwpe.ojgnbk(info.Data);

                worker.igsnph();
            }

            kkt.bog();

            kkt.feobdi = kkt.bok();
            kkt.feobdi.hnlvmw.Proxy.Session.OfflineApi = kkt.CreateOfflineApi();

            kkt.feobdi.hnlvmw.pvcwpe.oqdesg(TimeSpan.FromSeconds(5), TimeSpan.FromMinutes(1));
            kkt.feobdi.hnlvmw.pvcwpe.rxpihj(TimeSpan.FromSeconds(5), TimeSpan.FromHours(1));

            dyfmgf newKktData = new dyfmgf(kkt);

            iyppik = newKktData;

            if (!restrictedMode && deviceConfig.Printer == PrinterTypeEnum.Emulator)
            {
                dyfmgj.igyueh(amount => { }, kkt, controlManager.coongw);
            }

            CheckItemPrices(kkt.feobdi);

            kkt.feobdi = kkt.bol();
        }
    }
}
