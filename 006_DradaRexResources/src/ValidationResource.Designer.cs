namespace DradaRex.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан генератором StronglyTypedResourceBuilder
    // класс через такие средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ValidationResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidationResource() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DradaRex.Resources.ValidationResource", typeof(ValidationResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ActivationFailed {
            get {
                return ResourceManager.GetString("ActivationFailed", resourceCulture);
            }
        }
        
        public static string AngleBracketsRestricted {
            get {
                return ResourceManager.GetString("AngleBracketsRestricted", resourceCulture);
            }
        }
        
        public static string AutoCloseEmployeeAccess {
            get {
                return ResourceManager.GetString("AutoCloseEmployeeAccess", resourceCulture);
            }
        }
        
        public static string AutoCloseEmployeeRequired {
            get {
                return ResourceManager.GetString("AutoCloseEmployeeRequired", resourceCulture);
            }
        }
        
        public static string AutomaticallyPrintReceiptAfterFormation {
            get {
                return ResourceManager.GetString("AutomaticallyPrintReceiptAfterFormation", resourceCulture);
            }
        }
        
        public static string BankSumNotExceedTotalSum {
            get {
                return ResourceManager.GetString("BankSumNotExceedTotalSum", resourceCulture);
            }
        }
        
        public static string BlockInputWhenUsingPriceList {
            get {
                return ResourceManager.GetString("BlockInputWhenUsingPriceList", resourceCulture);
            }
        }
        
        public static string CannotBeMore255 {
            get {
                return ResourceManager.GetString("CannotBeMore255", resourceCulture);
            }
        }
        
        public static string CannotBeMore500 {
            get {
                return ResourceManager.GetString("CannotBeMore500", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan11 {
            get {
                return ResourceManager.GetString("CannotBeMoreThan11", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan17 {
            get {
                return ResourceManager.GetString("CannotBeMoreThan17", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan28 {
            get {
                return ResourceManager.GetString("CannotBeMoreThan28", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan3 {
            get {
                return ResourceManager.GetString("CannotBeMoreThan3", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan33 {
            get {
                return ResourceManager.GetString("CannotBeMoreThan33", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan4 {
            get {
                return ResourceManager.GetString("CannotBeMoreThan4", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan5 {
            get {
                return ResourceManager.GetString("CannotBeMoreThan5", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan55 {
            get {
                return ResourceManager.GetString("CannotBeMoreThan55", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan71 {
            get {
                return ResourceManager.GetString("CannotBeMoreThan71", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan8 {
            get {
                return ResourceManager.GetString("CannotBeMoreThan8", resourceCulture);
            }
        }
        
        public static string CannotCreateCashbox {
            get {
                return ResourceManager.GetString("CannotCreateCashbox", resourceCulture);
            }
        }
        
        public static string CanNotEditAccessForCurrentEmployee {
            get {
                return ResourceManager.GetString("CanNotEditAccessForCurrentEmployee", resourceCulture);
            }
        }
        
        public static string CanNotEditForExternalSystem {
            get {
                return ResourceManager.GetString("CanNotEditForExternalSystem", resourceCulture);
            }
        }
        
        public static string CashboxAlreadyRegisteredSrc {
            get {
                return ResourceManager.GetString("CashboxAlreadyRegisteredSrc", resourceCulture);
            }
        }
        
        public static string CashboxCount {
            get {
                return ResourceManager.GetString("CashboxCount", resourceCulture);
            }
        }
        
        public static string CashboxErrorModel200 {
            get {
                return ResourceManager.GetString("CashboxErrorModel200", resourceCulture);
            }
        }
        
        public static string CashboxHaveNotActivationPacket {
            get {
                return ResourceManager.GetString("CashboxHaveNotActivationPacket", resourceCulture);
            }
        }
        
        public static string CashboxRegistrationNumberLength {
            get {
                return ResourceManager.GetString("CashboxRegistrationNumberLength", resourceCulture);
            }
        }
        
        public static string CashboxWithRegNumberExist {
            get {
                return ResourceManager.GetString("CashboxWithRegNumberExist", resourceCulture);
            }
        }
        
        public static string CashiersNotFound {
            get {
                return ResourceManager.GetString("CashiersNotFound", resourceCulture);
            }
        }
        
        public static string CheckLogoRequired {
            get {
                return ResourceManager.GetString("CheckLogoRequired", resourceCulture);
            }
        }
        
        public static string CheckSumIncorrect {
            get {
                return ResourceManager.GetString("CheckSumIncorrect", resourceCulture);
            }
        }
        
        public static string CheckTimeZone {
            get {
                return ResourceManager.GetString("CheckTimeZone", resourceCulture);
            }
        }
        
        public static string CirilicSymbols {
            get {
                return ResourceManager.GetString("CirilicSymbols", resourceCulture);
            }
        }
        
        public static string CompanyPermissions {
            get {
                return ResourceManager.GetString("CompanyPermissions", resourceCulture);
            }
        }
        
        public static string ConfirmPhoneCodeIsConfirmed {
            get {
                return ResourceManager.GetString("ConfirmPhoneCodeIsConfirmed", resourceCulture);
            }
        }
        
        public static string ConfirmPhoneCodeNotValid {
            get {
                return ResourceManager.GetString("ConfirmPhoneCodeNotValid", resourceCulture);
            }
        }
        
        public static string ConfirmPhoneCodeTimeExpired {
            get {
                return ResourceManager.GetString("ConfirmPhoneCodeTimeExpired", resourceCulture);
            }
        }
        
        public static string ConfirmPINNotCorrect {
            get {
                return ResourceManager.GetString("ConfirmPINNotCorrect", resourceCulture);
            }
        }
        
        public static string CouldNotFindOrganization {
            get {
                return ResourceManager.GetString("CouldNotFindOrganization", resourceCulture);
            }
        }
        
        public static string CountIsNotNegativeValue {
            get {
                return ResourceManager.GetString("CountIsNotNegativeValue", resourceCulture);
            }
        }
        
        public static string CryptoKeyIsNotValid {
            get {
                return ResourceManager.GetString("CryptoKeyIsNotValid", resourceCulture);
            }
        }
        
        public static string CryptoKeyNotSuitableForThisOrganization {
            get {
                return ResourceManager.GetString("CryptoKeyNotSuitableForThisOrganization", resourceCulture);
            }
        }
        
        public static string CurrencyNotFound {
            get {
                return ResourceManager.GetString("CurrencyNotFound", resourceCulture);
            }
        }
        
        public static string CustomerEmailIncorrect {
            get {
                return ResourceManager.GetString("CustomerEmailIncorrect", resourceCulture);
            }
        }
        
        public static string CustomerPhoneIncorrect {
            get {
                return ResourceManager.GetString("CustomerPhoneIncorrect", resourceCulture);
            }
        }
        
        public static string DateTimeInvalid {
            get {
                return ResourceManager.GetString("DateTimeInvalid", resourceCulture);
            }
        }
        
        public static string DateTimeRangeInvalid {
            get {
                return ResourceManager.GetString("DateTimeRangeInvalid", resourceCulture);
            }
        }
        
        public static string DiscountIsIncorrect {
            get {
                return ResourceManager.GetString("DiscountIsIncorrect", resourceCulture);
            }
        }
        
        public static string DiscountIsNotNegativeValue {
            get {
                return ResourceManager.GetString("DiscountIsNotNegativeValue", resourceCulture);
            }
        }
        
        public static string DiscountSumIsIncorrect {
            get {
                return ResourceManager.GetString("DiscountSumIsIncorrect", resourceCulture);
            }
        }
        
        public static string DuringTheSigningOfTheErrorOccurredTryItAgain {
            get {
                return ResourceManager.GetString("DuringTheSigningOfTheErrorOccurredTryItAgain", resourceCulture);
            }
        }
        
        public static string EmailCanBeMaximum50Symbols {
            get {
                return ResourceManager.GetString("EmailCanBeMaximum50Symbols", resourceCulture);
            }
        }
        
        public static string EmailIncorrect {
            get {
                return ResourceManager.GetString("EmailIncorrect", resourceCulture);
            }
        }
        
        public static string EmployeeDoesNotBelongToTheOrganization {
            get {
                return ResourceManager.GetString("EmployeeDoesNotBelongToTheOrganization", resourceCulture);
            }
        }
        
        public static string EmployeeNotFound {
            get {
                return ResourceManager.GetString("EmployeeNotFound", resourceCulture);
            }
        }
        
        public static string ExchangeModeRequired {
            get {
                return ResourceManager.GetString("ExchangeModeRequired", resourceCulture);
            }
        }
        
        public static string ExchangePriceListNotFound {
            get {
                return ResourceManager.GetString("ExchangePriceListNotFound", resourceCulture);
            }
        }
        
        public static string ExternalOrganizationNotFound {
            get {
                return ResourceManager.GetString("ExternalOrganizationNotFound", resourceCulture);
            }
        }
        
        public static string ExternalOrganizationRequired {
            get {
                return ResourceManager.GetString("ExternalOrganizationRequired", resourceCulture);
            }
        }
        
        public static string FailedToLockNumber {
            get {
                return ResourceManager.GetString("FailedToLockNumber", resourceCulture);
            }
        }
        
        public static string FailedToRecallNumber {
            get {
                return ResourceManager.GetString("FailedToRecallNumber", resourceCulture);
            }
        }
        
        public static string FailedToUnlockNumber {
            get {
                return ResourceManager.GetString("FailedToUnlockNumber", resourceCulture);
            }
        }
        
        public static string FieldCanContainSymbols {
            get {
                return ResourceManager.GetString("FieldCanContainSymbols", resourceCulture);
            }
        }
        
        public static string FormatError {
            get {
                return ResourceManager.GetString("FormatError", resourceCulture);
            }
        }
        
        public static string ImpossibleToDeleteOperationsForCash {
            get {
                return ResourceManager.GetString("ImpossibleToDeleteOperationsForCash", resourceCulture);
            }
        }
        
        public static string ImpossibleToDeleteOperationsForOrg {
            get {
                return ResourceManager.GetString("ImpossibleToDeleteOperationsForOrg", resourceCulture);
            }
        }
        
        public static string IncorrectCryptoKey {
            get {
                return ResourceManager.GetString("IncorrectCryptoKey", resourceCulture);
            }
        }
        
        public static string IncorrectEnum {
            get {
                return ResourceManager.GetString("IncorrectEnum", resourceCulture);
            }
        }
        
        public static string IncorrectIssueYear {
            get {
                return ResourceManager.GetString("IncorrectIssueYear", resourceCulture);
            }
        }
        
        public static string IncorrectLoginOrPassword {
            get {
                return ResourceManager.GetString("IncorrectLoginOrPassword", resourceCulture);
            }
        }
        
        public static string IncorrectPassportNumber {
            get {
                return ResourceManager.GetString("IncorrectPassportNumber", resourceCulture);
            }
        }
        
        public static string IncorrectRegistrationDate {
            get {
                return ResourceManager.GetString("IncorrectRegistrationDate", resourceCulture);
            }
        }
        
        public static string IncorrectVersion {
            get {
                return ResourceManager.GetString("IncorrectVersion", resourceCulture);
            }
        }
        
        public static string IncorrectZNK {
            get {
                return ResourceManager.GetString("IncorrectZNK", resourceCulture);
            }
        }
        
        public static string INShouldConsistOfTwelveDigits {
            get {
                return ResourceManager.GetString("INShouldConsistOfTwelveDigits", resourceCulture);
            }
        }
        
        public static string InspectorSettingsAlreadyExist {
            get {
                return ResourceManager.GetString("InspectorSettingsAlreadyExist", resourceCulture);
            }
        }
        
        public static string IsServiceCenter {
            get {
                return ResourceManager.GetString("IsServiceCenter", resourceCulture);
            }
        }
        
        public static string LengthCanBeMaximum15Symbols {
            get {
                return ResourceManager.GetString("LengthCanBeMaximum15Symbols", resourceCulture);
            }
        }
        
        public static string LengthCanBeMaximum20Symbols {
            get {
                return ResourceManager.GetString("LengthCanBeMaximum20Symbols", resourceCulture);
            }
        }
        
        public static string LengthCanBeMaximum255Symbols {
            get {
                return ResourceManager.GetString("LengthCanBeMaximum255Symbols", resourceCulture);
            }
        }
        
        public static string LengthCanBeMaximum50Symbols {
            get {
                return ResourceManager.GetString("LengthCanBeMaximum50Symbols", resourceCulture);
            }
        }
        
        public static string LengthCanBeMaximum50SymbolsAndMin2 {
            get {
                return ResourceManager.GetString("LengthCanBeMaximum50SymbolsAndMin2", resourceCulture);
            }
        }
        
        public static string LoginFailed {
            get {
                return ResourceManager.GetString("LoginFailed", resourceCulture);
            }
        }
        
        public static string MarkupIsNotNegativeValue {
            get {
                return ResourceManager.GetString("MarkupIsNotNegativeValue", resourceCulture);
            }
        }
        
        public static string MarkupNameIsRequired {
            get {
                return ResourceManager.GetString("MarkupNameIsRequired", resourceCulture);
            }
        }
        
        public static string MarkupSumIsIncorrect {
            get {
                return ResourceManager.GetString("MarkupSumIsIncorrect", resourceCulture);
            }
        }
        
        public static string MarkupValueIsRequired {
            get {
                return ResourceManager.GetString("MarkupValueIsRequired", resourceCulture);
            }
        }
        
        public static string MarkupValueRangeValidate {
            get {
                return ResourceManager.GetString("MarkupValueRangeValidate", resourceCulture);
            }
        }
        
        public static string MaxAuthorizedSum {
            get {
                return ResourceManager.GetString("MaxAuthorizedSum", resourceCulture);
            }
        }
        
        public static string MoneyPlacementSumMustBeDigital {
            get {
                return ResourceManager.GetString("MoneyPlacementSumMustBeDigital", resourceCulture);
            }
        }
        
        public static string MoreThanTwoDecimalPoints {
            get {
                return ResourceManager.GetString("MoreThanTwoDecimalPoints", resourceCulture);
            }
        }
        
        public static string NeddSetToken {
            get {
                return ResourceManager.GetString("NeddSetToken", resourceCulture);
            }
        }
        
        public static string NeedSetIdentityNumber {
            get {
                return ResourceManager.GetString("NeedSetIdentityNumber", resourceCulture);
            }
        }
        
        public static string NewPasswordFail {
            get {
                return ResourceManager.GetString("NewPasswordFail", resourceCulture);
            }
        }
        
        public static string NotAllowedGreaterOrLessForInput {
            get {
                return ResourceManager.GetString("NotAllowedGreaterOrLessForInput", resourceCulture);
            }
        }
        
        public static string NotContainsAZ {
            get {
                return ResourceManager.GetString("NotContainsAZ", resourceCulture);
            }
        }
        
        public static string NotEnoughCashInCashbox {
            get {
                return ResourceManager.GetString("NotEnoughCashInCashbox", resourceCulture);
            }
        }
        
        public static string NotEnoughCashInCashboxForWithdraw {
            get {
                return ResourceManager.GetString("NotEnoughCashInCashboxForWithdraw", resourceCulture);
            }
        }
        
        public static string NotEqPairRegNumberAndToken {
            get {
                return ResourceManager.GetString("NotEqPairRegNumberAndToken", resourceCulture);
            }
        }
        
        public static string NumberRequired {
            get {
                return ResourceManager.GetString("NumberRequired", resourceCulture);
            }
        }
        
        public static string NumMustBeNatural {
            get {
                return ResourceManager.GetString("NumMustBeNatural", resourceCulture);
            }
        }
        
        public static string OfflineCashboxOperationRestriction {
            get {
                return ResourceManager.GetString("OfflineCashboxOperationRestriction", resourceCulture);
            }
        }
        
        public static string OldPINNotCorrect {
            get {
                return ResourceManager.GetString("OldPINNotCorrect", resourceCulture);
            }
        }
        
        public static string OneCPartner {
            get {
                return ResourceManager.GetString("OneCPartner", resourceCulture);
            }
        }
        
        public static string OperationAccessDenied {
            get {
                return ResourceManager.GetString("OperationAccessDenied", resourceCulture);
            }
        }
        
        public static string OperationTypeNotExist {
            get {
                return ResourceManager.GetString("OperationTypeNotExist", resourceCulture);
            }
        }
        
        public static string OrganizationAlreadyRegistered {
            get {
                return ResourceManager.GetString("OrganizationAlreadyRegistered", resourceCulture);
            }
        }
        
        public static string OrganizationHasAlreadyRegisteredEmployeeWithThisINN {
            get {
                return ResourceManager.GetString("OrganizationHasAlreadyRegisteredEmployeeWithThisINN", resourceCulture);
            }
        }
        
        public static string OrganizationMustHaveAtLeastOneEmployeeWithAccessToEditingStaff {
            get {
                return ResourceManager.GetString("OrganizationMustHaveAtLeastOneEmployeeWithAccessToEditingStaff", resourceCulture);
            }
        }
        
        public static string OrganizationVATNumberLength {
            get {
                return ResourceManager.GetString("OrganizationVATNumberLength", resourceCulture);
            }
        }
        
        public static string OrganizationVATSeriaLength {
            get {
                return ResourceManager.GetString("OrganizationVATSeriaLength", resourceCulture);
            }
        }
        
        public static string OrganizationWithCurrentXinAlreadyRegistrated {
            get {
                return ResourceManager.GetString("OrganizationWithCurrentXinAlreadyRegistrated", resourceCulture);
            }
        }
        
        public static string OrganizationWithCurrentXinNotRegistrated {
            get {
                return ResourceManager.GetString("OrganizationWithCurrentXinNotRegistrated", resourceCulture);
            }
        }
        
        public static string PartialAutoWithdrawalRequired {
            get {
                return ResourceManager.GetString("PartialAutoWithdrawalRequired", resourceCulture);
            }
        }
        
        public static string PartialAutoWithdrawalSumCanNotBeNegative {
            get {
                return ResourceManager.GetString("PartialAutoWithdrawalSumCanNotBeNegative", resourceCulture);
            }
        }
        
        public static string PartnerCode {
            get {
                return ResourceManager.GetString("PartnerCode", resourceCulture);
            }
        }
        
        public static string PaymentType {
            get {
                return ResourceManager.GetString("PaymentType", resourceCulture);
            }
        }
        
        public static string PaymentTypesRequired {
            get {
                return ResourceManager.GetString("PaymentTypesRequired", resourceCulture);
            }
        }
        
        public static string PhoneIncorrectFormat {
            get {
                return ResourceManager.GetString("PhoneIncorrectFormat", resourceCulture);
            }
        }
        
        public static string PhoneNotFound {
            get {
                return ResourceManager.GetString("PhoneNotFound", resourceCulture);
            }
        }
        
        public static string PhoneNumberIncorrectFormat {
            get {
                return ResourceManager.GetString("PhoneNumberIncorrectFormat", resourceCulture);
            }
        }
        
        public static string PhoneNumberIsEmpty {
            get {
                return ResourceManager.GetString("PhoneNumberIsEmpty", resourceCulture);
            }
        }
        
        public static string PinEquals {
            get {
                return ResourceManager.GetString("PinEquals", resourceCulture);
            }
        }
        
        public static string PinInvalid {
            get {
                return ResourceManager.GetString("PinInvalid", resourceCulture);
            }
        }
        
        public static string PinInvalidFormat {
            get {
                return ResourceManager.GetString("PinInvalidFormat", resourceCulture);
            }
        }
        
        public static string PriceIsNotNegativeValue {
            get {
                return ResourceManager.GetString("PriceIsNotNegativeValue", resourceCulture);
            }
        }
        
        public static string PrinterTypeNotFound {
            get {
                return ResourceManager.GetString("PrinterTypeNotFound", resourceCulture);
            }
        }
        
        public static string ProductExistsInPriceList {
            get {
                return ResourceManager.GetString("ProductExistsInPriceList", resourceCulture);
            }
        }
        
        public static string RefKatoNotFound {
            get {
                return ResourceManager.GetString("RefKatoNotFound", resourceCulture);
            }
        }
        
        public static string Required {
            get {
                return ResourceManager.GetString("Required", resourceCulture);
            }
        }
        
        public static string RequiredDate {
            get {
                return ResourceManager.GetString("RequiredDate", resourceCulture);
            }
        }
        
        public static string RequiredField {
            get {
                return ResourceManager.GetString("RequiredField", resourceCulture);
            }
        }
        
        public static string RequiredFieldRadio {
            get {
                return ResourceManager.GetString("RequiredFieldRadio", resourceCulture);
            }
        }
        
        public static string RequiredSectionName {
            get {
                return ResourceManager.GetString("RequiredSectionName", resourceCulture);
            }
        }
        
        public static string RequiredValue {
            get {
                return ResourceManager.GetString("RequiredValue", resourceCulture);
            }
        }
        
        public static string SectionAlreadyExist {
            get {
                return ResourceManager.GetString("SectionAlreadyExist", resourceCulture);
            }
        }
        
        public static string SectionsHaveNotAnyOperations {
            get {
                return ResourceManager.GetString("SectionsHaveNotAnyOperations", resourceCulture);
            }
        }
        
        public static string SelectedElectronicSignatureCertificateIsInTheListOfRevoked {
            get {
                return ResourceManager.GetString("SelectedElectronicSignatureCertificateIsInTheListOfRevoked", resourceCulture);
            }
        }
        
        public static string SelectMoreCashbox {
            get {
                return ResourceManager.GetString("SelectMoreCashbox", resourceCulture);
            }
        }
        
        public static string SelectOneOrMorePacket {
            get {
                return ResourceManager.GetString("SelectOneOrMorePacket", resourceCulture);
            }
        }
        
        public static string SetAsContactPerson {
            get {
                return ResourceManager.GetString("SetAsContactPerson", resourceCulture);
            }
        }
        
        public static string ShiftAlreadyClose {
            get {
                return ResourceManager.GetString("ShiftAlreadyClose", resourceCulture);
            }
        }
        
        public static string ShiftNotFound {
            get {
                return ResourceManager.GetString("ShiftNotFound", resourceCulture);
            }
        }
        
        public static string SumIsIncorrect {
            get {
                return ResourceManager.GetString("SumIsIncorrect", resourceCulture);
            }
        }
        
        public static string SystemHasAlreadyRegisteredEmoloyeeWithThisEmployeeEmail {
            get {
                return ResourceManager.GetString("SystemHasAlreadyRegisteredEmoloyeeWithThisEmployeeEmail", resourceCulture);
            }
        }
        
        public static string TakenAmountShallNotBeLessThanTotalAmount {
            get {
                return ResourceManager.GetString("TakenAmountShallNotBeLessThanTotalAmount", resourceCulture);
            }
        }
        
        public static string TariffLevel {
            get {
                return ResourceManager.GetString("TariffLevel", resourceCulture);
            }
        }
        
        public static string TaxInspectorPassword {
            get {
                return ResourceManager.GetString("TaxInspectorPassword", resourceCulture);
            }
        }
        
        public static string TaxIsIncorrect {
            get {
                return ResourceManager.GetString("TaxIsIncorrect", resourceCulture);
            }
        }
        
        public static string ThereAreDifferentEmailsForOrder {
            get {
                return ResourceManager.GetString("ThereAreDifferentEmailsForOrder", resourceCulture);
            }
        }
        
        public static string ThereAreDifferentPhonesForOrder {
            get {
                return ResourceManager.GetString("ThereAreDifferentPhonesForOrder", resourceCulture);
            }
        }
        
        public static string TheValidityOfTheSelectedCertificateSignatureExpired {
            get {
                return ResourceManager.GetString("TheValidityOfTheSelectedCertificateSignatureExpired", resourceCulture);
            }
        }
        
        public static string TotalMarkingNotAvailable {
            get {
                return ResourceManager.GetString("TotalMarkingNotAvailable", resourceCulture);
            }
        }
        
        public static string TradePointNotFound {
            get {
                return ResourceManager.GetString("TradePointNotFound", resourceCulture);
            }
        }
        
        public static string UnknownDiscountValue {
            get {
                return ResourceManager.GetString("UnknownDiscountValue", resourceCulture);
            }
        }
        
        public static string UserNewPasswordMustContainAtLeastCharacters {
            get {
                return ResourceManager.GetString("UserNewPasswordMustContainAtLeastCharacters", resourceCulture);
            }
        }
        
        public static string UserNotRegistratedInSystem {
            get {
                return ResourceManager.GetString("UserNotRegistratedInSystem", resourceCulture);
            }
        }
        
        public static string UserPasswordConfirm {
            get {
                return ResourceManager.GetString("UserPasswordConfirm", resourceCulture);
            }
        }
        
        public static string UserPasswordConfirmNotMatch {
            get {
                return ResourceManager.GetString("UserPasswordConfirmNotMatch", resourceCulture);
            }
        }
        
        public static string UserPasswordOldInvalid {
            get {
                return ResourceManager.GetString("UserPasswordOldInvalid", resourceCulture);
            }
        }
        
        public static string UserPasswordWrong {
            get {
                return ResourceManager.GetString("UserPasswordWrong", resourceCulture);
            }
        }
        
        public static string UserWithEmailAlreadyExist {
            get {
                return ResourceManager.GetString("UserWithEmailAlreadyExist", resourceCulture);
            }
        }
        
        public static string ValidationCode {
            get {
                return ResourceManager.GetString("ValidationCode", resourceCulture);
            }
        }
        
        public static string ValueShoulds {
            get {
                return ResourceManager.GetString("ValueShoulds", resourceCulture);
            }
        }
        
        public static string XinCannotBeSame {
            get {
                return ResourceManager.GetString("XinCannotBeSame", resourceCulture);
            }
        }
        
        public static string XinInvalid {
            get {
                return ResourceManager.GetString("XinInvalid", resourceCulture);
            }
        }
        
        public static string XinInvalidBIN {
            get {
                return ResourceManager.GetString("XinInvalidBIN", resourceCulture);
            }
        }
        
        public static string XinInvalidBirthDate {
            get {
                return ResourceManager.GetString("XinInvalidBirthDate", resourceCulture);
            }
        }
        
        public static string XinInvalidControlDigit {
            get {
                return ResourceManager.GetString("XinInvalidControlDigit", resourceCulture);
            }
        }
        
        public static string XinInvalidIIN {
            get {
                return ResourceManager.GetString("XinInvalidIIN", resourceCulture);
            }
        }
        
        public static string XinnotcontaonsWithXinSignature {
            get {
                return ResourceManager.GetString("XinnotcontaonsWithXinSignature", resourceCulture);
            }
        }
    }
}
