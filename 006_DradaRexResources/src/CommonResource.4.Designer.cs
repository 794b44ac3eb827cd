namespace DradaRex.Resources {
    
    
    public partial class CommonResource {
        
        public static string EmulatorStopped {
            get {
                return ResourceManager.GetString("EmulatorStopped", resourceCulture);
            }
        }
        
        public static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        public static string EndPeriod {
            get {
                return ResourceManager.GetString("EndPeriod", resourceCulture);
            }
        }
        
        public static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        public static string EnterExciseCode {
            get {
                return ResourceManager.GetString("EnterExciseCode", resourceCulture);
            }
        }
        
        public static string EnterTicketNumberForSearch {
            get {
                return ResourceManager.GetString("EnterTicketNumberForSearch", resourceCulture);
            }
        }
        
        public static string EnterYourPhoneNumber {
            get {
                return ResourceManager.GetString("EnterYourPhoneNumber", resourceCulture);
            }
        }
        
        public static string EnteYourEmailAddress {
            get {
                return ResourceManager.GetString("EnteYourEmailAddress", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ErrorOccurred {
            get {
                return ResourceManager.GetString("ErrorOccurred", resourceCulture);
            }
        }
        
        public static string Errors {
            get {
                return ResourceManager.GetString("Errors", resourceCulture);
            }
        }
        
        public static string ErrorText {
            get {
                return ResourceManager.GetString("ErrorText", resourceCulture);
            }
        }
        
        public static string Example {
            get {
                return ResourceManager.GetString("Example", resourceCulture);
            }
        }
        
        public static string Exception {
            get {
                return ResourceManager.GetString("Exception", resourceCulture);
            }
        }
        
        public static string ExchangeMode {
            get {
                return ResourceManager.GetString("ExchangeMode", resourceCulture);
            }
        }
        
        public static string ExchangeModePriceList {
            get {
                return ResourceManager.GetString("ExchangeModePriceList", resourceCulture);
            }
        }
        
        public static string ExciseCode {
            get {
                return ResourceManager.GetString("ExciseCode", resourceCulture);
            }
        }
        
        public static string ExciseLicenses {
            get {
                return ResourceManager.GetString("ExciseLicenses", resourceCulture);
            }
        }
        
        public static string Excises {
            get {
                return ResourceManager.GetString("Excises", resourceCulture);
            }
        }
        
        public static string ExciseSerial {
            get {
                return ResourceManager.GetString("ExciseSerial", resourceCulture);
            }
        }
        
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        public static string ExpirationOfLicenses {
            get {
                return ResourceManager.GetString("ExpirationOfLicenses", resourceCulture);
            }
        }
        
        public static string ExpiringPacketsCount {
            get {
                return ResourceManager.GetString("ExpiringPacketsCount", resourceCulture);
            }
        }
        
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        public static string ExternalCashboxes {
            get {
                return ResourceManager.GetString("ExternalCashboxes", resourceCulture);
            }
        }
        
        public static string ExternalOrderNumber {
            get {
                return ResourceManager.GetString("ExternalOrderNumber", resourceCulture);
            }
        }
        
        public static string ExternalOrganizationCashboxes {
            get {
                return ResourceManager.GetString("ExternalOrganizationCashboxes", resourceCulture);
            }
        }
        
        public static string ExternalOrganizationTitle {
            get {
                return ResourceManager.GetString("ExternalOrganizationTitle", resourceCulture);
            }
        }
        
        public static string Fails {
            get {
                return ResourceManager.GetString("Fails", resourceCulture);
            }
        }
        
        public static string Fatal {
            get {
                return ResourceManager.GetString("Fatal", resourceCulture);
            }
        }
        
        public static string Fdo {
            get {
                return ResourceManager.GetString("Fdo", resourceCulture);
            }
        }
        
        public static string FdoShort {
            get {
                return ResourceManager.GetString("FdoShort", resourceCulture);
            }
        }
        
        public static string February {
            get {
                return ResourceManager.GetString("February", resourceCulture);
            }
        }
        
        public static string FillXinField {
            get {
                return ResourceManager.GetString("FillXinField", resourceCulture);
            }
        }
        
        public static string FindTicketsByOrderNumber {
            get {
                return ResourceManager.GetString("FindTicketsByOrderNumber", resourceCulture);
            }
        }
        
        public static string FirstOperationMessage {
            get {
                return ResourceManager.GetString("FirstOperationMessage", resourceCulture);
            }
        }
        
        public static string Fiscal {
            get {
                return ResourceManager.GetString("Fiscal", resourceCulture);
            }
        }
        
        public static string FiscalAttribute {
            get {
                return ResourceManager.GetString("FiscalAttribute", resourceCulture);
            }
        }
        
        public static string FiscalCheck {
            get {
                return ResourceManager.GetString("FiscalCheck", resourceCulture);
            }
        }
        
        public static string FiscalDataOperator {
            get {
                return ResourceManager.GetString("FiscalDataOperator", resourceCulture);
            }
        }
        
        public static string FiscalSign {
            get {
                return ResourceManager.GetString("FiscalSign", resourceCulture);
            }
        }
        
        public static string FiscalSignShort {
            get {
                return ResourceManager.GetString("FiscalSignShort", resourceCulture);
            }
        }
        
        public static string ForCheckGoToTheWebsite {
            get {
                return ResourceManager.GetString("ForCheckGoToTheWebsite", resourceCulture);
            }
        }
        
        public static string ForContinuePressOk {
            get {
                return ResourceManager.GetString("ForContinuePressOk", resourceCulture);
            }
        }
        
        public static string ForgotPassword {
            get {
                return ResourceManager.GetString("ForgotPassword", resourceCulture);
            }
        }
        
        public static string FormatNotSupported {
            get {
                return ResourceManager.GetString("FormatNotSupported", resourceCulture);
            }
        }
        
        public static string FP {
            get {
                return ResourceManager.GetString("FP", resourceCulture);
            }
        }
        
        public static string FullName {
            get {
                return ResourceManager.GetString("FullName", resourceCulture);
            }
        }
        
        public static string GeneratedByFdo {
            get {
                return ResourceManager.GetString("GeneratedByFdo", resourceCulture);
            }
        }
        
        public static string GetCashbox {
            get {
                return ResourceManager.GetString("GetCashbox", resourceCulture);
            }
        }
        
        public static string GetDemoAccount {
            get {
                return ResourceManager.GetString("GetDemoAccount", resourceCulture);
            }
        }
        
        public static string GetPassword {
            get {
                return ResourceManager.GetString("GetPassword", resourceCulture);
            }
        }
        
        public static string GoToBack {
            get {
                return ResourceManager.GetString("GoToBack", resourceCulture);
            }
        }
        
        public static string HasNoOperation {
            get {
                return ResourceManager.GetString("HasNoOperation", resourceCulture);
            }
        }
        
        public static string HaveQuestions {
            get {
                return ResourceManager.GetString("HaveQuestions", resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        public static string HistoryChecks {
            get {
                return ResourceManager.GetString("HistoryChecks", resourceCulture);
            }
        }
        
        public static string HistoryOfCheckups {
            get {
                return ResourceManager.GetString("HistoryOfCheckups", resourceCulture);
            }
        }
        
        public static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        public static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        public static string Identity {
            get {
                return ResourceManager.GetString("Identity", resourceCulture);
            }
        }
        
        public static string IgnorePositionWithNewSection {
            get {
                return ResourceManager.GetString("IgnorePositionWithNewSection", resourceCulture);
            }
        }
        
        public static string IIN {
            get {
                return ResourceManager.GetString("IIN", resourceCulture);
            }
        }
        
        public static string IINDescription {
            get {
                return ResourceManager.GetString("IINDescription", resourceCulture);
            }
        }
        
        public static string ImpossibleFindTheVatRate {
            get {
                return ResourceManager.GetString("ImpossibleFindTheVatRate", resourceCulture);
            }
        }
        
        public static string ImpossibleFindTheVatRate1 {
            get {
                return ResourceManager.GetString("ImpossibleFindTheVatRate1", resourceCulture);
            }
        }
        
        public static string InclVAT {
            get {
                return ResourceManager.GetString("InclVAT", resourceCulture);
            }
        }
        
        public static string IncorrectCodeField {
            get {
                return ResourceManager.GetString("IncorrectCodeField", resourceCulture);
            }
        }
        
        public static string IncorrectlyFilledDataByTemplate {
            get {
                return ResourceManager.GetString("IncorrectlyFilledDataByTemplate", resourceCulture);
            }
        }
        
        public static string IncorrectMarkingRequiredField {
            get {
                return ResourceManager.GetString("IncorrectMarkingRequiredField", resourceCulture);
            }
        }
        
        public static string IncorrectPriceField {
            get {
                return ResourceManager.GetString("IncorrectPriceField", resourceCulture);
            }
        }
        
        public static string IncorrectUnitField {
            get {
                return ResourceManager.GetString("IncorrectUnitField", resourceCulture);
            }
        }
        
        public static string IncorrectVatField {
            get {
                return ResourceManager.GetString("IncorrectVatField", resourceCulture);
            }
        }
        
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        public static string InspectorCabinet {
            get {
                return ResourceManager.GetString("InspectorCabinet", resourceCulture);
            }
        }
        
        public static string InspectorCabinetShort {
            get {
                return ResourceManager.GetString("InspectorCabinetShort", resourceCulture);
            }
        }
        
        public static string Integrators {
            get {
                return ResourceManager.GetString("Integrators", resourceCulture);
            }
        }
        
        public static string InternalAnalytic {
            get {
                return ResourceManager.GetString("InternalAnalytic", resourceCulture);
            }
        }
        
        public static string IsPartner1C {
            get {
                return ResourceManager.GetString("IsPartner1C", resourceCulture);
            }
        }
        
        public static string IssueYear {
            get {
                return ResourceManager.GetString("IssueYear", resourceCulture);
            }
        }
        
        public static string January {
            get {
                return ResourceManager.GetString("January", resourceCulture);
            }
        }
        
        public static string July {
            get {
                return ResourceManager.GetString("July", resourceCulture);
            }
        }
        
        public static string June {
            get {
                return ResourceManager.GetString("June", resourceCulture);
            }
        }
        
        public static string JusanOffer {
            get {
                return ResourceManager.GetString("JusanOffer", resourceCulture);
            }
        }
        
        public static string KaspiLicenses {
            get {
                return ResourceManager.GetString("KaspiLicenses", resourceCulture);
            }
        }
        
        public static string Kazakh {
            get {
                return ResourceManager.GetString("Kazakh", resourceCulture);
            }
        }
        
        public static string KazakhEnglish {
            get {
                return ResourceManager.GetString("KazakhEnglish", resourceCulture);
            }
        }
        
        public static string KazakhRussian {
            get {
                return ResourceManager.GetString("KazakhRussian", resourceCulture);
            }
        }
        
        public static string KazakhTelecom {
            get {
                return ResourceManager.GetString("KazakhTelecom", resourceCulture);
            }
        }
        
        public static string KazTranscom {
            get {
                return ResourceManager.GetString("KazTranscom", resourceCulture);
            }
        }
        
        public static string KeruenCashboxes {
            get {
                return ResourceManager.GetString("KeruenCashboxes", resourceCulture);
            }
        }
        
        public static string KgdRegistrationForm {
            get {
                return ResourceManager.GetString("KgdRegistrationForm", resourceCulture);
            }
        }
        
        public static string KnokoutCheck {
            get {
                return ResourceManager.GetString("KnokoutCheck", resourceCulture);
            }
        }
        
        public static string KOfdServiceCenterActivity {
            get {
                return ResourceManager.GetString("KOfdServiceCenterActivity", resourceCulture);
            }
        }
        
        public static string LablePrintDate {
            get {
                return ResourceManager.GetString("LablePrintDate", resourceCulture);
            }
        }
        
        public static string LanguageShortKz {
            get {
                return ResourceManager.GetString("LanguageShortKz", resourceCulture);
            }
        }
        
        public static string LanguageShortRus {
            get {
                return ResourceManager.GetString("LanguageShortRus", resourceCulture);
            }
        }
        
        public static string Licenses {
            get {
                return ResourceManager.GetString("Licenses", resourceCulture);
            }
        }
        
        public static string LinkForCheck {
            get {
                return ResourceManager.GetString("LinkForCheck", resourceCulture);
            }
        }
        
        public static string LinkToCashboxRegistration {
            get {
                return ResourceManager.GetString("LinkToCashboxRegistration", resourceCulture);
            }
        }
        
        public static string LitePackets {
            get {
                return ResourceManager.GetString("LitePackets", resourceCulture);
            }
        }
        
        public static string Load {
            get {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }
        
        public static string LoadFileVatValueErrorFull {
            get {
                return ResourceManager.GetString("LoadFileVatValueErrorFull", resourceCulture);
            }
        }
        
        public static string LoadFileVatValueErrorShort {
            get {
                return ResourceManager.GetString("LoadFileVatValueErrorShort", resourceCulture);
            }
        }
        
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        public static string LoadingWait {
            get {
                return ResourceManager.GetString("LoadingWait", resourceCulture);
            }
        }
        
        public static string LoadOrder {
            get {
                return ResourceManager.GetString("LoadOrder", resourceCulture);
            }
        }
        
        public static string LoadPricelist {
            get {
                return ResourceManager.GetString("LoadPricelist", resourceCulture);
            }
        }
        
        public static string Locked {
            get {
                return ResourceManager.GetString("Locked", resourceCulture);
            }
        }
        
        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        public static string LoginSlogan1 {
            get {
                return ResourceManager.GetString("LoginSlogan1", resourceCulture);
            }
        }
    }
}
