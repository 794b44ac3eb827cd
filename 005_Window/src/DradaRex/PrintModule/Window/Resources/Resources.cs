using System.Globalization;
using System.Resources;

namespace DradaRex.PrintModule.Window.Resources
{
    /// <summary>Строки окна журнала.</summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new ResourceManager("DradaRex.PrintModule.Window.Resources.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string LogViewerLogLevelAll => ResourceManager.GetString("LogViewerLogLevelAll", Culture);

        internal static string LogViewerLogLevelDebug => ResourceManager.GetString("LogViewerLogLevelDebug", Culture);

        internal static string LogViewerLogLevelInformation => ResourceManager.GetString("LogViewerLogLevelInformation", Culture);

        internal static string LogViewerLogLevelWarnings => ResourceManager.GetString("LogViewerLogLevelWarnings", Culture);

        internal static string LogViewerLogLevelErrors => ResourceManager.GetString("LogViewerLogLevelErrors", Culture);

        internal static string FailedToSendLog => ResourceManager.GetString("FailedToSendLog", Culture);

        internal static string LogWasGood => ResourceManager.GetString("LogWasGood", Culture);

        internal static string LogIsNotFound => ResourceManager.GetString("LogIsNotFound", Culture);

        internal static string LogIsTooLong => ResourceManager.GetString("LogIsTooLong", Culture);

        internal static string IoStreamNotFound => ResourceManager.GetString("IoStreamNotFound", Culture);

        internal static string FailedToReadTheContentOfTheLog => ResourceManager.GetString("FailedToReadTheContentOfTheLog", Culture);

        internal static string NetworkException => ResourceManager.GetString("NetworkException", Culture);

        internal static string CautionInformationContainsConfiguration => ResourceManager.GetString("CautionInformationContainsConfiguration", Culture);

        internal static string SystemError => ResourceManager.GetString("SystemError", Culture);
    }
}
