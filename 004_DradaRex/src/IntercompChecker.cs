using System;
using System.IO;

internal class IntercompChecker : IPrintModuleChecker
{
    private readonly IntercompLibrary m_intercompLib;

    public IntercompChecker(PrintModuleDevice device)
    {
        m_intercompLib = new IntercompLibrary(device);
    }

    public PrintModuleInfo GetCheckerInformation()
    {
        try
        {
            IntercompStatus status = m_intercompLib.GetStatus();
            IntercompErrors errors = m_intercompLib.GetErrors();
            IntercompSensors sensors = m_intercompLib.GetSensors();
            IntercompPaperState paperState = m_intercompLib.GetPaperState();
            return new IntercompInfo(status, errors, sensors, paperState);
        }
        catch (TimeoutException)
        {
            Logger.LogWarning(Resources.Devices_IntercompChecker_GetCheckerInformation_Timeout);
            return new IntercompStubInfo(false);
        }
        catch (IOException exception)
        {
            Logger.LogWarning(Resources.Devices_IntercompChecker_GetCheckerInformation_Error);
            Logger.LogError(exception.ToString());
            return new IntercompStubInfo(false);
        }
        catch (Exception exception)
        {
            Logger.LogWarning(Resources.Devices_IntercompChecker_GetCheckerInformation_Error);
            Logger.LogError(exception.ToString());
            return new IntercompStubInfo(false);
        }
    }
}
