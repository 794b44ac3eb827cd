#pragma warning disable 1591

namespace DradaRex.Resources {
    
    
    public partial class CommonResource {

        /// <summary>
        ///    Looks up a localized string similar to Will be started proccess send to payable counters, Continue?.
        /// </summary>
        public static string WillStartedSendProccess {
            get {
                return ResourceManager.GetString("WillStartedSendProccess", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Withdrawals.
        /// </summary>
        public static string Withdrawals {
            get {
                return ResourceManager.GetString("Withdrawals", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Withdrawals of.
        /// </summary>
        public static string WithdrawalsOf {
            get {
                return ResourceManager.GetString("WithdrawalsOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Sum without tax.
        /// </summary>
        public static string WithoutTax {
            get {
                return ResourceManager.GetString("WithoutTax", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Offline mode.
        /// </summary>
        public static string WorkModeEnumOfflineMode {
            get {
                return ResourceManager.GetString("WorkModeEnumOfflineMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Online mode.
        /// </summary>
        public static string WorkModeEnumOnlineMode {
            get {
                return ResourceManager.GetString("WorkModeEnumOnlineMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Username from portal.
        /// </summary>
        public static string GalreriaLoginLabel {
            get {
                return ResourceManager.GetString("GalreriaLoginLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Write email.
        /// </summary>
        public static string WriteEmail {
            get {
                return ResourceManager.GetString("WriteEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Wrong file format.
        /// </summary>
        public static string WrongFileFormat {
            get {
                return ResourceManager.GetString("WrongFileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to New.
        /// </summary>
        public static string XINNewCto {
            get {
                return ResourceManager.GetString("XINNewCto", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to X report.
        /// </summary>
        public static string XReport {
            get {
                return ResourceManager.GetString("XReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Year.
        /// </summary>
        public static string Year {
            get {
                return ResourceManager.GetString("Year", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Yes.
        /// </summary>
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Yes, save.
        /// </summary>
        public static string YesSave {
            get {
                return ResourceManager.GetString("YesSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Yes, save.
        /// </summary>
        public static string YesSave1 {
            get {
                return ResourceManager.GetString("YesSave1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Sorry, you do not have access to this functionality.
        /// </summary>
        public static string YouDoNotHaveAccessToThisFunctionality {
            get {
                return ResourceManager.GetString("YouDoNotHaveAccessToThisFunctionality", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Your password has been reset.
        /// </summary>
        public static string YourPasswordHasBeenReset {
            get {
                return ResourceManager.GetString("YourPasswordHasBeenReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Your purchase ticket.
        /// </summary>
        public static string YourPurchaseTicket {
            get {
                return ResourceManager.GetString("YourPurchaseTicket", resourceCulture);
            }
        }
    }
}
