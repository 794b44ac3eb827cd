using System;

/// <summary>
/// Платформа, на которой работает модуль печати.
/// </summary>
static class Platform
{
	public static bool IsLinux
	{
		get { return Environment.OSVersion.Platform == PlatformID.Unix; }
	}
}
