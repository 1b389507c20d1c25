/// <summary>
/// Image format tag; UNKNOWN comes first, so it is the default value.
/// </summary>
public enum TextureType {
	UNKNOWN,
	PNG,
	JPG
}
