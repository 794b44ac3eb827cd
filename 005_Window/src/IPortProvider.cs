/// <summary>
/// Lists port names and pair names, installs or uninstalls, and reports whether it is installed and
/// available.
/// </summary>
internal interface IPortProvider
{
	string[] GetPortNames();

	string[] GetPairNames();

	void Install();

	void Uninstall();

	bool IsInstalled
	{
		get;
	}

	bool IsAvailable
	{
		get;
	}
}
