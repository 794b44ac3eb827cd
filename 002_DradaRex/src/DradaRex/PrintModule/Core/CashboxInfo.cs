/*
 * Holds the cloud's data about one cashbox, as stored in its database, together with the ways a
 * receipt QR code can be built and the feature names used as database keys. CashboxInfo is a plain
 * settable data holder with no behavior. DefaultUnitCode is nullable, and Logo and
 * AllowedValValues are byte arrays.
 */
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core
{
    /// <summary>Сведения облака о кассе, которые хранит база кассы (<see cref="CashboxSettings.Initialize"/>)</summary>
    internal class CashboxInfo
    {
        public string Name { get; set; }

        public string Organization { get; set; }

        public string Xin { get; set; }

        public string VatNumber { get; set; }

        public string VatSeria { get; set; }

        public string RegistrationNumber { get; set; }

        public long IdentityNumber { get; set; }

        public bool AutowithdrawalOnCloseShift { get; set; }

        public string OfdAdTexts { get; set; }

        public bool OfflineAllowed { get; set; }

        public OfflineSupportMode OfflineSupportMode { get; set; }

        public byte[] Logo { get; set; }

        public string AdTexts { get; set; }

        public string Address { get; set; }

        public string OfdName { get; set; }

        public string OfdHost { get; set; }

        public OfdEnum OfdCode { get; set; }

        public OfdProtocolVersion OfdProtocolVersion { get; set; }

        public byte[] AllowedValValues { get; set; }

        public int? DefaultUnitCode { get; set; }

        public bool PrintDostykQR { get; set; }

        public bool PrintWithoutVatTicketView { get; set; }

        public QrGenerationMode QrGenerationMode { get; set; }
    }

    /// <summary>Как строится QR-код чека</summary>
    internal enum QrGenerationMode
    {
        /// <summary>
        /// As the first member, OfficialQr has the value 0 and is the value of QrGenerationMode in
        /// a newly created CashboxInfo.
        /// </summary>
        OfficialQr,
        UnofficialQrToDostykAndOtherThroughUrl,
        ReferenceToQrServer
    }

    /// <summary>Имена признаков кассы в базе (таблица Feature)</summary>
    internal static class FeatureConstants
    {
        /// <summary>
        /// Each constant's value is identical to its name, so the text stored as the Feature key
        /// matches the identifier.
        /// </summary>
        public const string Print_Dostyk_QR = "Print_Dostyk_QR";
        public const string Print_Without_Vat_Ticket_View = "Print_Without_Vat_Ticket_View";
        public const string Qr_Generation_Mode_Unofficial = "Qr_Generation_Mode_Unofficial";
        public const string Qr_Generation_Mode_UseUrl = "Qr_Generation_Mode_UseUrl";
    }
}
