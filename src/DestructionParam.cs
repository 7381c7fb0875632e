/// <summary>
/// Two choices, distance or time, for a destruction setting.
/// </summary>
public enum DestructionParam
{
	Distance = 0,
	Time = 1,
}
