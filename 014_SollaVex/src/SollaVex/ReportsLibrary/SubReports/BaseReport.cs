/*
 * Sets up a Telerik sub-report that draws one protocol section: a group header panel, a detail
 * panel followed by an images panel, and a footer panel. The constructor builds the layout and
 * then sets the panel widths. Init must be called next: it stores the selected prot, its kind and
 * net id, binds the data, picks the page break and header repetition, and hands the panels to
 * ReportHelper.InitReport. The three properties at the end read and write the same fields Init
 * sets.
 */
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.ProtDefinition;
using SollaVex.ReportsLibrary.Helpers;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace SollaVex.ReportsLibrary.SubReports
{
    public class BaseReport : Report
    {
        private prot _selectedProt;
        private ProtKind _protKind;
        /// <summary>
        /// Init replaces this with the prot's net_id, and falls back to the same 2 when no prot is
        /// given.
        /// </summary>
        private int _netId = 2;

        public BaseReport(double width = 160.0)
        {
            InitializeComponent();
            Resize(width);
        }

        public void Init(DataSource dataSource, prot selectedProt, prot_struct protStruct, AppSettings appSettings, bool isFirstResult = false)
        {
            _selectedProt = selectedProt;
            _netId = _selectedProt?.net_id ?? 2;
            _protKind = (ProtKind)protStruct.type;

            DataSource = dataSource;

            var pageBreak = PageBreak.None;

            // The struct's own pagebreaks flag always forces a break; the prot's flag is skipped
            // for the first result, so with prot.pagebreaks == 1 and isFirstResult true the
            // section does not start a new page.
            if (protStruct.pagebreaks == 1 || (selectedProt != null && selectedProt.pagebreaks == 1 && isFirstResult == false))
            {
                pageBreak = PageBreak.Before;
            }

            // A pageBreak parameter equal to 1 also forces a break. A null or any other value
            // leaves the earlier choice as it is. The value is read as the Integer type declared
            // in InitializeComponent.
            var reportParameter = ReportParameters.Where(e => e.Name == "pageBreak").FirstOrDefault();

            if (reportParameter?.Value != null)
            {
                if ((int)(reportParameter?.Value) == 1)
                {
                    pageBreak = PageBreak.Before;
                }
            }

            reportHeader.PageBreak = pageBreak;

            // If any level of the settings chain is missing, this becomes false, and that
            // overrides the designer default of true.
            var printHeaderOnEveryPage = appSettings?.Settings?.ProgramSettings?.PrintSettings?.DocumentSettings?.PrintHeaderOnEveryPage ?? false;
            header.PrintOnEveryPage = printHeaderOnEveryPage;

            ReportHelper.InitReport(this, appSettings, HeaderPanel, DetailPanel, FooterPanel, ImagesPanel, (int)_protKind, _netId, protStruct);

            // The TOC entry " - description" is added only when the struct is not flagged
            // printintoc == 1; otherwise TocText stays empty.
            if (protStruct.printintoc != 1 && appSettings.Settings.ProgramSettings.PrintSettings.DocumentSettings.PrintTocDetails)
            {
                ReportHeaderTextBox.Bindings.Add(new Binding("TocText", "= Format(\" - {0}\", Proton.RemoveSymbolFromTitle(Fields.prot_struct.description))"));
            }
        }

        /// <summary>
        /// Only the detail, images and footer panels are resized; the header panel keeps its
        /// designer width. The default 160 mm equals the 16 cm designer width.
        /// </summary>
        public void Resize(double width = 160.0)
        {
            DetailPanel.Width = Unit.Mm(width);
            ImagesPanel.Width = Unit.Mm(width);
            FooterPanel.Width = Unit.Mm(width);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var group1 = new Group();

            var reportParameter1 = new ReportParameter();
            var styleRule2 = new StyleRule();
            footer = new GroupFooterSection();
            FooterPanel = new Panel();
            header = new GroupHeaderSection();
            HeaderPanel = new Panel();
            detail = new DetailSection();
            DetailPanel = new Panel();
            ImagesPanel = new Panel();
            reportHeader = new ReportHeaderSection();
            ReportHeaderLocationTextBox = new TextBox();
            ReportHeaderTextBox = new TextBox();

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // footer
            // 
            footer.CanShrink = true;
            footer.Height = Unit.Cm(0.5);
            footer.Items.AddRange(new ReportItemBase[] { FooterPanel });
            footer.Name = "footer";
            footer.Style.BorderStyle.Default = BorderType.Solid;
            footer.Style.BorderStyle.Top = BorderType.Solid;
            footer.Style.BorderWidth.Default = Unit.Cm(0D);
            footer.Style.Font.Size = Unit.Point(7D);
            //
            // FooterPanel
            //
            FooterPanel.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            FooterPanel.Location = new PointU(Unit.Cm(0D), Unit.Cm(0D));
            FooterPanel.Name = "FooterPanel";
            FooterPanel.Size = new SizeU(Unit.Cm(16D), Unit.Cm(0.5));
            FooterPanel.Style.BackgroundColor = Color.Transparent;

            //
            // header
            // 
            header.CanShrink = true;
            header.Height = Unit.Cm(0.5);
            header.Items.AddRange(new ReportItemBase[] { HeaderPanel });
            header.Name = "header";
            header.PrintOnEveryPage = true;
            header.Style.BackgroundColor = Color.Transparent;
            header.Style.BorderStyle.Left = BorderType.Solid;
            header.Style.BorderStyle.Right = BorderType.Solid;
            header.Style.BorderStyle.Top = BorderType.Solid;
            header.Style.BorderWidth.Default = Unit.Point(1D);
            header.Style.LineWidth = Unit.Point(1D);
            header.Style.Visible = true;
            //
            // HeaderPanel
            //
            HeaderPanel.CanShrink = false;
            HeaderPanel.Docking = DockingStyle.Top;
            HeaderPanel.KeepTogether = true;
            HeaderPanel.Location = new PointU(Unit.Cm(0D), Unit.Cm(0D));
            HeaderPanel.Name = "HeaderPanel";
            HeaderPanel.Size = new SizeU(Unit.Cm(16D), Unit.Cm(0.5));
            HeaderPanel.Style.BackgroundColor = Color.Transparent;
            //
            // detail
            // 
            detail.Bindings.Add(new Binding("PageBreak", "=IIf( IndexOfSubstr(Fields.symbol,\"¶\")>=0, PageBreak.Before, PageBreak.None)"));
            detail.CanShrink = true;
            detail.Height = Unit.Cm(0.3);
            detail.Items.AddRange(new ReportItemBase[] { DetailPanel, ImagesPanel });
            detail.KeepTogether = true;
            detail.Name = "detail";
            detail.PageBreak = PageBreak.None;
            detail.Style.BackgroundColor = Color.Transparent;
            detail.Style.BorderStyle.Bottom = BorderType.Solid;
            detail.Style.BorderStyle.Default = BorderType.Solid;
            detail.Style.BorderStyle.Left = BorderType.Solid;
            detail.Style.BorderStyle.Right = BorderType.Solid;
            detail.Style.BorderStyle.Top = BorderType.Solid;
            detail.Style.BorderWidth.Default = Unit.Point(0D);
            //
            // DetailPanel
            //
            DetailPanel.CanShrink = true;
            DetailPanel.Docking = DockingStyle.Top;
            DetailPanel.KeepTogether = true;
            DetailPanel.Location = new PointU(Unit.Cm(0D), Unit.Cm(0D));
            DetailPanel.Name = "DetailPanel";
            DetailPanel.Size = new SizeU(Unit.Cm(16D), Unit.Cm(0.3));
            DetailPanel.Style.BackgroundColor = Color.Transparent;
            //
            // ImagesPanel
            //
            ImagesPanel.CanShrink = false;
            ImagesPanel.Docking = DockingStyle.Top;
            ImagesPanel.KeepTogether = false;
            ImagesPanel.Location = new PointU(Unit.Cm(0D), Unit.Cm(0.3));
            ImagesPanel.Name = "ImagesPanel";
            ImagesPanel.Size = new SizeU(Unit.Cm(16D), Unit.Cm(0D));
            ImagesPanel.Style.BorderStyle.Default = BorderType.Solid;
            //
            // reportHeader
            //
            reportHeader.Height = Unit.Cm(0.526);
            reportHeader.Items.AddRange(new ReportItemBase[] {
            ReportHeaderLocationTextBox,
            ReportHeaderTextBox});
            reportHeader.Name = "reportHeader";
            reportHeader.Style.BackgroundColor = Color.Transparent;
            //
            // ReportHeaderLocationTextBox
            //
            ReportHeaderLocationTextBox.CanGrow = true;
            ReportHeaderLocationTextBox.CanShrink = true;
            ReportHeaderLocationTextBox.Docking = DockingStyle.Top;
            ReportHeaderLocationTextBox.DocumentMapText = "= Fields.prot_struct.location";
            ReportHeaderLocationTextBox.Location = new PointU(Unit.Cm(0D), Unit.Cm(0D));
            ReportHeaderLocationTextBox.Name = "ReportHeaderLocationTextBox";
            ReportHeaderLocationTextBox.Size = new SizeU(Unit.Cm(16D), Unit.Pixel(1D));
            ReportHeaderLocationTextBox.Style.BackgroundColor = Color.Transparent;
            ReportHeaderLocationTextBox.Style.Visible = true;
            ReportHeaderLocationTextBox.StyleName = "ProtPoint";
            ReportHeaderLocationTextBox.TocText = "= Fields.prot_struct.location";
            ReportHeaderLocationTextBox.Value = "= Fields.prot_struct.location";
            //
            // ReportHeaderTextBox
            //
            ReportHeaderTextBox.CanShrink = true;
            ReportHeaderTextBox.Docking = DockingStyle.Top;
            ReportHeaderTextBox.DocumentMapText = "= Format(\" - {0}\", Fields.prot_struct.description)";
            ReportHeaderTextBox.Location = new PointU(Unit.Cm(0D), Unit.Cm(0.026));
            ReportHeaderTextBox.Name = "ReportHeaderTextBox";
            ReportHeaderTextBox.Size = new SizeU(Unit.Cm(16D), Unit.Cm(0.5));
            ReportHeaderTextBox.Style.BackgroundColor = Color.Transparent;
            ReportHeaderTextBox.Style.Visible = true;
            ReportHeaderTextBox.StyleName = "ProtTableTitleText";
            ReportHeaderTextBox.TocText = "";
            ReportHeaderTextBox.Value = "= Proton.RemoveSymbolFromTitle(Fields.prot_struct.description)";
            // 
            // group
            // 
            group1.GroupFooter = footer;
            group1.GroupHeader = header;
            group1.Name = "group";
            Groups.AddRange(new Group[] {
            group1});

            Items.AddRange(new ReportItemBase[] { header, footer, detail, reportHeader });
            Name = "BaseReport";

            PageSettings.ContinuousPaper = false;
            PageSettings.Landscape = false;
            PageSettings.Margins = new MarginsU(Unit.Mm(30D), Unit.Mm(20D), Unit.Mm(10D), Unit.Mm(10D));
            PageSettings.PaperKind = PaperKind.A4;

            reportParameter1.AllowNull = true;
            reportParameter1.Name = "pageBreak";
            reportParameter1.Type = ReportParameterType.Integer;

            ReportParameters.Add(reportParameter1);
            Style.BackgroundColor = Color.Transparent;
            styleRule2.Selectors.AddRange(new ISelector[] {
            new TypeSelector(typeof(TextItemBase)),
            new TypeSelector(typeof(HtmlTextBox))});
            styleRule2.Style.Padding.Left = Unit.Point(2D);
            styleRule2.Style.Padding.Right = Unit.Point(2D);

            StyleSheet.AddRange(new StyleRule[] {
            styleRule2});
            Width = Unit.Cm(16D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        public GroupFooterSection footer;
        public Panel DetailPanel;
        private Panel FooterPanel;
        public Panel ImagesPanel;
        private GroupHeaderSection header;
        public Panel HeaderPanel;
        public DetailSection detail;
        private ReportHeaderSection reportHeader;
        private TextBox ReportHeaderLocationTextBox;
        private TextBox ReportHeaderTextBox;
        #endregion

        public prot SelectedProt
        {
            get { return _selectedProt; }
            set { _selectedProt = value; }
        }

        public ProtKind ProtKind
        {
            get { return _protKind; }
            set { _protKind = value; }
        }

        public int NetId
        {
            get { return _netId; }
            set { _netId = value; }
        }
    }
}
