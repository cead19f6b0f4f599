/*
 * Fourteen identifiers that serve as the Id of OswlMeasType.
 */
namespace SollaVex.Dialogs.Core
{
  public enum OswlMeasTypesType
  {
    ME1,
    ME2,
    ME3a,
    ME3b,
    ME3c,
    ME4a,
    ME4b,
    ME5,
    ME6,
    MEW1,
    MEW2,
    MEW3,
    MEW4,
    MEW5,
  }
}
