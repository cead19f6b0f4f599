/*
 * A drop-down cell editor control whose TextValue is a bindable dependency property, while Values
 * is a plain CLR property, so it cannot be a binding target and raises no change notification.
 */
using SollaVex.Meters.Meters;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SollaVex.Prots.CustomColumns {

    public partial class ProtGridViewDropDownEditor : UserControl {
        /// <summary>
        /// The default is null, so TextValue reads null until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty TextValueProperty =
            DependencyProperty.Register("TextValue", typeof(string), typeof(ProtGridViewDropDownEditor), new PropertyMetadata(null));

        private IEnumerable<string> _values;

        public ProtGridViewDropDownEditor() {
            InitializeComponent();
        }

        public string TextValue {
            get { return (string)GetValue(TextValueProperty); }
            set { SetValue(TextValueProperty, value); }
        }

        public IEnumerable<string> Values {
            get { return _values; }
            set { _values = value; }
        }
    }
}
