/*
 * Fourteen cable measurement kinds. KableMeasType.Update gives the first eight a fixed, locked
 * wire count and the last six an editable count of 2.
 */
namespace SollaVex.Dialogs.Core
{
  public enum KableMeasTypesType
  {
    KableWire2L1Pen,

    KableWire3L1PeN,

    KableWire4L1L2L3N,

    KableWire4L1L2L3Pen,

    KableWire4L1L2L3Pe,

    KableWire4ActiveShortCircuited,

    KableWire5ActiveShortCircuited,

    KableWire5L1L2L3PeN,

    KableWireControlDetail,

    KableWireCtrlActiveToN,

    KableWireCtrlActiveToPE,

    KableWireCtrlShortCircuitedToAdjacent,

    KableWireCtrlShortCircuitedToOther,

    KableWireCtrlShortCircuitedToOtherErthed
  }
}
