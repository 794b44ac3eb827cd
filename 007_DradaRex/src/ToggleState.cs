/// <summary>
/// Two-state switch where Disabled is 0, so a default value is Disabled.
/// </summary>
public enum ToggleState
{
    Disabled,
    Enabled
}
