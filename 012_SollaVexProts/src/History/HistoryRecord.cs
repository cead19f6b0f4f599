namespace SollaVex.Prots.History
{
    /// <summary>
    /// Type of change made to a row in the grid
    /// </summary>
    public enum HistoryAction
    {
        Delete,
        Add,
        Update
    }

    /// <summary>
    /// One undoable change. Index is read only for Delete and Update. Add records leave it at 0.
    /// </summary>
    public class HistoryRecord
    {
        #region Public Properties

        /// <summary>
        /// The index of the action.
        /// </summary>
        public int Index { get; set; }

        #region UI action specific properties
        /// <summary>
        /// Property containing the row item modified
        /// </summary>
        public object DataItem { get; set; }

        public string Property { get; set; }

        public object Value { get; set; }
        #endregion

        /// <summary>
        /// Property containing the type of change made
        /// </summary>
        public HistoryAction Action { get; set; }
        #endregion

        #region Constructor

        public HistoryRecord()
        {
        }

        #endregion
    }
}
