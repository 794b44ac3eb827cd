/*
 * Holds the printer sector kinds as string constants. Each value is spelled exactly like its
 * constant name, so the stored text and the identifier always match.
 */
namespace DradaRex.Resources.Enums
{
    /// <summary>Виды секторов принтера</summary>
    internal static class PrinterSectorTypeMnemo
    {
        /// <summary>
        /// The plain Header, ChequeBody and Footer kinds each have a Fiscal counterpart below. The
        /// barcode kinds exist only in fiscal form.
        /// </summary>
        public const string Header = "Header";
        public const string ChequeBody = "ChequeBody";
        public const string Footer = "Footer";
        public const string HeaderFiscal = "HeaderFiscal";
        public const string HeaderBarcodeFiscal = "HeaderBarcodeFiscal";
        public const string ChequeBodyFiscal = "ChequeBodyFiscal";
        public const string FooterFiscal = "FooterFiscal";
        public const string FooterBarcodeFiscal = "FooterBarcodeFiscal";
        /// <summary>
        /// The three light-sector kinds and the X-report logo kind have no plain/fiscal pair.
        /// </summary>
        public const string OpenSessionNotificaionLightSector = "OpenSessionNotificaionLightSector";
        public const string PaidInOutLightSector = "PaidInOutLightSector";
        public const string CloseSessionNotificationLightSector = "CloseSessionNotificationLightSector";
        public const string X_report_PrintingLogo = "X_report_PrintingLogo";
    }
}
