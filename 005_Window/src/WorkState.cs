/// <summary>
/// Lifecycle states from Idle through Starting, Running and Stopping to Stopped or Failed, with
/// None at -1.
/// </summary>
internal enum WorkState
{
	None = -1,
	Idle,
	Starting,
	Running,
	Stopping,
	Stopped,
	Failed
}
