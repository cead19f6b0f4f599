/*
 * Builds a Telerik report that prints each record as a numbered point, "number. description". The
 * number comes from Proton.GetPointNumber using the record's prot printformat. The TOC text is
 * left empty when printintoc is 1. Init binds the data source and decides whether the group header
 * starts a new page.
 */
using System.Drawing;
using System.Drawing.Printing;
using SollaVex.Business.Domain;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace SollaVex.ReportsLibrary.SubReports
{
    public class RootReport : Report
    {
        public RootReport()
        {
            InitializeComponent();
        }

        public DetailSection detail;
        private GroupHeaderSection header;
        public GroupFooterSection footer;
        private TextBox PointTextBox;

        public void Init(DataSource dataSource, prot selectedProt, prot_struct protStruct)
        {
            DataSource = dataSource;

            // Unlike BaseReport, the prot's flag applies here with no first-result exemption. Both
            // branches set the page break, so a report that runs Init again drops the earlier
            // choice.
            if (protStruct.pagebreaks == 1 || (selectedProt != null && selectedProt.pagebreaks == 1))
            {
                header.PageBreak = PageBreak.Before;
            }
            else
            {
                header.PageBreak = PageBreak.None;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var group1 = new Group();

            var styleRule2 = new StyleRule();

            footer = new GroupFooterSection();
            header = new GroupHeaderSection();
            detail = new DetailSection();

            PointTextBox = new TextBox();


            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // footer
            // 
            footer.CanShrink = true;
            footer.Height = Unit.Cm(0.1);
            footer.KeepTogether = false;
            footer.Name = "footer";
            footer.Style.BackgroundColor = Color.Transparent;
            footer.Style.BorderStyle.Default = BorderType.Solid;
            footer.Style.BorderStyle.Top = BorderType.Solid;
            footer.Style.BorderWidth.Default = Unit.Cm(0D);
            footer.Style.Font.Size = Unit.Point(7D);
            footer.Style.Visible = false;

            header.CanShrink = true;
            header.Height = Unit.Cm(0D);
            header.KeepTogether = false;
            header.Name = "header";
            header.PrintOnEveryPage = false;
            header.Style.BackgroundColor = Color.Transparent;
            header.Style.BorderStyle.Left = BorderType.Solid;
            header.Style.BorderStyle.Right = BorderType.Solid;
            header.Style.BorderStyle.Top = BorderType.Solid;
            header.Style.BorderWidth.Default = Unit.Point(1D);
            header.Style.LineWidth = Unit.Point(1D);
            header.Style.Visible = true;

            detail.Height = Unit.Cm(0.5);
            detail.Items.AddRange(new ReportItemBase[] { PointTextBox });
            detail.KeepTogether = false;
            detail.Name = "detail";
            detail.Style.BackgroundColor = Color.Transparent;
            detail.Style.BorderStyle.Bottom = BorderType.Solid;
            detail.Style.BorderStyle.Default = BorderType.Solid;
            detail.Style.BorderStyle.Left = BorderType.Solid;
            detail.Style.BorderStyle.Right = BorderType.Solid;
            detail.Style.BorderStyle.Top = BorderType.Solid;
            detail.Style.BorderWidth.Default = Unit.Point(0D);
            //
            // PointTextBox
            //
            PointTextBox.Angle = 0D;
            PointTextBox.DocumentMapText = "= Fields.description";
            PointTextBox.Location = new PointU(Unit.Cm(0D), Unit.Cm(0D));
            PointTextBox.Name = "PointTextBox";
            PointTextBox.Size = new SizeU(Unit.Cm(16D), Unit.Cm(0.5));
            PointTextBox.StyleName = "ProtPoint";
            PointTextBox.TocText = "= IIf(Fields.printintoc=1,null,Fields.description)";
            PointTextBox.Value = "= Format(\"{0}. {1}\",Proton.GetPointNumber(\"POINT_NO_RESULTS\", Fields.prot.printfo" +
    "rmat), Fields.description)";

            // 
            // group
            // 
            group1.GroupFooter = footer;
            group1.GroupHeader = header;
            group1.Name = "group";
            Groups.AddRange(new Group[] {
            group1});

            Items.AddRange(new ReportItemBase[] { header, footer, detail });
            Name = "RootReport";

            PageSettings.ContinuousPaper = false;
            PageSettings.Landscape = false;
            PageSettings.Margins = new MarginsU(Unit.Mm(30D), Unit.Mm(20D), Unit.Mm(10D), Unit.Mm(10D));
            PageSettings.PaperKind = PaperKind.A4;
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

        #endregion
    }
}
