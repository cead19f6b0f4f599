/*
 * Wraps a list of CostCalcItem objects and returns that same list on request.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Dto;
using System.Collections.Generic;

namespace SollaVex.ReportsLibrary.DataSources
{
    public class CostsDataSource
    {
        /// <summary>
        /// Starts empty, so the parameterless constructor yields an empty list rather than null.
        /// </summary>
        private List<CostCalcItem> _items = new List<CostCalcItem>();
        public CostsDataSource()
        {
        }

        public CostsDataSource(List<CostCalcItem> items, AppSettings appSettings)
        {
            // Keeps the caller's list itself, not a copy, so later changes show through GetItems.
            this._items = items;
        }

        public List<CostCalcItem> GetItems()
        {
            return _items;
        }
    }
}
