namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>decision.kind_id: the verdicts (seeded with 0) and the phrases of notes.</summary>
    public enum DecisionKind
    {
        DECISIONS = 0,
        NOTES = 1
    }
}
