internal class IntercompStubChecker : IPrintModuleChecker
{
    public PrintModuleInfo GetCheckerInformation()
    {
        return new IntercompStubInfo(true);
    }
}
