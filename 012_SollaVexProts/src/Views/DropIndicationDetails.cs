namespace SollaVex.Prots.Views
{
    /// <summary>
    /// What a drag in the structure tree carries beside the dragged node: the node, the row it is
    /// over and the index among the target's children where it would land.
    /// </summary>
    public class DropIndicationDetails
    {
        public object CurrentDraggedItem { get; set; }

        public object CurrentDraggedOverItem { get; set; }

        public int DropIndex { get; set; }
    }
}
