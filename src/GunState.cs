/// <summary>
/// Two gun state values: Empty as 0 and Full as 1.
/// </summary>
public enum GunState
{
	Empty = 0,
	Full = 1,
}
