/// <summary>
/// Four phases in turn: blue, green and yellow fade in, then all fade out.
/// </summary>
public enum EBoompState2
{
    fadein_blue,
    fadein_green,
    fadein_yellow,
    fadeout,
}
