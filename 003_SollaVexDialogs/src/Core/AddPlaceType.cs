/*
 * Two placement options, Below and End, with implicit values 0 and 1.
 */
namespace SollaVex.Dialogs.Core
{
  public enum AddPlaceType
  {
    Below,
    End
  }
}
