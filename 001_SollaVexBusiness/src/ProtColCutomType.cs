/// <summary>
/// Custom column kinds: None = 0, then RcdKind 1 and ImageKind 2.
/// </summary>
public enum ProtColCutomType
{
    None = 0,
    RcdKind,
    ImageKind
}
