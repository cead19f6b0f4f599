using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SollaVex.Prots.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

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

        /// <summary>
        /// Runs the measurement grid's EditCommand for the cell the editor is in, as Enter in an
        /// empty cell does: it opens the dialog the cell's column names.
        /// </summary>
        private void EditButton_Click(object sender, RoutedEventArgs e) {
            var button = sender as RadButton;
            var grid = button.Parent;
            var cell = grid.ParentOfType<GridViewCell>();
            var vm = grid.ParentOfType<GridViewDataControl>()?.DataContext as EditorUniViewModel;
            if (vm == null || cell == null)
                return;
            vm.EditFieldName = cell.Column?.UniqueName;
            ICommand command = vm.EditCommand;
            if (command.CanExecute(null))
                command.Execute(null);
        }
    }
}
