/// <summary>
/// Короткий журнал драйверов устройств; пишет в журнал программы.
/// </summary>
static class SimpleLogNet
{
	public static void Error(string message)
	{
		AppLog.nwbhey("{0}", message);
	}
}
