/// <summary>
/// Block colours. e_color accepts these beside the numbers 1 to 7, so they start past 8.
/// </summary>
public enum EBolck
{
    Red = 11,
    Green,
    Yellow,
    Purple,
    Orenge,
    Blue,
    Pink,
}
