/*
 * Looks up setting names and descriptions in the embedded resources with the base name
 * DradaRex.Resources.NameResource in this assembly. One ResourceManager is created on first use
 * and kept in a static field. Every property asks that manager for the key spelled like the
 * property itself, in Culture. No text is cached here, so each read goes through
 * ResourceManager.GetString, and changing Culture affects every later read. A key that is absent
 * from existing resources yields null rather than an exception.
 */
using System.Globalization;
using System.Resources;

namespace DradaRex.Resources
{
    /// <summary>Имена и описания настроек (вкладки касс, свойства принтеров).</summary>
    internal static class NameResource
    {
        /// <summary>
        /// Cache for the manager. It is null until ResourceManager is first read.
        /// </summary>
        private static ResourceManager resourceManager;

        /// <summary>
        /// The ?? assignment creates the manager only while the field is still null and stores it,
        /// so later reads reuse it. The base name must match the embedded resource's full name, or
        /// GetString throws when resources are first needed.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new ResourceManager("DradaRex.Resources.NameResource", typeof(NameResource).Assembly));

        /// <summary>
        /// When this is null, GetString uses the current thread's UI culture. Set it before reading
        /// texts to fix one language for all lookups.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property passes a literal key equal to its own name. Renaming the property alone
        /// leaves the key unchanged, while renaming the key in the resources makes the property
        /// return null.
        /// </summary>
        internal static string NewCashbox => ResourceManager.GetString("NewCashbox", Culture);

        /// <summary>
        /// Names pair with a Description key, as with BillWidth and BillWidthDescription. Some
        /// names, such as DisableLoop or HoldTicketInMouth, have no description property.
        /// </summary>
        internal static string BillWidth => ResourceManager.GetString("BillWidth", Culture);

        internal static string BillWidthDescription => ResourceManager.GetString("BillWidthDescription", Culture);

        internal static string Connection => ResourceManager.GetString("Connection", Culture);

        internal static string ConnectionDescription => ResourceManager.GetString("ConnectionDescription", Culture);

        internal static string DisableLoop => ResourceManager.GetString("DisableLoop", Culture);

        internal static string EnableRetracting => ResourceManager.GetString("EnableRetracting", Culture);

        internal static string Font => ResourceManager.GetString("Font", Culture);

        internal static string FontDescription => ResourceManager.GetString("FontDescription", Culture);

        internal static string FontSize => ResourceManager.GetString("FontSize", Culture);

        internal static string FontSizeDescription => ResourceManager.GetString("FontSizeDescription", Culture);

        internal static string HoldTicketInMouth => ResourceManager.GetString("HoldTicketInMouth", Culture);

        internal static string Model => ResourceManager.GetString("Model", Culture);

        internal static string ModelDescription => ResourceManager.GetString("ModelDescription", Culture);

        /// <summary>
        /// OperatorPassword and Password are separate keys, each looked up on its own.
        /// </summary>
        internal static string OperatorPassword => ResourceManager.GetString("OperatorPassword", Culture);

        internal static string Password => ResourceManager.GetString("Password", Culture);

        internal static string PasswordDescription => ResourceManager.GetString("PasswordDescription", Culture);

        internal static string PrintWidth => ResourceManager.GetString("PrintWidth", Culture);

        internal static string Printer => ResourceManager.GetString("Printer", Culture);

        internal static string PrinterDescription => ResourceManager.GetString("PrinterDescription", Culture);

        internal static string ReadTimeout => ResourceManager.GetString("ReadTimeout", Culture);

        internal static string ReadTimeoutDescription => ResourceManager.GetString("ReadTimeoutDescription", Culture);

        internal static string ReconnectsCount => ResourceManager.GetString("ReconnectsCount", Culture);

        internal static string Use80mmPaper => ResourceManager.GetString("Use80mmPaper", Culture);

        internal static string Use80mmPaperDescription => ResourceManager.GetString("Use80mmPaperDescription", Culture);

        internal static string UseFontA => ResourceManager.GetString("UseFontA", Culture);

        internal static string UseLessCpi => ResourceManager.GetString("UseLessCpi", Culture);

        internal static string WriteTimeout => ResourceManager.GetString("WriteTimeout", Culture);

        internal static string WriteTimeoutDescription => ResourceManager.GetString("WriteTimeoutDescription", Culture);

        internal static string FileName => ResourceManager.GetString("FileName", Culture);

        internal static string FileNameDescription => ResourceManager.GetString("FileNameDescription", Culture);

        internal static string CashboxCodeSRC => ResourceManager.GetString("CashboxCodeSRC", Culture);

        internal static string CashboxOFDIN => ResourceManager.GetString("CashboxOFDIN", Culture);

        internal static string CashboxSN => ResourceManager.GetString("CashboxSN", Culture);

        internal static string CheckChange => ResourceManager.GetString("CheckChange", Culture);

        internal static string DiscountStorno => ResourceManager.GetString("DiscountStorno", Culture);

        internal static string MarkupStorno => ResourceManager.GetString("MarkupStorno", Culture);

        /// <summary>
        /// No formatting is applied here, so any placeholders inside the stored texts remain for
        /// the caller to fill.
        /// </summary>
        internal static string XReport => ResourceManager.GetString("XReport", Culture);

        internal static string ZReport => ResourceManager.GetString("ZReport", Culture);

        internal static string XIN => ResourceManager.GetString("XIN", Culture);

        internal static string ReportZXShiftNumber => ResourceManager.GetString("ReportZXShiftNumber", Culture);

        internal static string SellsTotalCount => ResourceManager.GetString("SellsTotalCount", Culture);

        internal static string PurchasesTotalCount => ResourceManager.GetString("PurchasesTotalCount", Culture);

        internal static string SellsTotalReturn => ResourceManager.GetString("SellsTotalReturn", Culture);

        internal static string PurchasesTotalReturn => ResourceManager.GetString("PurchasesTotalReturn", Culture);

        internal static string SectionReport => ResourceManager.GetString("SectionReport", Culture);

        internal static string TotalBySections => ResourceManager.GetString("TotalBySections", Culture);

        internal static string ReportZXDiscountSum => ResourceManager.GetString("ReportZXDiscountSum", Culture);

        /// <summary>
        /// Adding a text needs both a new property and a matching resource entry; without the
        /// entry, the property returns null.
        /// </summary>
        internal static string ReportZXMarkupSum => ResourceManager.GetString("ReportZXMarkupSum", Culture);
    }
}
