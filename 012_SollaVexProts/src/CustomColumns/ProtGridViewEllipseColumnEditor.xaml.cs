using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SollaVex.Prots.CustomColumns {

    public partial class ProtGridViewEllipseColumnEditor : UserControl {
        /// <summary>
        /// Registered as a dependency property so a cell template can bind to TextValue. It
        /// defaults to null, so the editor shows nothing until a binding supplies a value.
        /// </summary>
        public static readonly DependencyProperty TextValueProperty =
            DependencyProperty.Register("TextValue", typeof(string), typeof(ProtGridViewEllipseColumnEditor), new PropertyMetadata(null));

        public ProtGridViewEllipseColumnEditor() {
            InitializeComponent();
        }

        /// <summary>
        /// WPF bindings call GetValue and SetValue directly and skip this wrapper, so logic added
        /// here would not run on binding updates.
        /// </summary>
        public string TextValue {
            get { return (string)GetValue(TextValueProperty); }
            set { SetValue(TextValueProperty, value); }
        }

        private void EditButton_Click(object sender, RoutedEventArgs e) {
            var button = sender as RadButton;
            var grid = button.Parent;
        }
    }
}
