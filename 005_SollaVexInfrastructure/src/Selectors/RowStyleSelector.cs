/*
 * Picks a row style for `m_values` items in four cases. Group rows are those with `isgroup`
 * exactly 1, and all other rows are values; each kind gets an error style when its `result`
 * matches `ErrorValues`. The styles stay null unless assigned from outside, and any other item
 * type also gets null.
 */
using SollaVex.Business.Domain;
using SollaVex.Language;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SollaVex.Infrastructure.Selectors
{
    public class RowStyleSelector : StyleSelector
    {
        public System.Windows.Style GroupStyle { get; set; }
        public System.Windows.Style GroupReadonlyStyle { get; set; }
        public System.Windows.Style GroupErrorStyle { get; set; }
        public System.Windows.Style ValueStyle { get; set; }
        public System.Windows.Style ValueReadonlyStyle { get; set; }
        public System.Windows.Style ValueErrorStyle { get; set; }
        /// <summary>
        /// The match uses `List.Contains`, which is exact and case-sensitive. For example, "nie" or
        /// "Nie " does not select the error style.
        /// </summary>
        public List<string> ErrorValues { get; set; } = new List<string> {"Nie", "Negatywna"};

        public override System.Windows.Style SelectStyle(object item, DependencyObject container)
        {
            if (item is m_values)
            {
                var _value = item as m_values;
                // Only `isgroup == 1` counts as a group; 0, null or any other value takes the
                // value branch.
                if (_value.isgroup == 1)
                {
                    if (ErrorValues.Contains(_value.result))
                    {
                        return GroupErrorStyle;
                    }
                    return GroupStyle;
                }
                else
                {
                    if (ErrorValues.Contains(_value.result))
                    {
                        return ValueErrorStyle;
                    }
                    return ValueStyle;
                }
            }
            return null;
        }
    }
}
