#pragma warning disable 1591

namespace DradaRex.Resources {
    
    
    public partial class CommonResource {
        
        public static string ShowReports {
            get {
                return ResourceManager.GetString("ShowReports", resourceCulture);
            }
        }
        
        public static string ShtrihCode {
            get {
                return ResourceManager.GetString("ShtrihCode", resourceCulture);
            }
        }
        
        public static string SignInToGetStarted {
            get {
                return ResourceManager.GetString("SignInToGetStarted", resourceCulture);
            }
        }
        
        public static string SimpleReturn {
            get {
                return ResourceManager.GetString("SimpleReturn", resourceCulture);
            }
        }
        
        public static string Site {
            get {
                return ResourceManager.GetString("Site", resourceCulture);
            }
        }
        
        public static string SmartPlazaLoadCheckAndBonusPart1 {
            get {
                return ResourceManager.GetString("SmartPlazaLoadCheckAndBonusPart1", resourceCulture);
            }
        }
        
        public static string SmartPlazaLoadCheckAndBonusPart2 {
            get {
                return ResourceManager.GetString("SmartPlazaLoadCheckAndBonusPart2", resourceCulture);
            }
        }
        
        public static string SMTPConfigurationError {
            get {
                return ResourceManager.GetString("SMTPConfigurationError", resourceCulture);
            }
        }
        
        public static string StartCashboxWithPort {
            get {
                return ResourceManager.GetString("StartCashboxWithPort", resourceCulture);
            }
        }
        
        public static string StartPeriod {
            get {
                return ResourceManager.GetString("StartPeriod", resourceCulture);
            }
        }
        
        public static string StateTypeNotSupported {
            get {
                return ResourceManager.GetString("StateTypeNotSupported", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string StopCashboxWithPort {
            get {
                return ResourceManager.GetString("StopCashboxWithPort", resourceCulture);
            }
        }
        
        public static string Stopped {
            get {
                return ResourceManager.GetString("Stopped", resourceCulture);
            }
        }
        
        public static string StornoOperation {
            get {
                return ResourceManager.GetString("StornoOperation", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        public static string Sum {
            get {
                return ResourceManager.GetString("Sum", resourceCulture);
            }
        }
        
        public static string SumCard {
            get {
                return ResourceManager.GetString("SumCard", resourceCulture);
            }
        }
        
        public static string SumInCashBox {
            get {
                return ResourceManager.GetString("SumInCashBox", resourceCulture);
            }
        }
        
        public static string SummaryOfTheSelectedPeriod {
            get {
                return ResourceManager.GetString("SummaryOfTheSelectedPeriod", resourceCulture);
            }
        }
        
        public static string SumTotal {
            get {
                return ResourceManager.GetString("SumTotal", resourceCulture);
            }
        }
        
        public static string SupervisingManager {
            get {
                return ResourceManager.GetString("SupervisingManager", resourceCulture);
            }
        }
        
        public static string SupportCabinet {
            get {
                return ResourceManager.GetString("SupportCabinet", resourceCulture);
            }
        }
        
        public static string SystemDescription {
            get {
                return ResourceManager.GetString("SystemDescription", resourceCulture);
            }
        }
        
        public static string SystemMessage {
            get {
                return ResourceManager.GetString("SystemMessage", resourceCulture);
            }
        }
        
        public static string SystemPrinter {
            get {
                return ResourceManager.GetString("SystemPrinter", resourceCulture);
            }
        }
        
        public static string SystemTypeEnumComputerSystem {
            get {
                return ResourceManager.GetString("SystemTypeEnumComputerSystem", resourceCulture);
            }
        }
        
        public static string SystemTypeEnumComputerSystemWithoutOfd {
            get {
                return ResourceManager.GetString("SystemTypeEnumComputerSystemWithoutOfd", resourceCulture);
            }
        }
        
        public static string SystemTypeEnumDradaRex {
            get {
                return ResourceManager.GetString("SystemTypeEnumDradaRex", resourceCulture);
            }
        }
        
        public static string SystemTypeEnumDradaRexDemo {
            get {
                return ResourceManager.GetString("SystemTypeEnumDradaRexDemo", resourceCulture);
            }
        }
        
        public static string Tagline {
            get {
                return ResourceManager.GetString("Tagline", resourceCulture);
            }
        }
        
        public static string TakeCash {
            get {
                return ResourceManager.GetString("TakeCash", resourceCulture);
            }
        }
        
        public static string TarifLever {
            get {
                return ResourceManager.GetString("TarifLever", resourceCulture);
            }
        }
        
        public static string TaxDifferentFromSectionTax {
            get {
                return ResourceManager.GetString("TaxDifferentFromSectionTax", resourceCulture);
            }
        }
        
        public static string Taxed {
            get {
                return ResourceManager.GetString("Taxed", resourceCulture);
            }
        }
        
        public static string TaxPercentNotFoundInOrganization {
            get {
                return ResourceManager.GetString("TaxPercentNotFoundInOrganization", resourceCulture);
            }
        }
        
        public static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        public static string Template1 {
            get {
                return ResourceManager.GetString("Template1", resourceCulture);
            }
        }
        
        public static string ThankYouForYourEmailConfirmation {
            get {
                return ResourceManager.GetString("ThankYouForYourEmailConfirmation", resourceCulture);
            }
        }
        
        public static string TheAmountMustBeGreaterThanZero {
            get {
                return ResourceManager.GetString("TheAmountMustBeGreaterThanZero", resourceCulture);
            }
        }
        
        public static string ThirtyDaysLeftFromLastChangePass {
            get {
                return ResourceManager.GetString("ThirtyDaysLeftFromLastChangePass", resourceCulture);
            }
        }
        
        public static string ThisAccountIsLockedTryAgainLater {
            get {
                return ResourceManager.GetString("ThisAccountIsLockedTryAgainLater", resourceCulture);
            }
        }
        
        public static string TicketLanguage {
            get {
                return ResourceManager.GetString("TicketLanguage", resourceCulture);
            }
        }
        
        public static string TicketsSearch {
            get {
                return ResourceManager.GetString("TicketsSearch", resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        public static string TimeAutoCloseShift {
            get {
                return ResourceManager.GetString("TimeAutoCloseShift", resourceCulture);
            }
        }
        
        public static string TooLongPriceOrDiscount {
            get {
                return ResourceManager.GetString("TooLongPriceOrDiscount", resourceCulture);
            }
        }
        
        public static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        public static string TotalBySections {
            get {
                return ResourceManager.GetString("TotalBySections", resourceCulture);
            }
        }
        
        public static string TotalSum {
            get {
                return ResourceManager.GetString("TotalSum", resourceCulture);
            }
        }
        
        public static string Trace {
            get {
                return ResourceManager.GetString("Trace", resourceCulture);
            }
        }
        
        public static string TradePoints {
            get {
                return ResourceManager.GetString("TradePoints", resourceCulture);
            }
        }
        
        public static string TradePointsManage {
            get {
                return ResourceManager.GetString("TradePointsManage", resourceCulture);
            }
        }
        
        public static string TradepointsRevenue {
            get {
                return ResourceManager.GetString("TradepointsRevenue", resourceCulture);
            }
        }
        
        public static string TradeTicket {
            get {
                return ResourceManager.GetString("TradeTicket", resourceCulture);
            }
        }
        
        public static string TransTelecom {
            get {
                return ResourceManager.GetString("TransTelecom", resourceCulture);
            }
        }
        
        public static string TryFiscalNumberChange {
            get {
                return ResourceManager.GetString("TryFiscalNumberChange", resourceCulture);
            }
        }
        
        public static string UnitType {
            get {
                return ResourceManager.GetString("UnitType", resourceCulture);
            }
        }
        
        public static string UpdateCashbox {
            get {
                return ResourceManager.GetString("UpdateCashbox", resourceCulture);
            }
        }
        
        public static string UpdateManagement {
            get {
                return ResourceManager.GetString("UpdateManagement", resourceCulture);
            }
        }
        
        public static string UpdateShift {
            get {
                return ResourceManager.GetString("UpdateShift", resourceCulture);
            }
        }
        
        public static string UpdateToken {
            get {
                return ResourceManager.GetString("UpdateToken", resourceCulture);
            }
        }
        
        public static string UploadFile {
            get {
                return ResourceManager.GetString("UploadFile", resourceCulture);
            }
        }
        
        public static string UploadNewPriceList {
            get {
                return ResourceManager.GetString("UploadNewPriceList", resourceCulture);
            }
        }
        
        public static string UppercaseAndLowercaseLetters {
            get {
                return ResourceManager.GetString("UppercaseAndLowercaseLetters", resourceCulture);
            }
        }
        
        public static string UsefulLinks {
            get {
                return ResourceManager.GetString("UsefulLinks", resourceCulture);
            }
        }
        
        public static string UseLogo {
            get {
                return ResourceManager.GetString("UseLogo", resourceCulture);
            }
        }
        
        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        public static string UserData {
            get {
                return ResourceManager.GetString("UserData", resourceCulture);
            }
        }
        
        public static string UserDataCheckSuccess {
            get {
                return ResourceManager.GetString("UserDataCheckSuccess", resourceCulture);
            }
        }
        
        public static string UserDoesNotHaveAccessToCashbox {
            get {
                return ResourceManager.GetString("UserDoesNotHaveAccessToCashbox", resourceCulture);
            }
        }
        
        public static string UserEmailAlreadyConfirmed {
            get {
                return ResourceManager.GetString("UserEmailAlreadyConfirmed", resourceCulture);
            }
        }
        
        public static string UserEmailNotFound {
            get {
                return ResourceManager.GetString("UserEmailNotFound", resourceCulture);
            }
        }
        
        public static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }
        
        public static string VAT {
            get {
                return ResourceManager.GetString("VAT", resourceCulture);
            }
        }
        
        public static string VatAttributeIsChangingHtml {
            get {
                return ResourceManager.GetString("VatAttributeIsChangingHtml", resourceCulture);
            }
        }
        
        public static string VatCannotFilledIfNotVatLiableIndicated {
            get {
                return ResourceManager.GetString("VatCannotFilledIfNotVatLiableIndicated", resourceCulture);
            }
        }
        
        public static string VatIndicateNotCorrespondError {
            get {
                return ResourceManager.GetString("VatIndicateNotCorrespondError", resourceCulture);
            }
        }
        
        public static string VatIsRequiredIfVatLiableIndicated {
            get {
                return ResourceManager.GetString("VatIsRequiredIfVatLiableIndicated", resourceCulture);
            }
        }
        
        public static string VatOrganizationsSellError {
            get {
                return ResourceManager.GetString("VatOrganizationsSellError", resourceCulture);
            }
        }
        
        public static string VATRate {
            get {
                return ResourceManager.GetString("VATRate", resourceCulture);
            }
        }
        
        public static string VatRate1 {
            get {
                return ResourceManager.GetString("VatRate1", resourceCulture);
            }
        }
        
        public static string VatRateNotCorrespondError {
            get {
                return ResourceManager.GetString("VatRateNotCorrespondError", resourceCulture);
            }
        }
        
        public static string VATSeries {
            get {
                return ResourceManager.GetString("VATSeries", resourceCulture);
            }
        }
        
        public static string VatValuesWillUpdateMessage {
            get {
                return ResourceManager.GetString("VatValuesWillUpdateMessage", resourceCulture);
            }
        }
        
        public static string VatValuesWillUpdateMessage1 {
            get {
                return ResourceManager.GetString("VatValuesWillUpdateMessage1", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string VersionConfirmCode {
            get {
                return ResourceManager.GetString("VersionConfirmCode", resourceCulture);
            }
        }
        
        public static string ViewCheck {
            get {
                return ResourceManager.GetString("ViewCheck", resourceCulture);
            }
        }
        
        public static string ViewKcellActivationCard {
            get {
                return ResourceManager.GetString("ViewKcellActivationCard", resourceCulture);
            }
        }
        
        public static string Warn {
            get {
                return ResourceManager.GetString("Warn", resourceCulture);
            }
        }
        
        public static string WeAreWaitingForCheck {
            get {
                return ResourceManager.GetString("WeAreWaitingForCheck", resourceCulture);
            }
        }
        
        public static string WeAreWaitingForCheckDetail {
            get {
                return ResourceManager.GetString("WeAreWaitingForCheckDetail", resourceCulture);
            }
        }
        
        public static string PridavexTeam {
            get {
                return ResourceManager.GetString("PridavexTeam", resourceCulture);
            }
        }
        
        public static string Week {
            get {
                return ResourceManager.GetString("Week", resourceCulture);
            }
        }
        
        public static string Welcome {
            get {
                return ResourceManager.GetString("Welcome", resourceCulture);
            }
        }
        
        public static string WhenProcessingAQueryErrorContactSupport {
            get {
                return ResourceManager.GetString("WhenProcessingAQueryErrorContactSupport", resourceCulture);
            }
        }
    }
}
