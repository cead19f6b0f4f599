/*
 * Picks a row template for m_values items: GroupTemplate when isgroup is 1 and ValueTemplate
 * otherwise. It returns null for items of any other type.
 */
using SollaVex.Business.Domain;
using System.Windows;
using System.Windows.Controls;

namespace SollaVex.Prots.Selectors
{
    public class RowsDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is m_values)
            {
                if ((item as m_values).isgroup == 1)
                {
                    return this.GroupTemplate;
                }
                return this.ValueTemplate;
            }
            return null;
        }
        public DataTemplate ValueTemplate { get; set; }
        public DataTemplate GroupTemplate { get; set; }
    }
}
