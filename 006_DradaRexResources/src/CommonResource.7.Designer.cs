namespace DradaRex.Resources {
    public partial class CommonResource {
        
        public static string RequestType {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58771), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Required {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58275), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Reset {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60338), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ResetPassword {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63632), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Response {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59605), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string RestartNotify {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63557), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Result {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62370), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ReTryPhoneCode {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62325), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Return {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60149), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ReturnBuy {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59725), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ReturnByCheckNumber {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59428), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ReturnCheck {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62145), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ReturnOperation {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59710), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ReturnPurchasesPlural {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58271), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ReturnSalesPlural {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59751), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ReturnSell {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62811), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ReviewCashboxes {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63237), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string RmneManage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62070), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string RNMIManage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61204), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Running {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58226), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Russian {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57460), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SalesCount {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59068), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SalesPlural {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61649), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SalesSum {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58220), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63481), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SaveCheck {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59944), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SaveInMyCabinet {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57502), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Saving {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58918), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SC {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58874), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SCCabinet {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62251), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SCContracts {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59280), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61905), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Second {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59364), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Section {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62354), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SectionNameFieldEmptyError {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61024), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SectionNotFound {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63311), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SectionNotFoundInOrganization {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60925), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SectionOperations {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62217), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Sections {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60199), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SectionsManage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58598), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57959), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57898), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SelectAvailableCashbox {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61143), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SelectAvailableCashboxInTheDropDownListOrGoTo {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63244), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SelectCurrency {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59815), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SelectElectronicSignature {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58597), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SelectSectionDefault {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62082), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SelectСryptoKey {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61587), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Sell {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59474), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Send {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60950), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Sender {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57627), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SendLinkByEmail {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63312), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SendOfflineMessageInProgress {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57438), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SendPinCode {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62290), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SendToEmailDemoAccount {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62873), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SendToPhoneConfirmCode {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57856), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string September {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62426), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServerDidNotResponse {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59045), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServerExchangesHistory {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62873), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServerIncorrectDateTime {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58296), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServerInternalErrorContactSupport {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57622), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServerSettingsEdit {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58252), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterBelongCashboxes {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63247), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterBelongCashboxesActive {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63310), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterBelongCashboxesConnectButExpired {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63189), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterCurrentLevel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58234), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterFreeServiceCashboxes {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60164), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterKOfdCashboxes {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59201), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterLevelAtDate {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61311), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterLevelHistory {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60940), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterLevelHistoryView {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57393), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterName {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59929), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterPaidServiceCashboxes {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60476), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterServicedCashboxes {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58591), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterServiceDereregisterCashboxes {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60183), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterServiceFreeCashboxes {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63412), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCentersReportOnCurrentDate {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61146), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ServiceCenterXin {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63687), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SessionExpiredOn {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62578), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SetTaxFromSection {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 62511), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Setting {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60306), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SettingForAllCashbox {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 63069), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58756), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SettingsAbsent {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61720), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string SettingsSaved {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57607), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Shift {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61773), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShiftAlreadyClosed {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59682), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShiftClose {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58800), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShiftCloseDates {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57605), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShiftClosedMessage {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 61350), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShiftClosePin {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59968), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShiftDataUpdateFailedTheServerReturnAnError {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58665), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShiftInformation {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57344), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Shifts {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 59886), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShiftsNotFound {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60005), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShortHour {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 57953), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShortMin {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60014), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string ShortTenge {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 60559), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
        
        public static string Show {
            get {
                return ResourceManager.GetString(StringDecoder.Decode("", 58042), global::DradaRex.Resources.CommonResource.resourceCulture);
            }
        }
    }
}
