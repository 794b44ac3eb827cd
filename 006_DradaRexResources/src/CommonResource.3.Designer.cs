namespace DradaRex.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class CommonResource {
        
        public static string CheckPrinter {
            get {
                return ResourceManager.GetString("CheckPrinter", resourceCulture);
            }
        }
        
        public static string CheckRegistrationDate {
            get {
                return ResourceManager.GetString("CheckRegistrationDate", resourceCulture);
            }
        }
        
        public static string CheckReport {
            get {
                return ResourceManager.GetString("CheckReport", resourceCulture);
            }
        }
        
        public static string ChecksOperationsPluralMessage {
            get {
                return ResourceManager.GetString("ChecksOperationsPluralMessage", resourceCulture);
            }
        }
        
        public static string CheckSum {
            get {
                return ResourceManager.GetString("CheckSum", resourceCulture);
            }
        }
        
        public static string CheckSumCantBeMore {
            get {
                return ResourceManager.GetString("CheckSumCantBeMore", resourceCulture);
            }
        }
        
        public static string CheckTicketInOfd {
            get {
                return ResourceManager.GetString("CheckTicketInOfd", resourceCulture);
            }
        }
        
        public static string CheckView {
            get {
                return ResourceManager.GetString("CheckView", resourceCulture);
            }
        }
        
        public static string CheckWithThisTypeCanNotReturn {
            get {
                return ResourceManager.GetString("CheckWithThisTypeCanNotReturn", resourceCulture);
            }
        }
        
        public static string CheckYourEmailToCompleteTheRegistrationAccount {
            get {
                return ResourceManager.GetString("CheckYourEmailToCompleteTheRegistrationAccount", resourceCulture);
            }
        }
        
        public static string CheckYourEmailToResetPassword {
            get {
                return ResourceManager.GetString("CheckYourEmailToResetPassword", resourceCulture);
            }
        }
        
        public static string ChoiceColumns {
            get {
                return ResourceManager.GetString("ChoiceColumns", resourceCulture);
            }
        }
        
        public static string ChooseElement {
            get {
                return ResourceManager.GetString("ChooseElement", resourceCulture);
            }
        }
        
        public static string ChooseExciseSeries {
            get {
                return ResourceManager.GetString("ChooseExciseSeries", resourceCulture);
            }
        }
        
        public static string ChooseOptionDropDown {
            get {
                return ResourceManager.GetString("ChooseOptionDropDown", resourceCulture);
            }
        }
        
        public static string ChoosingContactPerson {
            get {
                return ResourceManager.GetString("ChoosingContactPerson", resourceCulture);
            }
        }
        
        public static string ClearOldPriceList {
            get {
                return ResourceManager.GetString("ClearOldPriceList", resourceCulture);
            }
        }
        
        public static string ClearPriceList {
            get {
                return ResourceManager.GetString("ClearPriceList", resourceCulture);
            }
        }
        
        public static string ClickHereToEnter {
            get {
                return ResourceManager.GetString("ClickHereToEnter", resourceCulture);
            }
        }
        
        public static string ClickLinkForResetPassword {
            get {
                return ResourceManager.GetString("ClickLinkForResetPassword", resourceCulture);
            }
        }
        
        public static string ClientInfo {
            get {
                return ResourceManager.GetString("ClientInfo", resourceCulture);
            }
        }
        
        public static string ClientInformation {
            get {
                return ResourceManager.GetString("ClientInformation", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        public static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }
        
        public static string Code1 {
            get {
                return ResourceManager.GetString("Code1", resourceCulture);
            }
        }
        
        public static string CodeDublicatesError {
            get {
                return ResourceManager.GetString("CodeDublicatesError", resourceCulture);
            }
        }
        
        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        public static string CompanyGroup {
            get {
                return ResourceManager.GetString("CompanyGroup", resourceCulture);
            }
        }
        
        public static string ConfirmPasswordIfForgotten {
            get {
                return ResourceManager.GetString("ConfirmPasswordIfForgotten", resourceCulture);
            }
        }
        
        public static string ConfirmPasswordReset {
            get {
                return ResourceManager.GetString("ConfirmPasswordReset", resourceCulture);
            }
        }
        
        public static string ConnectionToString {
            get {
                return ResourceManager.GetString("ConnectionToString", resourceCulture);
            }
        }
        
        public static string ContactToAdministrator {
            get {
                return ResourceManager.GetString("ContactToAdministrator", resourceCulture);
            }
        }
        
        public static string ContactUs {
            get {
                return ResourceManager.GetString("ContactUs", resourceCulture);
            }
        }
        
        public static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }
        
        public static string Controller {
            get {
                return ResourceManager.GetString("Controller", resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string Corporation {
            get {
                return ResourceManager.GetString("Corporation", resourceCulture);
            }
        }
        
        public static string Count {
            get {
                return ResourceManager.GetString("Count", resourceCulture);
            }
        }
        
        public static string CountAndSomeMoreOne {
            get {
                return ResourceManager.GetString("CountAndSomeMoreOne", resourceCulture);
            }
        }
        
        public static string CountAndSum {
            get {
                return ResourceManager.GetString("CountAndSum", resourceCulture);
            }
        }
        
        public static string CountAndSumOne {
            get {
                return ResourceManager.GetString("CountAndSumOne", resourceCulture);
            }
        }
        
        public static string CountShort {
            get {
                return ResourceManager.GetString("CountShort", resourceCulture);
            }
        }
        
        public static string CourierOrderControl {
            get {
                return ResourceManager.GetString("CourierOrderControl", resourceCulture);
            }
        }
        
        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        public static string CreateOrRestoreSection {
            get {
                return ResourceManager.GetString("CreateOrRestoreSection", resourceCulture);
            }
        }
        
        public static string CreateSectionFromFile {
            get {
                return ResourceManager.GetString("CreateSectionFromFile", resourceCulture);
            }
        }
        
        public static string CurrentSessionLogs {
            get {
                return ResourceManager.GetString("CurrentSessionLogs", resourceCulture);
            }
        }
        
        public static string CustomerCabinet {
            get {
                return ResourceManager.GetString("CustomerCabinet", resourceCulture);
            }
        }
        
        public static string CustomerInfo {
            get {
                return ResourceManager.GetString("CustomerInfo", resourceCulture);
            }
        }
        
        public static string CustomerXIN {
            get {
                return ResourceManager.GetString("CustomerXIN", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string Day {
            get {
                return ResourceManager.GetString("Day", resourceCulture);
            }
        }
        
        public static string Debug {
            get {
                return ResourceManager.GetString("Debug", resourceCulture);
            }
        }
        
        public static string December {
            get {
                return ResourceManager.GetString("December", resourceCulture);
            }
        }
        
        public static string DefaultVatRateChangeToWithoutVatHtml {
            get {
                return ResourceManager.GetString("DefaultVatRateChangeToWithoutVatHtml", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeleteCashbox {
            get {
                return ResourceManager.GetString("DeleteCashbox", resourceCulture);
            }
        }
        
        public static string DeleteContactPersonModalMessageHtml {
            get {
                return ResourceManager.GetString("DeleteContactPersonModalMessageHtml", resourceCulture);
            }
        }
        
        public static string Deleted {
            get {
                return ResourceManager.GetString("Deleted", resourceCulture);
            }
        }
        
        public static string DeleteLower {
            get {
                return ResourceManager.GetString("DeleteLower", resourceCulture);
            }
        }
        
        public static string Demo {
            get {
                return ResourceManager.GetString("Demo", resourceCulture);
            }
        }
        
        public static string DemoAccountLogin {
            get {
                return ResourceManager.GetString("DemoAccountLogin", resourceCulture);
            }
        }
        
        public static string DemoAccountPassword {
            get {
                return ResourceManager.GetString("DemoAccountPassword", resourceCulture);
            }
        }
        
        public static string DemoAccountRedirectUrl {
            get {
                return ResourceManager.GetString("DemoAccountRedirectUrl", resourceCulture);
            }
        }
        
        public static string DemoAccountRegistrationInfo {
            get {
                return ResourceManager.GetString("DemoAccountRegistrationInfo", resourceCulture);
            }
        }
        
        public static string DemoMode {
            get {
                return ResourceManager.GetString("DemoMode", resourceCulture);
            }
        }
        
        public static string Demonstration {
            get {
                return ResourceManager.GetString("Demonstration", resourceCulture);
            }
        }
        
        public static string DepartmentCodeAlreadyExistsError {
            get {
                return ResourceManager.GetString("DepartmentCodeAlreadyExistsError", resourceCulture);
            }
        }
        
        public static string DepartmentIsUsingIn {
            get {
                return ResourceManager.GetString("DepartmentIsUsingIn", resourceCulture);
            }
        }
        
        public static string DepartmentIsUsingIn1 {
            get {
                return ResourceManager.GetString("DepartmentIsUsingIn1", resourceCulture);
            }
        }
        
        public static string Deposits {
            get {
                return ResourceManager.GetString("Deposits", resourceCulture);
            }
        }
        
        public static string DepositsOf {
            get {
                return ResourceManager.GetString("DepositsOf", resourceCulture);
            }
        }
        
        public static string Deregister {
            get {
                return ResourceManager.GetString("Deregister", resourceCulture);
            }
        }
        
        public static string DeregisteredDate {
            get {
                return ResourceManager.GetString("DeregisteredDate", resourceCulture);
            }
        }
        
        public static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        
        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        public static string Discount {
            get {
                return ResourceManager.GetString("Discount", resourceCulture);
            }
        }
        
        public static string Discounts {
            get {
                return ResourceManager.GetString("Discounts", resourceCulture);
            }
        }
        
        public static string DiscountText {
            get {
                return ResourceManager.GetString("DiscountText", resourceCulture);
            }
        }
        
        public static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }
        
        public static string DocumentGeneratedOffline {
            get {
                return ResourceManager.GetString("DocumentGeneratedOffline", resourceCulture);
            }
        }
        
        public static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        public static string Downloadn {
            get {
                return ResourceManager.GetString("Downloadn", resourceCulture);
            }
        }
        
        public static string DownloadTemplate {
            get {
                return ResourceManager.GetString("DownloadTemplate", resourceCulture);
            }
        }
        
        public static string DriverFor {
            get {
                return ResourceManager.GetString("DriverFor", resourceCulture);
            }
        }
        
        public static string DriverForRongtaRP326USE {
            get {
                return ResourceManager.GetString("DriverForRongtaRP326USE", resourceCulture);
            }
        }
        
        public static string DriverForRongtaRP58U {
            get {
                return ResourceManager.GetString("DriverForRongtaRP58U", resourceCulture);
            }
        }
        
        public static string DriverForRongtaRP80W {
            get {
                return ResourceManager.GetString("DriverForRongtaRP80W", resourceCulture);
            }
        }
        
        public static string DueRespect {
            get {
                return ResourceManager.GetString("DueRespect", resourceCulture);
            }
        }
        
        public static string Duplicate {
            get {
                return ResourceManager.GetString("Duplicate", resourceCulture);
            }
        }
        
        public static string DurationOfShiftMoreThan24HoursCloseShift {
            get {
                return ResourceManager.GetString("DurationOfShiftMoreThan24HoursCloseShift", resourceCulture);
            }
        }
        
        public static string DxAll {
            get {
                return ResourceManager.GetString("DxAll", resourceCulture);
            }
        }
        
        public static string DxBlanks {
            get {
                return ResourceManager.GetString("DxBlanks", resourceCulture);
            }
        }
        
        public static string DxSelect {
            get {
                return ResourceManager.GetString("DxSelect", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EditLower {
            get {
                return ResourceManager.GetString("EditLower", resourceCulture);
            }
        }
        
        public static string EditProfileError {
            get {
                return ResourceManager.GetString("EditProfileError", resourceCulture);
            }
        }
        
        public static string EmailConfirmation {
            get {
                return ResourceManager.GetString("EmailConfirmation", resourceCulture);
            }
        }
        
        public static string Employee {
            get {
                return ResourceManager.GetString("Employee", resourceCulture);
            }
        }
        
        public static string EmployeeAdd {
            get {
                return ResourceManager.GetString("EmployeeAdd", resourceCulture);
            }
        }
        
        public static string EmployeeCloseShift {
            get {
                return ResourceManager.GetString("EmployeeCloseShift", resourceCulture);
            }
        }
        
        public static string EmployeeEdit {
            get {
                return ResourceManager.GetString("EmployeeEdit", resourceCulture);
            }
        }
        
        public static string EmployeeRegistration {
            get {
                return ResourceManager.GetString("EmployeeRegistration", resourceCulture);
            }
        }
        
        public static string EmployeesManage {
            get {
                return ResourceManager.GetString("EmployeesManage", resourceCulture);
            }
        }
        
        public static string Empty {
            get {
                return ResourceManager.GetString("Empty", resourceCulture);
            }
        }
        
        public static string EmulatorIsStopping {
            get {
                return ResourceManager.GetString("EmulatorIsStopping", resourceCulture);
            }
        }
        
        public static string EmulatorStartedSuccess {
            get {
                return ResourceManager.GetString("EmulatorStartedSuccess", resourceCulture);
            }
        }
    }
}
