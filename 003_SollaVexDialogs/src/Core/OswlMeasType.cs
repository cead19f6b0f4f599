/*
 * Pairs an OswlMeasTypesType id with a description and three standard values; the Id setter only
 * stores the value.
 */
namespace SollaVex.Dialogs.Core
{
  public class OswlMeasType
  {
    private OswlMeasTypesType _id;
    public OswlMeasTypesType Id
    {
      get { return _id; }
      set
      {
        _id = value;
      }
    }

    public string Description { get; set; }

    public double VmStandard { get; set; }

    public double UOgolnaStandard { get; set; }

    public double UWzdluznaStandard { get; set; }
  }
}
