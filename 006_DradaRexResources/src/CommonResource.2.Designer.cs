namespace DradaRex.Resources {
    public partial class CommonResource {
        
        public static string CaptchaInvalidInputSecret {
            get {
                return ResourceManager.GetString("Captcha.Invalid-input-secret", resourceCulture);
            }
        }
        
        public static string CaptchaMissingInputResponse {
            get {
                return ResourceManager.GetString("Captcha.Missing-input-response", resourceCulture);
            }
        }
        
        public static string CaptchaMissingInputSecret {
            get {
                return ResourceManager.GetString("Captcha.Missing-input-secret", resourceCulture);
            }
        }
        
        public static string CaptchaOccurredErrorTryAgain {
            get {
                return ResourceManager.GetString("Captcha.OccurredErrorTryAgain", resourceCulture);
            }
        }
        
        public static string Caption {
            get {
                return ResourceManager.GetString("Caption", resourceCulture);
            }
        }
        
        public static string CardGeneration {
            get {
                return ResourceManager.GetString("CardGeneration", resourceCulture);
            }
        }
        
        public static string Cash {
            get {
                return ResourceManager.GetString("Cash", resourceCulture);
            }
        }
        
        public static string CashBook {
            get {
                return ResourceManager.GetString("CashBook", resourceCulture);
            }
        }
        
        public static string Cashbox {
            get {
                return ResourceManager.GetString("Cashbox", resourceCulture);
            }
        }
        
        public static string CashboxAccessDenied {
            get {
                return ResourceManager.GetString("Cashbox.AccessDenied", resourceCulture);
            }
        }
        
        public static string CashboxActivation {
            get {
                return ResourceManager.GetString("Cashbox.Activation", resourceCulture);
            }
        }
        
        public static string CashboxCard {
            get {
                return ResourceManager.GetString("Cashbox.Card", resourceCulture);
            }
        }
        
        public static string CashboxChangeWorkModeToExitFromOfflineMode {
            get {
                return ResourceManager.GetString("Cashbox.ChangeWorkModeToExitFromOfflineMode", resourceCulture);
            }
        }
        
        public static string CashboxChangeWorkModeToOffline {
            get {
                return ResourceManager.GetString("Cashbox.ChangeWorkModeToOffline", resourceCulture);
            }
        }
        
        public static string CashboxChangeWorkModeToOnline {
            get {
                return ResourceManager.GetString("Cashbox.ChangeWorkModeToOnline", resourceCulture);
            }
        }
        
        public static string CashboxCloseShift {
            get {
                return ResourceManager.GetString("Cashbox.CloseShift", resourceCulture);
            }
        }
        
        public static string CashboxCodeSRC {
            get {
                return ResourceManager.GetString("Cashbox.CodeSRC", resourceCulture);
            }
        }
        
        public static string CashboxControl {
            get {
                return ResourceManager.GetString("Cashbox.Control", resourceCulture);
            }
        }
        
        public static string CashboxDefaultDomainType {
            get {
                return ResourceManager.GetString("Cashbox.DefaultDomainType", resourceCulture);
            }
        }
        
        public static string CashBoxEdit {
            get {
                return ResourceManager.GetString("Cashbox.Edit", resourceCulture);
            }
        }
        
        public static string Cashboxes {
            get {
                return ResourceManager.GetString("Cashbox.s", resourceCulture);
            }
        }
        
        public static string CashboxForMobileOnly {
            get {
                return ResourceManager.GetString("Cashbox.ForMobileOnly", resourceCulture);
            }
        }
        
        public static string CashboxHasRestrictedPacketForMobilePacket {
            get {
                return ResourceManager.GetString("Cashbox.HasRestrictedPacketForMobilePacket", resourceCulture);
            }
        }
        
        public static string CashboxInformation {
            get {
                return ResourceManager.GetString("Cashbox.Information", resourceCulture);
            }
        }
        
        public static string CashboxInitialization {
            get {
                return ResourceManager.GetString("Cashbox.Initialization", resourceCulture);
            }
        }
        
        public static string CashboxIsNotActiveUnableToPerformTheOperation {
            get {
                return ResourceManager.GetString("Cashbox.IsNotActiveUnableToPerformTheOperation", resourceCulture);
            }
        }
        
        public static string CashboxList {
            get {
                return ResourceManager.GetString("Cashbox.List", resourceCulture);
            }
        }
        
        public static string CashboxListRecovery {
            get {
                return ResourceManager.GetString("Cashbox.ListRecovery", resourceCulture);
            }
        }
        
        public static string CashboxLockedByRequiredTaxService {
            get {
                return ResourceManager.GetString("Cashbox.LockedByRequiredTaxService", resourceCulture);
            }
        }
        
        public static string CashboxManagment {
            get {
                return ResourceManager.GetString("Cashbox.Managment", resourceCulture);
            }
        }
        
        public static string CashboxModelType {
            get {
                return ResourceManager.GetString("Cashbox.ModelType", resourceCulture);
            }
        }
        
        public static string CashboxModelWorkMode {
            get {
                return ResourceManager.GetString("Cashbox.ModelWorkMode", resourceCulture);
            }
        }
        
        public static string CashboxModelWorkModeLastChange {
            get {
                return ResourceManager.GetString("Cashbox.ModelWorkModeLastChange", resourceCulture);
            }
        }
        
        public static string CashboxMonitoring {
            get {
                return ResourceManager.GetString("Cashbox.Monitoring", resourceCulture);
            }
        }
        
        public static string CashboxName {
            get {
                return ResourceManager.GetString("Cashbox.Name", resourceCulture);
            }
        }
        
        public static string CashboxNeedSection {
            get {
                return ResourceManager.GetString("Cashbox.NeedSection", resourceCulture);
            }
        }
        
        public static string CashboxNotRegisteredOrUnavailable {
            get {
                return ResourceManager.GetString("Cashbox.NotRegisteredOrUnavailable", resourceCulture);
            }
        }
        
        public static string CashboxOFDIN {
            get {
                return ResourceManager.GetString("Cashbox.OFDIN", resourceCulture);
            }
        }
        
        public static string CashboxProgramming {
            get {
                return ResourceManager.GetString("Cashbox.Programming", resourceCulture);
            }
        }
        
        public static string CashboxRegistration {
            get {
                return ResourceManager.GetString("Cashbox.Registration", resourceCulture);
            }
        }
        
        public static string CashboxRenewal {
            get {
                return ResourceManager.GetString("Cashbox.Renewal", resourceCulture);
            }
        }
        
        public static string CashBoxShort {
            get {
                return ResourceManager.GetString("Cashbox.Short", resourceCulture);
            }
        }
        
        public static string CashboxSN {
            get {
                return ResourceManager.GetString("Cashbox.SN", resourceCulture);
            }
        }
        
        public static string CashboxStatusReport {
            get {
                return ResourceManager.GetString("Cashbox.StatusReport", resourceCulture);
            }
        }
        
        public static string CashboxWithCurrentStatusCanNotActivate {
            get {
                return ResourceManager.GetString("Cashbox.WithCurrentStatusCanNotActivate", resourceCulture);
            }
        }
        
        public static string CashboxWithCurrentStatusCanNotDelete {
            get {
                return ResourceManager.GetString("Cashbox.WithCurrentStatusCanNotDelete", resourceCulture);
            }
        }
        
        public static string CashboxWithCurrentStatusCanNotEdit {
            get {
                return ResourceManager.GetString("Cashbox.WithCurrentStatusCanNotEdit", resourceCulture);
            }
        }
        
        public static string CashboxWithCurrentStatusCanNotLock {
            get {
                return ResourceManager.GetString("Cashbox.WithCurrentStatusCanNotLock", resourceCulture);
            }
        }
        
        public static string CashboxWithDeletedStatusCanNotUpdate {
            get {
                return ResourceManager.GetString("Cashbox.WithDeletedStatusCanNotUpdate", resourceCulture);
            }
        }
        
        public static string CashboxWithDrawal {
            get {
                return ResourceManager.GetString("Cashbox.WithDrawal", resourceCulture);
            }
        }
        
        public static string CashboxWithOpenShiftCanNotEdit {
            get {
                return ResourceManager.GetString("Cashbox.WithOpenShiftCanNotEdit", resourceCulture);
            }
        }
        
        public static string CashboxWithThisIDIsAlreadyRegistered {
            get {
                return ResourceManager.GetString("Cashbox.WithThisIDIsAlreadyRegistered", resourceCulture);
            }
        }
        
        public static string Cashier {
            get {
                return ResourceManager.GetString("Cashier", resourceCulture);
            }
        }
        
        public static string Cashiers {
            get {
                return ResourceManager.GetString("Cashiers", resourceCulture);
            }
        }
        
        public static string CashiersReport {
            get {
                return ResourceManager.GetString("Cashiers.Report", resourceCulture);
            }
        }
        
        public static string CashiersTotal {
            get {
                return ResourceManager.GetString("Cashiers.Total", resourceCulture);
            }
        }
        
        public static string CashInCashbox {
            get {
                return ResourceManager.GetString("CashInCashbox", resourceCulture);
            }
        }
        
        public static string CashSum {
            get {
                return ResourceManager.GetString("CashSum", resourceCulture);
            }
        }
        
        public static string CaspiTransactionReports {
            get {
                return ResourceManager.GetString("Caspi.TransactionReports", resourceCulture);
            }
        }
        
        public static string ChangeDate {
            get {
                return ResourceManager.GetString("ChangeDate", resourceCulture);
            }
        }
        
        public static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        public static string ChangePasswordForAllEmployees {
            get {
                return ResourceManager.GetString("ChangePasswordForAllEmployees", resourceCulture);
            }
        }
        
        public static string ChangePinCode {
            get {
                return ResourceManager.GetString("ChangePinCode", resourceCulture);
            }
        }
        
        public static string ChangeProgrammingPINCode {
            get {
                return ResourceManager.GetString("ChangeProgrammingPINCode", resourceCulture);
            }
        }
        
        public static string ChangeSaved {
            get {
                return ResourceManager.GetString("ChangeSaved", resourceCulture);
            }
        }
        
        public static string ChangeToken {
            get {
                return ResourceManager.GetString("ChangeToken", resourceCulture);
            }
        }
        
        public static string CharSymbolsAndHeight {
            get {
                return ResourceManager.GetString("CharSymbolsAndHeight", resourceCulture);
            }
        }
        
        public static string Check {
            get {
                return ResourceManager.GetString("Check", resourceCulture);
            }
        }
        
        public static string CheckCanceled {
            get {
                return ResourceManager.GetString("CheckCanceled", resourceCulture);
            }
        }
        
        public static string CheckChange {
            get {
                return ResourceManager.GetString("CheckChange", resourceCulture);
            }
        }
        
        public static string CheckClient {
            get {
                return ResourceManager.GetString("CheckClient", resourceCulture);
            }
        }
        
        public static string CheckCount {
            get {
                return ResourceManager.GetString("CheckCount", resourceCulture);
            }
        }
        
        public static string CheckDateTime {
            get {
                return ResourceManager.GetString("CheckDateTime", resourceCulture);
            }
        }
        
        public static string CheckDomainType {
            get {
                return ResourceManager.GetString("CheckDomainType", resourceCulture);
            }
        }
        
        public static string CheckDownloadAvailableWithin3DaysPart1 {
            get {
                return ResourceManager.GetString("CheckDownloadAvailableWithin3DaysPart1", resourceCulture);
            }
        }
        
        public static string CheckDownloadAvailableWithin3DaysPart2 {
            get {
                return ResourceManager.GetString("CheckDownloadAvailableWithin3DaysPart2", resourceCulture);
            }
        }
        
        public static string CheckEdit {
            get {
                return ResourceManager.GetString("CheckEdit", resourceCulture);
            }
        }
        
        public static string CheckExcise {
            get {
                return ResourceManager.GetString("CheckExcise", resourceCulture);
            }
        }
        
        public static string CheckFooter {
            get {
                return ResourceManager.GetString("CheckFooter", resourceCulture);
            }
        }
        
        public static string CheckHasNoPosition {
            get {
                return ResourceManager.GetString("CheckHasNoPosition", resourceCulture);
            }
        }
        
        public static string CheckHasPositionWithAmountOfZero {
            get {
                return ResourceManager.GetString("CheckHasPositionWithAmountOfZero", resourceCulture);
            }
        }
        
        public static string CheckHistory {
            get {
                return ResourceManager.GetString("CheckHistory", resourceCulture);
            }
        }
        
        public static string CheckingDate {
            get {
                return ResourceManager.GetString("CheckingDate", resourceCulture);
            }
        }
        
        public static string CheckNotFound {
            get {
                return ResourceManager.GetString("CheckNotFound", resourceCulture);
            }
        }
        
        public static string CheckNumber {
            get {
                return ResourceManager.GetString("CheckNumber", resourceCulture);
            }
        }
        
        public static string Checkout {
            get {
                return ResourceManager.GetString("Checkout", resourceCulture);
            }
        }
        
        public static string CheckoutTape {
            get {
                return ResourceManager.GetString("CheckoutTape", resourceCulture);
            }
        }
        
        public static string CheckoutValue {
            get {
                return ResourceManager.GetString("CheckoutValue", resourceCulture);
            }
        }
    }
}
