// The kind of sound AudioManager plays a clip as.
public enum AudioType
{
	Effect,
}
