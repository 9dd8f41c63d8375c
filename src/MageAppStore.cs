/// <summary>
/// Store enum whose only value is Default.
/// </summary>
public enum MageAppStore
{
	Default
}
