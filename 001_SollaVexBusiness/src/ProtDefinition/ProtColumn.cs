/*
 * Holds the settings of one protocol table column: visibility and print flags, header, unit,
 * legend, number format, widths, alignment, print placement and grouping data. Members with a
 * Display order form the editable set, numbered 1 to 11, while Browsable(false) members are kept
 * out of property views. Only IsVisible and Print raise PropertyChanged, so listeners see no
 * change to any other property. ToString builds a short label from the header and marks columns
 * that are hidden or not printed.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Language;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace SollaVex.Business.ProtDefinition
{
    public class ProtColumn : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the two notifying properties, which ToString also reads directly.
        /// </summary>
        private bool _isVisible;
        private bool _print;

        /// <summary>
        /// The constructor goes through the IsVisible and Print setters, so PropertyChanged is
        /// raised, but nothing can be subscribed yet. Header, Width, FieldName and ItemsSource keep
        /// their type defaults, so ItemsSource stays null until it is assigned.
        /// </summary>
        public ProtColumn()
        {
            ProtKind = ProtKind.ProtKindUNI;

            IsVisible = true;

            Unit = null;
            PrintLegend = true;
            DecimalPlaces = 0;
            IsEditable = false;
            Print = true;
            IsDropDown = false;
            Alignment = ProtColAlignment.Center;
            MinWidth = 50;
            PrintWidth = 2;
            PrintAngle = 0;
            PrintDocking = ProtColDocking.Left;
            AllowHtml = false;
            ProtColCutom = ProtColCutomType.None;
            ShowInGroupRow = false;
        }

        [Browsable(false)]
        public ProtKind ProtKind { set; get; }


        [Display(Order = 1)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_isvisible")]
        public bool IsVisible
        {
            get { return _isVisible; }
            set { SetField(ref _isVisible, value, "IsVisible"); }
        }

        [Display(Order = 2)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_print")]
        public bool Print
        {
            get { return _print; }
            set { SetField(ref _print, value, "Print"); }
        }

        [Display(Order = 3)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_header")]
        public string Header { set; get; }

        [Display(Order = 4)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_unit")]
        public string Unit { set; get; }

        [Display(Order = 5)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_printlegend")]
        public bool PrintLegend { set; get; }

        [Display(Order = 6)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_legend")]
        public string LegendText { get; set; }

        [Display(Order = 7)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_decimalplaces")]
        public int DecimalPlaces { set; get; }

        [Display(Order = 8)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_width")]
        public double Width { set; get; }

        [Display(Order = 9)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_text_alignment")]
        public ProtColAlignment Alignment { set; get; }

        [Display(Order = 10)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_printwidth")]
        public double PrintWidth { set; get; }

        [Browsable(false)]
        public string FieldName { set; get; }

        [Browsable(false)]
        public string ColumnFormula { set; get; }

        [Browsable(false)]
        public string EditorName { set; get; }

        [Browsable(false)]
        public string GroupEditorName { set; get; }

        [Browsable(false)]
        public double MinWidth { set; get; }

        [Browsable(false)]
        public bool IsEditable { set; get; }

        [Browsable(false)]
        public bool IsDropDown { set; get; }

        [Browsable(false)]
        public List<string> ItemsSource { set; get; }

        [Browsable(false)]
        public double PrintAngle { set; get; }

        [Display(Order = 11)]
        [LocalizeDisplayName(typeof(Resources), "string_protdefine_column_alignment")]
        public ProtColDocking PrintDocking { set; get; }

        [Browsable(false)]
        public string GroupName { set; get; }

        [Browsable(false)]
        public string GroupHeader { set; get; }

        [Browsable(false)]
        public bool AllowHtml { set; get; }

        [Browsable(false)]
        public ProtColCutomType ProtColCutom { set; get; }

        [Browsable(false)]
        public double MinLimit { set; get; }

        [Browsable(false)]
        public bool ShowInGroupRow { get; set; }


        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null reference.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Always assigns and always raises the event, even when the new value equals the old one,
        /// and always returns true.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        [Browsable(false)]
        public string HeaderKey { get; set; }

        [Browsable(false)]
        public string LegendTextKey { get; set; }

        public override string ToString()
        {
            var value = GetType().Name;
            // A null or empty header leaves the type name, "ProtColumn", as the label.
            if (!string.IsNullOrEmpty(Header))
            {
                // The lazy pattern strips each tag on its own, so a header of "<b>Temp</b> °C"
                // becomes "Temp °C" rather than losing the text between the tags.
                value = Regex.Replace(Header, "<.*?>", string.Empty);
            }

            // A leading asterisk marks a column that is hidden or not printed; a hidden column
            // with header "Temp" shows as "*Temp", and the mark is added only once even when both
            // flags are false.
            if (!_isVisible || !_print)
            {
                value = $"*{value}";
            }
            return value;
        }
    }
}
