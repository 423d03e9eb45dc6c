/// <summary>
/// Audio categories that separate music from other sounds.
/// </summary>
public enum SoundType
{
	Music = 0,
	Sound = 1,
}
