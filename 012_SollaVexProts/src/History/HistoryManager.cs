/*
 * Keeps an undo stack of row changes made to a shared observable collection of m_values and
 * reverses them newest first. Callers record each delete, insert or update through the Log
 * methods, and Undo pops the newest record and applies the opposite change directly to that
 * collection. While an undo runs, undoMode makes LogAction drop records, so any Log calls
 * triggered by the undo's own collection edits are not stacked again.
 */
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace SollaVex.Prots.History
{
    public class HistoryManager
    {
        private List<HistoryRecord> historyLog;
        private ObservableCollection<m_values> sourceData;
        /// <summary>
        /// True only inside Undo; checked by LogAction to skip logging.
        /// </summary>
        private bool undoMode;

        #region Constructor

        public HistoryManager(ObservableCollection<m_values> source)
        {
            this.historyLog = new List<HistoryRecord>();
            this.sourceData = source;
        }

        #endregion

        #region Public API methods

        public bool CanUndo
        {
            get
            {
                return this.historyLog.Count > 0;
            }
        }

        public void Undo()
        {
            if (this.historyLog.Count == 0)
            {
                return;
            }
            this.undoMode = true;

            // Takes the last-added record, giving last-in, first-out order.
            var lastChange = this.historyLog[this.historyLog.Count - 1];
            this.historyLog.RemoveAt(this.historyLog.Count - 1);
            this.PerformUndoAction(lastChange);

            this.undoMode = false;
        }

        #endregion

        #region Private methods

        private void PerformUndoAction(HistoryRecord current)
        {
            switch (current.Action)
            {
                case HistoryAction.Delete:
                    // Puts the saved copy back at its recorded index, which must still lie between
                    // 0 and the collection's current count.
                    this.sourceData.Insert(current.Index, (m_values)current.DataItem);
                    break;
                case HistoryAction.Add:
                    // Adds are undone by removing the logged item; Index is not set for them.
                    this.sourceData.Remove((m_values)current.DataItem);
                    break;
                case HistoryAction.Update:
                    // Replaces the row at the logged index with the original value passed to
                    // LogUpdateAction.
                    this.sourceData[current.Index] = (m_values)current.DataItem;
                    break;
                default:
                    break;
            }
        }

        private void LogAction(HistoryRecord record)
        {
            if (this.undoMode)
            {
                return;
            }

            this.historyLog.Add(record);
        }

        public void LogUpdateAction(int index, object originalValue)
        {
            HistoryRecord historyRecord = new HistoryRecord();
            historyRecord.Action = HistoryAction.Update;
            historyRecord.Index = index;
            historyRecord.DataItem = originalValue;

            this.LogAction(historyRecord);
        }

        public void LogInsertAction(m_values addedRow)
        {
            HistoryRecord historyRecord = new HistoryRecord();
            historyRecord.Action = HistoryAction.Add;
            historyRecord.DataItem = addedRow;

            this.LogAction(historyRecord);
        }

        /// <summary>
        /// Creates a log record for a deleted row, saving the deleted row and its index
        /// </summary>
        public void LogDeleteAction(int index, m_values deletedRow)
        {
            // The record holds a new m_values filled by CopyProperties rather than deletedRow
            // itself, so undo restores a different instance.
            m_values oldItem = new m_values();
            ObjectHelper.CopyProperties(deletedRow, oldItem);

            HistoryRecord historyRecord = new HistoryRecord();
            historyRecord.Action = HistoryAction.Delete;
            historyRecord.Index = index;
            historyRecord.DataItem = oldItem;

            this.LogAction(historyRecord);
        }
        #endregion
    }
}
