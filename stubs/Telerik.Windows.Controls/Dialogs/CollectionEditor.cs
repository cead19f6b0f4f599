// Stand-in for Telerik UI's CollectionEditor (Telerik is not served here): the collection it edits.
using System.Collections;
using System.Windows;

namespace Telerik.Windows.Controls
{
    public partial class CollectionEditor
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(CollectionEditor), new PropertyMetadata(null));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
    }
}
