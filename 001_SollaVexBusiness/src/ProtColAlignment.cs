/// <summary>
/// Column text alignment: Left = 0, then Justify, Center and Right as 1 to 3.
/// </summary>
public enum ProtColAlignment
{
    Left = 0,
    Justify,
    Center,
    Right
}
