/*
 * Describes one cable measurement kind. Assigning Id runs Update, which derives from the kind both
 * the wire count and whether that count may be changed. A new instance has not run Update, so
 * NumberOfWire is 0 and NumberOfWireIsEditable is false until Id is first set.
 */
using SollaVex.Language;

namespace SollaVex.Dialogs.Core
{
  public class KableMeasType
  {
    private KableMeasTypesType _id;
    private int _numberOfWire;

    public KableMeasTypesType Id
    {
      get { return _id; }
      // Each assignment reruns Update, even with the same kind, so a wire count entered earlier is
      // overwritten by the kind's default.
      set
      {
        _id = value;
        Update();
      }
    }
    public string Description { get; set; }
    public int NumberOfWire
    {
      get { return _numberOfWire; }
      // The setter does not consult NumberOfWireIsEditable; that flag is only data for callers to
      // read.
      set { _numberOfWire = value; }
    }

    public bool NumberOfWireIsEditable { get; set; }

    /// <summary>
    /// The first eight kinds get a fixed, locked count from 2 to 5; for example,
    /// KableWire5L1L2L3PeN yields 5 and is not editable. The six control kinds start at 2 and stay
    /// editable.
    /// </summary>
    private void Update()
    {
      switch (_id)
      {
        case KableMeasTypesType.KableWire2L1Pen:
          NumberOfWire = 2;
          NumberOfWireIsEditable = false;
          break;
        case KableMeasTypesType.KableWire3L1PeN:
          NumberOfWire = 3;
          NumberOfWireIsEditable = false;
          break;
        case KableMeasTypesType.KableWire4L1L2L3N:
          NumberOfWire = 4;
          NumberOfWireIsEditable = false;
          break;
        case KableMeasTypesType.KableWire4L1L2L3Pen:
          NumberOfWire = 4;
          NumberOfWireIsEditable = false;
          break;
        case KableMeasTypesType.KableWire4L1L2L3Pe:
          NumberOfWire = 4;
          NumberOfWireIsEditable = false;
          break;
        case KableMeasTypesType.KableWire4ActiveShortCircuited:
          NumberOfWire = 4;
          NumberOfWireIsEditable = false;
          break;
        case KableMeasTypesType.KableWire5ActiveShortCircuited:
          NumberOfWire = 5;
          NumberOfWireIsEditable = false;
          break;
        case KableMeasTypesType.KableWire5L1L2L3PeN:
          NumberOfWire = 5;
          NumberOfWireIsEditable = false;
          break;
        case KableMeasTypesType.KableWireControlDetail:
          NumberOfWire = 2;
          NumberOfWireIsEditable = true;
          break;
        case KableMeasTypesType.KableWireCtrlActiveToN:
          NumberOfWire = 2;
          NumberOfWireIsEditable = true;
          break;
        case KableMeasTypesType.KableWireCtrlActiveToPE:
          NumberOfWire = 2;
          NumberOfWireIsEditable = true;
          break;
        case KableMeasTypesType.KableWireCtrlShortCircuitedToAdjacent:
          NumberOfWire = 2;
          NumberOfWireIsEditable = true;
          break;
        case KableMeasTypesType.KableWireCtrlShortCircuitedToOther:
          NumberOfWire = 2;
          NumberOfWireIsEditable = true;
          break;
        case KableMeasTypesType.KableWireCtrlShortCircuitedToOtherErthed:
          NumberOfWire = 2;
          NumberOfWireIsEditable = true;
          break;
        // Every one of the fourteen enum members has a case. This branch is reached only by an int
        // cast that falls outside the enum, and it leaves both properties unchanged.
        default:
          break;
      }
    }

  }
}
