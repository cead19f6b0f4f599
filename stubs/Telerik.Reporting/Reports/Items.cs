// Stand-in for Telerik Reporting's report object model (Telerik.Reporting; not served here): report
// items, sections, panels, lists, subreports, groups, bindings and parameters, with the members the
// reports call. ReportProcessor (Processing.cs) walks them. Written from the callers, not the library.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public enum PageBreak { None, Before }
    public enum DockingStyle { None, Top, Left, Right, Fill }

    [Flags]
    public enum AnchoringStyles { None = 0, Left = 4, Right = 8 }

    public enum TocPosition { Before, AfterReportHeader }

    /// <summary>Sets an item's property from an expression when the item is processed.</summary>
    public partial class Binding
    {
        public Binding(string propertyPath, string expression)
        {
            PropertyPath = propertyPath;
            Expression = expression;
        }

        public string PropertyPath { get; }
        public string Expression { get; }
    }

    public partial class ItemCollection : List<ReportItemBase>
    {
    }

    public abstract partial class ReportItemBase : Component
    {
        public string Name { get; set; }
        public ItemCollection Items { get; } = new ItemCollection();
        public Style Style { get; } = new Style();
        public string StyleName { get; set; }
        public List<Binding> Bindings { get; } = new List<Binding>();
        public string DocumentMapText { get; set; }
        public string TocText { get; set; }
        public bool KeepTogether { get; set; }

        public bool Visible
        {
            get => Style.Visible;
            set => Style.Visible = value;
        }
    }

    /// <summary>An item placed by location and size inside its section or container.</summary>
    public abstract partial class ReportItem : ReportItemBase
    {
        public PointU Location { get; set; }
        public SizeU Size { get; set; }
        public DockingStyle Docking { get; set; }
        public AnchoringStyles Anchoring { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
        public object Action { get; set; }

        public Unit Width
        {
            get => Size.Width;
            set => Size = new SizeU(value, Size.Height);
        }

        public Unit Height
        {
            get => Size.Height;
            set => Size = new SizeU(Size.Width, value);
        }

        public Unit Top
        {
            get => Location.Y;
            set => Location = new PointU(Location.X, value);
        }

        public Unit Left
        {
            get => Location.X;
            set => Location = new PointU(value, Location.Y);
        }
    }

    public abstract partial class TextItemBase : ReportItem
    {
        public string Value { get; set; }
    }

    public partial class TextBox : TextItemBase
    {
        public string Format { get; set; }
        public double Angle { get; set; }
    }

    /// <summary>Text with the simple HTML tags the reports write (BR, FONT, B ...).</summary>
    public partial class HtmlTextBox : TextItemBase
    {
    }

    /// <summary>An image: an Image, or a file path or expression naming one.</summary>
    public partial class PictureBox : ReportItem
    {
        public object Value { get; set; }
        public string MimeType { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    public partial class Panel : ReportItem
    {
    }

    /// <summary>The body of a list: one cell per row and column, repeated for each data item.</summary>
    public partial class TableBody
    {
        private readonly Dictionary<(int, int), ReportItem> _cells = new Dictionary<(int, int), ReportItem>();

        public List<TableBodyColumn> Columns { get; } = new List<TableBodyColumn>();
        public List<TableBodyRow> Rows { get; } = new List<TableBodyRow>();

        public void SetCellContent(int row, int column, ReportItem item) => _cells[(row, column)] = item;

        public ReportItem GetCellContent(int row, int column) => _cells.TryGetValue((row, column), out var item) ? item : null;
    }

    public partial class TableBodyColumn
    {
        public TableBodyColumn(Unit width)
        {
            Width = width;
        }

        public Unit Width { get; set; }
    }

    public partial class TableBodyRow
    {
        public TableBodyRow(Unit height)
        {
            Height = height;
        }

        public Unit Height { get; set; }
    }

    public partial class Grouping
    {
        public Grouping(string expression)
        {
            Expression = expression;
        }

        public string Expression { get; }
    }

    public partial class TableGroup
    {
        public string Name { get; set; }
        public List<Grouping> Groupings { get; } = new List<Grouping>();
    }

    /// <summary>A data item: its body is repeated for every record of its data source.</summary>
    public partial class List : ReportItem
    {
        public TableBody Body { get; } = new TableBody();
        public List<TableGroup> ColumnGroups { get; } = new List<TableGroup>();
        public List<TableGroup> RowGroups { get; } = new List<TableGroup>();
        public object DataSource { get; set; }
    }

    /// <summary>Another report rendered in place, from its report source.</summary>
    public partial class SubReport : ReportItem
    {
        public ReportSource ReportSource { get; set; }
    }

    public abstract partial class ReportSectionBase : ReportItemBase
    {
        public Unit Height { get; set; }
        public bool CanShrink { get; set; }
        public PageBreak PageBreak { get; set; }
    }

    public partial class DetailSection : ReportSectionBase { }
    public partial class ReportHeaderSection : ReportSectionBase { }
    public partial class ReportFooterSection : ReportSectionBase { }

    public partial class PageHeaderSection : ReportSectionBase
    {
        public bool PrintOnFirstPage { get; set; } = true;
    }

    public partial class PageFooterSection : ReportSectionBase
    {
        public bool PrintOnFirstPage { get; set; } = true;
    }

    public partial class GroupHeaderSection : ReportSectionBase
    {
        public bool PrintOnEveryPage { get; set; }
    }

    public partial class GroupFooterSection : ReportSectionBase { }

    /// <summary>The table of contents: its title, then the TocText of the items that carry one.</summary>
    public partial class TocSection : ReportSectionBase
    {
        public TocPosition Position { get; set; }
        public string Title { get; set; }
        public Style TitleStyle { get; } = new Style();
        public string TitleStyleName { get; set; }
    }

    public partial class Group
    {
        public string Name { get; set; }
        public GroupHeaderSection GroupHeader { get; set; }
        public GroupFooterSection GroupFooter { get; set; }
    }

    public enum ReportParameterType { String, Integer, Float, Boolean, DateTime }

    public partial class ReportParameter
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public ReportParameterType Type { get; set; }
        public object Value { get; set; }
        public bool AllowNull { get; set; }
    }

    public partial class ReportParameterCollection : List<ReportParameter>
    {
    }

    /// <summary>What a report source hands to the report: parameter values by name.</summary>
    public partial class ParameterCollection : List<Parameter>
    {
        public void Add(string name, object value) => Add(new Parameter { Name = name, Value = value });
    }

    public partial class Parameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public partial interface IReportDocument
    {
        string DocumentName { get; }
    }

    public abstract partial class ReportSource
    {
        public ParameterCollection Parameters { get; } = new ParameterCollection();
    }

    /// <summary>A report source holding a report instance.</summary>
    public partial class InstanceReportSource : ReportSource
    {
        public IReportDocument ReportDocument { get; set; }
    }

    /// <summary>A report definition: sections, groups, data source, parameters, page settings.</summary>
    public partial class Report : ReportItemBase, IReportDocument, ISupportInitialize
    {
        public object DataSource { get; set; }
        public string DocumentName { get; set; }
        public List<Group> Groups { get; } = new List<Group>();
        public ReportParameterCollection ReportParameters { get; } = new ReportParameterCollection();
        public PageSettings PageSettings { get; } = new PageSettings();
        public StyleSheet StyleSheet { get; } = new StyleSheet();
        public Unit Width { get; set; }

        /// <summary>Raised with the processing report (Telerik.Reporting.Processing.Report) once its data is bound.</summary>
        public event EventHandler ItemDataBound;

        internal void OnItemDataBound(Processing.Report report) => ItemDataBound?.Invoke(report, EventArgs.Empty);

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }
}
