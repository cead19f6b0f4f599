namespace SollaVex.Dialogs.Core
{
    /// <summary>m_values.isgroup: 1 marks a group's header row.</summary>
    public enum MeasureGroup
    {
        No = 0,
        Yes = 1
    }

    /// <summary>Correction levels of an OswMeasType: Vs is the standard value, no correction.</summary>
    public static class CorrectionCauseType
    {
        public const int Vs = 0;
    }
}
