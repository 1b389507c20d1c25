/// <summary>
/// Four texture names as enum values; play is the default (zero) value.
/// </summary>
public enum MyTextures  {play, t_share, f_share, b_share}
