namespace SollaVex.Business.Dto
{
    /// <summary>
    /// One line of a cost calculation handed to the cost report; the callers pass it on whole.
    /// </summary>
    public class CostCalcItem
    {
    }
}
