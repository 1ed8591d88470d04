/// <summary>
/// The side a merging cell was reached from. None marks a cell not reached yet.
/// </summary>
public enum ENear
{
    None,
    Centor,
    Left,
    Right,
    Top,
    Bottom,
}
