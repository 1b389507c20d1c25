/// <summary>
/// One frame handed to a TPFrameHolder.
/// </summary>
public class TPFameInfo
{
}
