/// <summary>
/// Column docking: Left = 0, Fill 1, Right 2.
/// </summary>
public enum ProtColDocking
{
    Left = 0,
    Fill,
    Right
}
