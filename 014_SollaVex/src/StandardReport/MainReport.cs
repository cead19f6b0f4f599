/*
 * Builds the main report for one prot record as a Telerik report. The constructor reads page,
 * header, footer and style settings from AppSettings and then assembles a chain of subreports from
 * the record's prot_struct tree. A first-pages subreport goes into the report header, and a root
 * subreport plus one subreport per printable child node are stacked in the detail panel. A
 * last-pages subreport goes into the report footer. ProtDataSource feeds the report and its lists,
 * while StructDataSource and DocDataSource feed the subreports, and one TempFiles instance is
 * shared with them until Dispose releases it. At data binding, MainReport_ItemDataBound reads the
 * licenseType parameter and recomputes the width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Language;
using SollaVex.ReportsLibrary.DataSources;
using SollaVex.ReportsLibrary.ExternalTools;
using SollaVex.ReportsLibrary.Helpers;
using SollaVex.ReportsLibrary.ReportFunctions;
using SollaVex.Business.Helpers;
using SollaVex.Business.Data;
using SollaVex.ReportsLibrary.SubReports;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Color = System.Drawing.Color;
using Image = System.Drawing.Image;
using Report = Telerik.Reporting.Report;

namespace StandardReport
{
    /// <summary>
    /// Each instance does all of its layout work in the constructor and is then ready for the
    /// report engine; disposing it releases the temporary files gathered while building.
    /// </summary>
    public class MainReport : Report
    {
        #region Fields

        private readonly prot _selectedProt;
        /// <summary>
        /// A single instance backs the report itself and its meters, types, next-dates and users
        /// lists; ItemDataBound later sets its LicenseType.
        /// </summary>
        private ProtDataSource _protDataSource;
        private ObjectDataSource _mvaluesDatesDataSource;
        /// <summary>
        /// Collects the subreports that the Build methods create, in build order.
        /// </summary>
        private List<SubReport> _subReports;
        /// <summary>
        /// Running vertical offset inside DetaiPanelTop; each stacked subreport is placed at this
        /// offset, which then grows by that subreport's 0.5 cm height.
        /// </summary>
        private Unit _locationTop;
        private AppSettings _appSettings;
        /// <summary>
        /// Owned by this report and handed to every DocDataSource and to ProtReportFunctions;
        /// Dispose releases it.
        /// </summary>
        private TempFiles _tempFiles;

        private Telerik.Reporting.PageHeaderSection pageHeaderSection;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection;
        private Telerik.Reporting.TextBox numberTextBox;
        private Telerik.Reporting.HtmlTextBox kindTextBox;
        private Telerik.Reporting.ReportFooterSection reportFooterSection;
        private Telerik.Reporting.PageFooterSection pageFooterSection;
        private Telerik.Reporting.TextBox metersTextBox;
        private Telerik.Reporting.TextBox licTextBox;
        private Telerik.Reporting.TextBox footerTextBox;
        private Telerik.Reporting.ObjectDataSource protObjectDataSource;
        private Telerik.Reporting.ObjectDataSource metersObjectDataSource;
        private Telerik.Reporting.ObjectDataSource nextDatesObjectDataSource;
        private Telerik.Reporting.ObjectDataSource usersObjectDataSource;
        private Telerik.Reporting.ObjectDataSource structObjectDataSource;
        private Telerik.Reporting.ObjectDataSource documentsObjectDataSource;
        private Telerik.Reporting.ObjectDataSource onePositionDataSource;
        private Telerik.Reporting.TocSection tocSection;
        private Telerik.Reporting.Panel DetaiPanelTop;
        private Telerik.Reporting.Panel FirstPagePanel;
        private Telerik.Reporting.List MeasTypesList;
        private Telerik.Reporting.TextBox typesTextBox;
        private Telerik.Reporting.ObjectDataSource measTypesObjectDataSource;
        private Telerik.Reporting.TextBox dateTextBox;
        private Telerik.Reporting.PictureBox logoPictureBox;
        private Telerik.Reporting.TextBox headerTextBox;
        private Telerik.Reporting.Panel DecisionPanel;
        private Telerik.Reporting.TextBox DecisionTitleTextBox;
        private Telerik.Reporting.TextBox decisionTextBox;
        private Telerik.Reporting.Panel NextDatesPanel;
        private Telerik.Reporting.TextBox NextDateTitleTextBox;
        private Telerik.Reporting.List NextDatesList;
        private Telerik.Reporting.TextBox nextDateTextBox;
        private Telerik.Reporting.Panel UsersPanel;
        private Telerik.Reporting.TextBox UsersTitleTextBox;
        private Telerik.Reporting.List UsersList;
        private Telerik.Reporting.Panel userPanel;
        private Telerik.Reporting.HtmlTextBox userHtmlTextBox;
        private Telerik.Reporting.PictureBox userPictureBox;
        private Telerik.Reporting.Panel NotesPanel;
        private Telerik.Reporting.HtmlTextBox NoteshtmlTextBox;
        private Telerik.Reporting.TextBox NotesTitleTextBox;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection;
        private Telerik.Reporting.Panel CustomerPanel;
        private Telerik.Reporting.TextBox CustomerTitleTextBox;
        private Telerik.Reporting.TextBox CustomerValueTextBox;
        private Telerik.Reporting.Panel ObjectPanel;
        private Telerik.Reporting.TextBox ObjectTitleTextBox;
        private Telerik.Reporting.TextBox ObjectValueTextBox;
        private Telerik.Reporting.GroupFooterSection groupFooterSection;
        private Telerik.Reporting.Panel ConditionPanel;
        private Telerik.Reporting.TextBox ConditionTextBox;
        private Telerik.Reporting.TextBox conditionsTextBox;
        private Telerik.Reporting.Panel MeasDatePanel;
        private Telerik.Reporting.TextBox MeasDatetextBox;
        private Telerik.Reporting.Panel MetersPanel;
        private Telerik.Reporting.TextBox MetersTitleTextBox;
        private Telerik.Reporting.List metersList;
        private Telerik.Reporting.TextBox textBox1;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The optional languages reach the rest of the code only through the static Lang1 and
        /// Lang2 members set below.
        /// </summary>
        public MainReport(prot selectedProt, AppSettings appSettings, string lang1 = null, string lang2 = null)
        {
            _selectedProt = selectedProt;
            _appSettings = appSettings;
            _tempFiles = new TempFiles();
            _protDataSource = new ProtDataSource(_selectedProt, _appSettings);
            // These are static members, so each new MainReport overwrites the values of any
            // earlier one. They are set before InitializeComponent and the Build calls, so the
            // subreports are built while these members hold this report's values.
            ReportHelper.Lang1 = lang1;
            ReportHelper.Lang2 = lang2;
            ProtReportFunctions.Lang1 = lang1;
            ProtReportFunctions.Lang2 = lang2;

            // A null anywhere along the settings chain gives false for PrintToc and null for the
            // date format and the attachments folder.
            ProtReportFunctions.PrintToc = appSettings?.Settings?.ProgramSettings?.PrintSettings?.DocumentSettings?.PrintToc ?? false;
            ProtReportFunctions.MeasDateFormat = appSettings?.Settings?.ProgramSettings?.PrintSettings?.NumberingSettings?.MeasDateFormat;
            ProtReportFunctions.AttachmentsFolder = appSettings?.Settings?.ProgramSettings?.FoldersSettings?.AttachmentsFolder;
            ProtReportFunctions.TempFiles = _tempFiles;
            ProtReportFunctions.SelectedProt = selectedProt;
            ProtReportFunctions.AppSettings = appSettings;

            // A non-empty result lists what is missing and triggers the notice below; the report
            // is still built either way.
            string missingAttachments = AttachmentsHelper.ValidateProtAttachments(selectedProt, appSettings?.Settings?.ProgramSettings?.FoldersSettings?.AttachmentsFolder);
            if (!String.IsNullOrEmpty(missingAttachments))
            {
                // A method of its own, so that the constructor compiles where WPF is missing (Mono).
                ShowNotice();
                void ShowNotice() => System.Windows.MessageBox.Show(
                    $"{Resources.string_report_attachment_not_found}!\n{Resources.string_report_attachment_folder_info} ({appSettings?.Settings?.ProgramSettings?.FoldersSettings?.AttachmentsFolder}) {missingAttachments}", 
                    Resources.string_common_proton_name, 
                    System.Windows.MessageBoxButton.OK, 
                    System.Windows.MessageBoxImage.Asterisk);
            }

            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

            // InitializeComponent has already set designer margins and a 16 cm width; these
            // settings replace them. The fallbacks are 1.5 cm on the left and 1 cm on the other
            // sides.
            PageSettings.Margins.Left = Unit.Cm(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.LeftMargin ?? 1.5);
            PageSettings.Margins.Right = Unit.Cm(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.RightMargin ?? 1);
            PageSettings.Margins.Top = Unit.Cm(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.TopMargin ?? 1);
            PageSettings.Margins.Bottom = Unit.Cm(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.BottomMargin ?? 1);

            // Printable width is paper width minus the side margins: A4 at 21 cm with the default
            // 1.5 and 1 cm margins gives 18.5 cm. Every later size based on Width depends on this,
            // so the margins must be set first.
            Width = PageSettings.PaperSize.Width.Subtract(PageSettings.Margins.Left + PageSettings.Margins.Right);

            var headerHeight = _appSettings?.Settings?.ProgramSettings?.PrintSettings?.HeaderSettings?.HeaderHeight ?? 2;
            // Values outside (0, 10] cm fall back to 2 cm: 0 or 12 become 2, while 3.5 is kept.
            if (headerHeight <= 0 || headerHeight > 10)
            {
                headerHeight = 2;
            }

            pageHeaderSection.Height = Unit.Cm(headerHeight);

            var footerTextBoxWidth = _appSettings?.Settings?.ProgramSettings?.PrintSettings?.FooterSettings?.FooterTextBoxWidth ?? 4;
            // Unlike the header check, 0 is accepted here; only values below 0 or above 10 cm fall
            // back to 4 cm.
            if (footerTextBoxWidth < 0 || footerTextBoxWidth > 10)
            {
                footerTextBoxWidth = 4;
            }

            footerTextBox.Width = Unit.Cm(footerTextBoxWidth);
            // The license text takes the rest of the footer row: with an 18.5 cm width and a 4 cm
            // footer box it gets 14.5 cm.
            licTextBox.Width = Width - Unit.Cm(footerTextBoxWidth);

            // The designer sized these for a 16 cm page, with FirstPagePanel at 0, so they are
            // stretched to the computed width.
            FirstPagePanel.Width = Width;
            DetaiPanelTop.Width = Width;
            DecisionPanel.Width = Width;
            NotesPanel.Width = Width;
            dateTextBox.Width = Width;

            // With no meters the meters heading and list are hidden, and the same flag is
            // published through ProtReportFunctions.
            var showMeters = (_protDataSource.GetMetersCount() > 0);
            ProtReportFunctions.showMeters = showMeters;
            MetersTitleTextBox.Visible = showMeters;
            metersList.Visible = showMeters;

            // Reset before the Build calls, which place subreports starting from the top of the
            // detail panel and append them to this list.
            _locationTop = Unit.Cm(0);
            _subReports = new List<SubReport>();

            // Only shows or hides the logo; it does not affect the subreport offsets.
            BuildHeaderProfile(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.ActiveProfile?.LogoFileName);

            
            // The first Company-type node serves as the tree root. It is null when selectedProt is
            // null or has no such node.
            prot_struct protStruct = selectedProt?.prot_struct.Where(e => e.type == (int)ProtStruct.Types.Company).FirstOrDefault();

            // Order matters. The root subreport takes offset 0 before BuildSubreports stacks the
            // child nodes under it. BuildLastSubreport reads DecisionPanel.Height while the panel
            // still sits in the report footer, before the print format may move it.
            BuildFirstSubreport();
            BuildRootSubreport(protStruct);
            BuildSubreports(protStruct, string.Empty, 0);
            BuildLastSubreport();

            ObjectDataSource measTypesDataSource = new ObjectDataSource();
            ObjectDataSource metersDataSource = new ObjectDataSource();
            ObjectDataSource nextDataSource = new ObjectDataSource();
            ObjectDataSource usersDataSource = new ObjectDataSource();
            ObjectDataSource protStructDataSource = new ObjectDataSource();



            // The designer bound these data sources to the ProtDataSource type; pointing them at
            // the instance makes the lists read this prot's data.
            metersDataSource.DataSource = _protDataSource;
            metersDataSource.DataMember = "GetMeters";
            metersList.DataSource = metersDataSource;

            measTypesDataSource.DataSource = _protDataSource;
            measTypesDataSource.DataMember = "GetMeasTypes";
            MeasTypesList.DataSource = measTypesDataSource;

            nextDataSource.DataSource = _protDataSource;
            nextDataSource.DataMember = "GetNextDates";
            NextDatesList.DataSource = nextDataSource;

            usersDataSource.DataSource = _protDataSource;
            usersDataSource.DataMember = "GetUsers";
            UsersList.DataSource = usersDataSource;

            protStructDataSource.DataSource = _protDataSource;
            protStructDataSource.DataMember = "GetStruct";

            protObjectDataSource.DataSource = _protDataSource;
            protObjectDataSource.DataMember = "GetProt";

            // The third argument is a report expression, so structId is taken from the StructId
            // report parameter when the data is fetched.
            _mvaluesDatesDataSource = new ObjectDataSource();
            _mvaluesDatesDataSource.DataSource = _protDataSource;
            _mvaluesDatesDataSource.DataMember = "GetMValues";
            _mvaluesDatesDataSource.Parameters.Add(new ObjectDataSourceParameter("structId", typeof(int), "= Parameters.StructId.Value"));

            var docsDataSource = new ObjectDataSource();
            docsDataSource.DataSource = this._protDataSource;
            docsDataSource.DataMember = "GetDocs";

            // The print format chooses the layout. Classic shows the measurement types list and no
            // TOC. Extended shows the TOC and moves the decision block up into the group header.
            // Result-only hides the report header, the group header and the decision block.
            if (_selectedProt?.printformat == (int)PrintFormatType.PrintFormatClassic)
            {
                MeasTypesList.Visible = true;
                tocSection.Visible = false;
            } 
            else if (_selectedProt?.printformat == (int)PrintFormatType.PrintFormatExtended)
            {
                MeasTypesList.Visible = false;
                tocSection.Visible = true;

                // The height is captured before the header grows, so that the panel lands below
                // the existing content. With the designer's 6.268 cm header and 5.3 cm panel, the
                // panel starts at 6.268 cm and the header grows to 11.568 cm. The footer shrinks
                // to 0.3 cm but keeps the last-pages subreport.
                var heightOfGroupHeaderSection = this.groupHeaderSection.Height;
                this.reportFooterSection.Items.Remove(DecisionPanel);
                this.reportFooterSection.Height = Unit.Cm(0.3);
                this.groupHeaderSection.Height += this.DecisionPanel.Height;
                this.groupHeaderSection.Items.Add(DecisionPanel);
                this.DecisionPanel.Top = heightOfGroupHeaderSection;
            }
            else if (_selectedProt?.printformat == (int)PrintFormatType.PrintFormatResultOnly)
            {
                reportHeaderSection.Visible = false; 
                groupHeaderSection.Visible = false; 
                DecisionPanel.Visible = false; 
            }

            // Runs after the format branch, so unless PrintToc is true the TOC and the types list
            // stay hidden even for Classic or Extended. A missing setting counts as not true.
            if (appSettings?.Settings?.ProgramSettings?.PrintSettings?.DocumentSettings?.PrintToc != true)
            {
                tocSection.Visible = false;
                MeasTypesList.Visible = false;
            }

            // Sets DocumentName from the prot number; see CreateDocumentName.
            InitReport();

            // Replaces the designer's binding to add_conditions with the standard condition
            // followed by any additional conditions.
            conditionsTextBox.Value = GetConditions(selectedProt);

            ReportStyles reportStyles = _appSettings?.Settings?.ProgramSettings?.PrintSettings?.ReportStyles;
            // Without configured styles the designer's style sheet is kept as is.
            if (reportStyles == null)
            {
                return;
            }

            // Each rule is matched by the end of its ToString text. A rule whose text matches none
            // of these names keeps its designer values.
            foreach (StyleRule s in this.StyleSheet)
            {
                if (s.ToString().EndsWith(".ProtNumber"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtNumber);
                }
                else if (s.ToString().EndsWith(".ProtPoint"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtPoint);
                }
                else if (s.ToString().EndsWith(".ProtHeaderText"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtHeaderText);
                }
                else if (s.ToString().EndsWith(".ProtFooterText"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtFooterText);
                }
                else if (s.ToString().EndsWith(".ProtCustomer"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtCustomer);
                }
                else if (s.ToString().EndsWith(".ProtStandardText"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtStandardText);
                }
                else if (s.ToString().EndsWith(".ProtTableTitleText"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtTableTitleText);
                }
                else if (s.ToString().EndsWith(".ProtTableValue") ||
                         s.ToString().EndsWith(".ProtTableValueLeft") ||
                         s.ToString().EndsWith(".ProtTableValueCenter") ||
                         s.ToString().EndsWith(".ProtTableValueRight"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtTableValue);
                }
                else if (s.ToString().EndsWith(".ProtTableHeader") ||
                         s.ToString().EndsWith(".ProtTableHeaderLeft") ||
                         s.ToString().EndsWith(".ProtTableHeaderCenter") ||
                         s.ToString().EndsWith(".ProtTableHeaderRight"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtTableHeader);
                }
                else if (s.ToString().EndsWith(".ProtTableLegend"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtTableLegend);
                }
            }
        }

        private void InitReport()
        {
            DocumentName = CreateDocumentName(); 
        }

        /// <summary>
        /// Overwrites only font size, color and, when set, top and bottom padding; a null style
        /// leaves the rule untouched. For example, Padding 2 gives 2 mm above and below, and left
        /// and right padding stay as they were.
        /// </summary>
        private void AssignStyle(StyleRule s, ReportStyle reportStyle)
        {
            if (reportStyle == null)
            {
                return;
            }
            s.Style.Font.Size = Unit.Point((double)reportStyle.FontSize);
            // The setting is a packed ARGB integer, so its top byte becomes the alpha channel.
            s.Style.Color = Color.FromArgb(reportStyle.Color);
            if (reportStyle.Padding.HasValue)
            {
                s.Style.Padding.Top = s.Style.Padding.Bottom = Unit.Mm((double)reportStyle.Padding);
            }
        }

        /// <summary>
        /// Wired to ItemDataBound in InitializeComponent. The sender is the processing instance of
        /// the report, so the background change below applies to that instance, not to this
        /// definition.
        /// </summary>
        private void MainReport_ItemDataBound(object sender, EventArgs e)
        {
            var report = (Telerik.Reporting.Processing.Report)sender;

            if (report == null)
            {
                return;
            }

            // 0 is the fallback handed to GetInt. Any value above 0 clears the processing report's
            // background image and is passed on to the shared data source.
            var active = ParametersHelper.GetInt(report, "licenseType", 0);

            if (active > 0)
            {
                report.PageSettings.BackgroundImage.ImageData = null;
                _protDataSource.LicenseType = active;
            }

            // Recomputes the definition width and the detail panel width from the current margins.
            Width = PageSettings.PaperSize.Width.Subtract(PageSettings.Margins.Left + PageSettings.Margins.Right);
            DetaiPanelTop.Width = Width;

        }

        ~MainReport()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Releases the temporary files shared with the data sources and with ProtReportFunctions.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _tempFiles?.Dispose();
        }

        /// <summary>
        /// Joins the report-name resource and the prot number, then replaces each character that is
        /// invalid in a file name with '_'. For example, number 12/A gives the name followed by
        /// 12_A.
        /// </summary>
        private string CreateDocumentName()
        {
            string doc = Resources.string_report_reportname;
            doc = $"{Resources.string_report_reportname} {_selectedProt?.number_calc}";
            foreach (char _char in Path.GetInvalidFileNameChars())
            {
                doc = doc.Replace(_char, '_');
            }
            return doc;
        }

        /// <summary>
        /// The standard condition comes first; additional conditions, when present, follow on a new
        /// line.
        /// </summary>
        private string GetConditions(prot selectedProt)
        {
            string conditions = string.Empty;
            conditions = ConditonsHelper.GetStandardCondition(selectedProt);
            if (!string.IsNullOrEmpty(selectedProt.add_conditions))
            {
                conditions = $"{conditions}\n{selectedProt.add_conditions}";
            }
            return conditions;
        }

        /// <summary>
        /// An empty name, a missing file or any load failure hides the logo instead of letting the
        /// constructor fail.
        /// </summary>
        private void BuildHeaderProfile(string logoFileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(logoFileName) && File.Exists(logoFileName))
                {
                    var image = Image.FromFile(logoFileName);
                    this.logoPictureBox.Value = image;
                }
                else
                {
                    this.logoPictureBox.Visible = false;
                }
            }
            catch (Exception)
            {
                this.logoPictureBox.Visible = false;
            }
        }

        /// <summary>
        /// The first-pages subreport is a FirstDocReport at the top of FirstPagePanel in the report
        /// header, fed by GetFirstData of a DocDataSource with no struct node. GetFirstData is also
        /// called once here only to count its items, and Init receives true when that count is 0.
        /// </summary>
        private void BuildFirstSubreport()
        {
            var firstDataSource = new DocDataSource(_selectedProt, null, _tempFiles, _appSettings);
            var firstODS = new ObjectDataSource();
            firstODS.DataSource = firstDataSource;
            firstODS.DataMember = "GetFirstData";

            var s = new SubReport();
            s.Name = "SubReport_FirstPages";
            var instanceReportSource = new InstanceReportSource();
            var sr = new FirstDocReport(PrintPlaceType.FirstPage, Width.Value);
            instanceReportSource.ReportDocument = sr;
            s.ReportSource = instanceReportSource;
            s.Size = new SizeU(Width, Unit.Cm(0.5));
            s.Location = new PointU(Unit.Cm(0), Unit.Cm(0));
            var documentsCount = firstDataSource.GetFirstData().Count;
            sr.Init(firstODS, documentsCount == 0);
            this.FirstPagePanel.Items.Add(s);
            _subReports.Add(s);
        }

        /// <summary>
        /// Mirrors BuildFirstSubreport for GetLastData with a DocReport for the last pages. Using
        /// DecisionPanel.Height as its top places it directly below that panel in the report
        /// footer.
        /// </summary>
        private void BuildLastSubreport()
        {
            var lastDataSource = new DocDataSource(_selectedProt, null, _tempFiles, _appSettings);
            var lastODS = new ObjectDataSource();
            lastODS.DataSource = lastDataSource;
            lastODS.DataMember = "GetLastData";

            var s = new SubReport();
            s.Name = "SubReport_LastPages";
            var instanceReportSource = new InstanceReportSource();
            var sr = new DocReport(PrintPlaceType.LastPage, Width.Value);
            instanceReportSource.ReportDocument = sr;
            s.ReportSource = instanceReportSource;
            s.Size = new SizeU(Width, Unit.Cm(0.5));
            s.Location = new PointU(Unit.Cm(0), DecisionPanel.Height);
            sr.Init(lastODS, _selectedProt, _appSettings, null, false);
            this.reportFooterSection.Items.Add(s);
            _subReports.Add(s);
        }

        /// <summary>
        /// Builds the subreport for the tree root from GetRootData of a StructDataSource and stacks
        /// it at the current offset. Any exception during setup is swallowed and the subreport is
        /// then left out of the detail panel; a null root ends up there too.
        /// </summary>
        private void BuildRootSubreport(prot_struct s)
        {
            SubReport sr = new SubReport();

            try
            {
                var structDataSource = new StructDataSource(s);
                var ods = new ObjectDataSource();
                ods.DataSource = structDataSource;
                ods.DataMember = "GetRootData";

                sr.Name = $"SubReport_{s.id}";
                // Clearing TocText keeps the subreport out of the table of contents unless the
                // node's printintoc equals print; both branches of BuildSubreports repeat this
                // rule.
                if (s.printintoc != (int)PrintTOC.print)
                {
                    sr.TocText = string.Empty;
                }
                var instanceReportSource1 = new InstanceReportSource();
                var report1 = new RootReport();
                instanceReportSource1.ReportDocument = report1;
                sr.ReportSource = instanceReportSource1;
                sr.Size = new SizeU(Width, Unit.Cm(0.5));
                sr.Location = new PointU(Unit.Cm(0), _locationTop);
                _locationTop += sr.Size.Height;
                report1.Init(ods, _selectedProt, s);
                this.DetaiPanelTop.Items.Add(sr);
            }
            catch (Exception)
            {
            }
            _subReports.Add(sr);
        }

        /// <summary>
        /// Walks one tree level and recurses. Children come in sort order, and those whose
        /// printtitle equals print are skipped. Value nodes (type below Company, not Document)
        /// become BaseReport subreports and Document nodes become DocReport subreports. All other
        /// nodes recurse with a longer location text and their own page-break value. Each built
        /// subreport is stacked at _locationTop and added to the detail panel, while a node that
        /// throws during setup is dropped.
        /// </summary>
        private void BuildSubreports(prot_struct protStruct, string location, int? pageBreak)
        {
            // Stays true until the first value subreport at this level is built. The Document
            // branch passes it on without clearing it, and each recursive call starts again at
            // true.
            bool first = true;
            foreach (prot_struct s in protStruct.prot_struct_childs.Where(e => e.printtitle != (int)PrintTitlePosition.print).OrderBy(e => e.sort))
            {
                SubReport sr = null;
                bool isError = false;
                if (s.type < (int)ProtStruct.Types.Company && s.type != (int)ProtStruct.Types.Document)
                {
                    try
                    {
                        // A value node without m_values yields nothing, so the pending location
                        // and pageBreak carry over to the next subreport that is built.
                        if (s.m_values.Count == 0)
                        {
                            continue;
                        }
                        // The pending location text goes to the first built subreport only and is
                        // then cleared, so later siblings at this level get an empty location.
                        s.location = location;
                        location = String.Empty;
                        sr = new SubReport();
                        var structDataSource = new StructDataSource(s);
                        var ods = new ObjectDataSource();
                        ods.DataSource = structDataSource;
                        ods.DataMember = "GetData";

                        sr.Name = $"SubReport_{s.id}";
                        sr.KeepTogether = false;
                        if (s.printintoc != (int)PrintTOC.print)
                        {
                            sr.TocText = String.Empty;
                        }
                        var instanceReportSource1 = new InstanceReportSource();
                        var report1 = new BaseReport(Width.Value);
                        var pageBreakParameter = report1.ReportParameters.Where(e => e.Name == "pageBreak").FirstOrDefault();
                        if (pageBreakParameter != null)
                        {
                            // Holds the parent group's value only for the first built subreport at
                            // this level; it is set to null afterwards.
                            pageBreakParameter.Value = pageBreak;
                        }

                        instanceReportSource1.ReportDocument = report1;
                        sr.ReportSource = instanceReportSource1;
                        sr.Size = new SizeU(Width, Unit.Cm(0.5));
                        sr.Location = new PointU(Unit.Cm(0), _locationTop);
                        _locationTop += sr.Size.Height;
                        report1.Init(ods, _selectedProt, s, _appSettings, first);
                        first = false;
                        pageBreak = null;
                    }
                    catch (Exception)
                    {
                        isError = true;
                        continue;
                    }
                }
                else if (s.type == (int)ProtStruct.Types.Document)
                {
                    try
                    {
                        s.location = location;
                        location = String.Empty;
                        sr = new SubReport();
                        var docDataSource = new DocDataSource(_selectedProt, s, _tempFiles, _appSettings);
                        var ods = new ObjectDataSource();
                        ods.DataSource = docDataSource;
                        ods.DataMember = "GetData";

                        sr.Name = $"SubReport_{s.id}";
                        sr.KeepTogether = false;
                        if (s.printintoc != (int)PrintTOC.print)
                        {
                            sr.TocText = String.Empty;
                        }
                        var instanceReportSource1 = new InstanceReportSource();
                        var report2 = new DocReport(default(PrintPlaceType), Width.Value);
                        var locationParameter = report2.ReportParameters.Where(e => e.Name == "location").FirstOrDefault();
                        if (locationParameter != null)
                        {
                            locationParameter.Value = s.location;
                        }
                        var typeParameter = report2.ReportParameters.Where(e => e.Name == "type").FirstOrDefault();
                        if (typeParameter != null)
                        {
                            typeParameter.Value = s.type;
                        }
                        var pageBreakParameter = report2.ReportParameters.Where(e => e.Name == "pageBreak").FirstOrDefault();
                        if (pageBreakParameter != null)
                        {
                            // A break is requested when the node's own pagebreaks is 1 or the
                            // parent group passed 1; otherwise the value is null.
                            pageBreakParameter.Value = (s.pagebreaks == 1 || pageBreak == 1) ? 1 : (int?)null;
                        }

                        instanceReportSource1.ReportDocument = report2;
                        sr.ReportSource = instanceReportSource1;
                        sr.Size = new SizeU(Width, Unit.Cm(0.5));
                        sr.Location = new PointU(Unit.Cm(0), _locationTop);
                        _locationTop += sr.Size.Height;
                        report2.Init(ods, _selectedProt, _appSettings, s, first);
                    }
                    catch (Exception)
                    {
                        isError = true;
                        continue;
                    }
                    pageBreak = null;
                }
                else
                {
                    // A Company node adds no text; other groups add their description, joined with
                    // ", " when text is already pending. For example, pending "Hall A" and child
                    // "Room 1" give "Hall A, Room 1" for the first subreport built in that
                    // subtree.
                    string description = string.Empty;

                    if (s.type != (int)ProtStruct.Types.Company)
                    {
                        if (!String.IsNullOrEmpty(location))
                        {
                            description = $", {s.description}";
                        }
                        else
                        {
                            description = $"{s.description}";
                        }
                    }
                    // This assigns the level's own variable, so a value subreport that follows the
                    // group at this level also receives the group's page-break value.
                    pageBreak = s.pagebreaks;
                    BuildSubreports(s, location + description, pageBreak);
                }
                if (sr != null && !isError) 
                {
                    this.DetaiPanelTop.Items.Add(sr);
                    _subReports.Add(sr);
                }
            }
        }

        #endregion Methods

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The group header holds numbered points for customer, object,
        /// conditions, measurement date and meters. The report footer holds decision, next dates,
        /// users and notes, the page header holds the logo and header text, and the page footer
        /// holds the license and page-number text. It also defines the Prot* style rules and the
        /// report parameters. Sizes assume a 16 cm width and are replaced by the constructor, and
        /// the data sources stay bound to the ProtDataSource type until the constructor assigns the
        /// instance.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainReport));
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Group group1 = new Telerik.Reporting.Group();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter8 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter9 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter10 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule2 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule3 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule4 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule5 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule6 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule7 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule8 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule9 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule10 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule11 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule12 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule13 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule14 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule15 = new Telerik.Reporting.Drawing.StyleRule();
            this.groupFooterSection = new Telerik.Reporting.GroupFooterSection();
            this.groupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            this.CustomerPanel = new Telerik.Reporting.Panel();
            this.CustomerTitleTextBox = new Telerik.Reporting.TextBox();
            this.CustomerValueTextBox = new Telerik.Reporting.TextBox();
            this.ObjectPanel = new Telerik.Reporting.Panel();
            this.ObjectTitleTextBox = new Telerik.Reporting.TextBox();
            this.ObjectValueTextBox = new Telerik.Reporting.TextBox();
            this.ConditionPanel = new Telerik.Reporting.Panel();
            this.ConditionTextBox = new Telerik.Reporting.TextBox();
            this.metersObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.conditionsTextBox = new Telerik.Reporting.TextBox();
            this.pageHeaderSection = new Telerik.Reporting.PageHeaderSection();
            this.logoPictureBox = new Telerik.Reporting.PictureBox();
            this.headerTextBox = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.DetaiPanelTop = new Telerik.Reporting.Panel();
            this.reportHeaderSection = new Telerik.Reporting.ReportHeaderSection();
            this.FirstPagePanel = new Telerik.Reporting.Panel();
            this.numberTextBox = new Telerik.Reporting.TextBox();
            this.kindTextBox = new Telerik.Reporting.HtmlTextBox();
            this.MeasTypesList = new Telerik.Reporting.List();
            this.typesTextBox = new Telerik.Reporting.TextBox();
            this.measTypesObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.dateTextBox = new Telerik.Reporting.TextBox();
            this.metersTextBox = new Telerik.Reporting.TextBox();
            this.reportFooterSection = new Telerik.Reporting.ReportFooterSection();
            this.DecisionPanel = new Telerik.Reporting.Panel();
            this.DecisionTitleTextBox = new Telerik.Reporting.TextBox();
            this.decisionTextBox = new Telerik.Reporting.TextBox();
            this.NextDatesPanel = new Telerik.Reporting.Panel();
            this.NextDateTitleTextBox = new Telerik.Reporting.TextBox();
            this.NextDatesList = new Telerik.Reporting.List();
            this.nextDateTextBox = new Telerik.Reporting.TextBox();
            this.nextDatesObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.UsersPanel = new Telerik.Reporting.Panel();
            this.UsersTitleTextBox = new Telerik.Reporting.TextBox();
            this.UsersList = new Telerik.Reporting.List();
            this.userPanel = new Telerik.Reporting.Panel();
            this.userHtmlTextBox = new Telerik.Reporting.HtmlTextBox();
            this.userPictureBox = new Telerik.Reporting.PictureBox();
            this.usersObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.NotesPanel = new Telerik.Reporting.Panel();
            this.NoteshtmlTextBox = new Telerik.Reporting.HtmlTextBox();
            this.NotesTitleTextBox = new Telerik.Reporting.TextBox();
            this.pageFooterSection = new Telerik.Reporting.PageFooterSection();
            this.licTextBox = new Telerik.Reporting.TextBox();
            this.footerTextBox = new Telerik.Reporting.TextBox();
            this.tocSection = new Telerik.Reporting.TocSection();
            this.protObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.onePositionDataSource = new Telerik.Reporting.ObjectDataSource();
            this.structObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.documentsObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.MeasDatePanel = new Telerik.Reporting.Panel();
            this.MeasDatetextBox = new Telerik.Reporting.TextBox();
            this.MetersPanel = new Telerik.Reporting.Panel();
            this.MetersTitleTextBox = new Telerik.Reporting.TextBox();
            this.metersList = new Telerik.Reporting.List();
            this.textBox1 = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // groupFooterSection
            // 
            this.groupFooterSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0.132D);
            this.groupFooterSection.KeepTogether = false;
            this.groupFooterSection.Name = "groupFooterSection";
            // 
            // groupHeaderSection
            // 
            this.groupHeaderSection.CanShrink = true;
            this.groupHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Cm(6.268D);
            this.groupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CustomerPanel,
            this.ObjectPanel,
            this.ConditionPanel,
            this.MeasDatePanel,
            this.MetersPanel});
            this.groupHeaderSection.KeepTogether = false;
            this.groupHeaderSection.Name = "groupHeaderSection";
            this.groupHeaderSection.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            // 
            // CustomerPanel
            // 
            this.CustomerPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CustomerTitleTextBox,
            this.CustomerValueTextBox});
            this.CustomerPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.CustomerPanel.Name = "CustomerPanel";
            this.CustomerPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            // 
            // CustomerTitleTextBox
            // 
            this.CustomerTitleTextBox.CanShrink = true;
            this.CustomerTitleTextBox.Docking = Telerik.Reporting.DockingStyle.Left;
            this.CustomerTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.CustomerTitleTextBox.Name = "CustomerTitleTextBox";
            this.CustomerTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.CustomerTitleTextBox.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.CustomerTitleTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.CustomerTitleTextBox.StyleName = "ProtPoint";
            this.CustomerTitleTextBox.TocText = "=Format(\"{0}\",Proton.GetTranslated(\"string_report_toc_header\"))\r\n";
            this.CustomerTitleTextBox.Value = "=Format(\"1. {0}\",Proton.GetTranslated(\"string_prots_customer\"))";
            // 
            // CustomerValueTextBox
            // 
            this.CustomerValueTextBox.CanShrink = true;
            this.CustomerValueTextBox.Docking = Telerik.Reporting.DockingStyle.Fill;
            this.CustomerValueTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.CustomerValueTextBox.Name = "CustomerValueTextBox";
            this.CustomerValueTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.CustomerValueTextBox.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.CustomerValueTextBox.StyleName = "ProtCustomer";
            this.CustomerValueTextBox.Value = "{Fields.customer_firm}\r\n{Fields.customer_address}";
            // 
            // ObjectPanel
            // 
            this.ObjectPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.ObjectTitleTextBox,
            this.ObjectValueTextBox});
            this.ObjectPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.ObjectPanel.Name = "ObjectPanel";
            this.ObjectPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(1.5D));
            // 
            // ObjectTitleTextBox
            // 
            this.ObjectTitleTextBox.CanShrink = true;
            this.ObjectTitleTextBox.Docking = Telerik.Reporting.DockingStyle.Left;
            this.ObjectTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.ObjectTitleTextBox.Name = "ObjectTitleTextBox";
            this.ObjectTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(1.5D));
            this.ObjectTitleTextBox.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.ObjectTitleTextBox.StyleName = "ProtPoint";
            this.ObjectTitleTextBox.Value = "=Format(\"2. {0}\", If(Fields._object.type=1, Proton.GetTranslated(\"string_prots_appliance\"), Proton.GetTranslated(\"string_prots_object\")))";
            // 
            // ObjectValueTextBox
            // 
            this.ObjectValueTextBox.CanGrow = true;
            this.ObjectValueTextBox.CanShrink = true;
            this.ObjectValueTextBox.Docking = Telerik.Reporting.DockingStyle.Fill;
            this.ObjectValueTextBox.KeepTogether = true;
            this.ObjectValueTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.ObjectValueTextBox.Name = "ObjectValueTextBox";
            this.ObjectValueTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12D), Telerik.Reporting.Drawing.Unit.Cm(1.5D));
            this.ObjectValueTextBox.StyleName = "ProtCustomer";
            this.ObjectValueTextBox.Value = "{Fields.object_description}\r\n{Fields.object_address}\r\n{If(Fields._object.type=1,Proton.GetTranslated(\"string_objects_applianceclass\") + \": \",'')}{Fields.object_voltage}";
            // 
            // ConditionPanel
            // 
            this.ConditionPanel.CanShrink = true;
            this.ConditionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.ConditionTextBox,
            this.conditionsTextBox});
            this.ConditionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.5D));
            this.ConditionPanel.Name = "ConditionPanel";
            this.ConditionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(1.3D));
            // 
            // ConditionTextBox
            // 
            this.ConditionTextBox.Bindings.Add(new Telerik.Reporting.Binding("Width", "= Parameters.PageSettingsMarginsLeft.Value + Parameters.PageSettingsMarginsRight.Value"));
            this.ConditionTextBox.CanShrink = true;
            this.ConditionTextBox.Docking = Telerik.Reporting.DockingStyle.Top;
            this.ConditionTextBox.DocumentMapText = "";
            this.ConditionTextBox.Format = "";
            this.ConditionTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.ConditionTextBox.Name = "ConditionTextBox";
            this.ConditionTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.ConditionTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ConditionTextBox.StyleName = "ProtPoint";
            this.ConditionTextBox.Value = "=Format(\"3. {0}\",Proton.GetTranslated(\"string_conditions_title\"))";
            // 
            // metersObjectDataSource
            // 
            this.metersObjectDataSource.DataMember = "GetMeters";
            this.metersObjectDataSource.DataSource = typeof(SollaVex.ReportsLibrary.DataSources.ProtDataSource);
            this.metersObjectDataSource.Name = "metersObjectDataSource";
            // 
            // conditionsTextBox
            // 
            this.conditionsTextBox.CanShrink = true;
            this.conditionsTextBox.Docking = Telerik.Reporting.DockingStyle.Top;
            this.conditionsTextBox.Format = "";
            this.conditionsTextBox.KeepTogether = false;
            this.conditionsTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.conditionsTextBox.Name = "conditionsTextBox";
            this.conditionsTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.conditionsTextBox.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.conditionsTextBox.StyleName = "ProtStandardText";
            this.conditionsTextBox.Value = "= Fields.add_conditions";
            // 
            // pageHeaderSection
            // 
            this.pageHeaderSection.Bindings.Add(new Telerik.Reporting.Binding("Visible", "= Parameters.ReportHeaderShow.Value"));
            this.pageHeaderSection.Bindings.Add(new Telerik.Reporting.Binding("PrintOnFirstPage", "= Parameters.HeaderPrintOnFirstPage.Value"));
            this.pageHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Cm(2D);
            this.pageHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.logoPictureBox,
            this.headerTextBox});
            this.pageHeaderSection.Name = "pageHeaderSection";
            this.pageHeaderSection.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.pageHeaderSection.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.1D);
            this.pageHeaderSection.Style.Visible = true;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Action = null;
            this.logoPictureBox.Docking = Telerik.Reporting.DockingStyle.Left;
            this.logoPictureBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.logoPictureBox.MimeType = "";
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.9D), Telerik.Reporting.Drawing.Unit.Cm(2D));
            this.logoPictureBox.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.logoPictureBox.Value = resources.GetObject("logoPictureBox.Value");
            // 
            // headerTextBox
            // 
            this.headerTextBox.Docking = Telerik.Reporting.DockingStyle.Right;
            this.headerTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(-11.1D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.headerTextBox.Name = "headerTextBox";
            this.headerTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(11.1D), Telerik.Reporting.Drawing.Unit.Cm(2D));
            this.headerTextBox.StyleName = "ProtHeaderText";
            this.headerTextBox.Value = "=Proton.GetHeaderText(Fields.customer_firm, Fields.object_description)";
            // 
            // detail
            // 
            this.detail.CanShrink = true;
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(0.367D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.DetaiPanelTop});
            this.detail.KeepTogether = false;
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.None;
            this.detail.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.detail.TocText = "";
            // 
            // DetaiPanelTop
            // 
            this.DetaiPanelTop.CanShrink = true;
            this.DetaiPanelTop.DocumentMapText = "";
            this.DetaiPanelTop.KeepTogether = false;
            this.DetaiPanelTop.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.DetaiPanelTop.Name = "DetaiPanelTop";
            this.DetaiPanelTop.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.DetaiPanelTop.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.DetaiPanelTop.Style.Visible = true;
            this.DetaiPanelTop.StyleName = "ProtStandardText";
            this.DetaiPanelTop.TocText = "";
            // 
            // reportHeaderSection
            // 
            this.reportHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Cm(2.7D);
            this.reportHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.FirstPagePanel,
            this.numberTextBox,
            this.kindTextBox,
            this.MeasTypesList,
            this.dateTextBox});
            this.reportHeaderSection.Name = "reportHeaderSection";
            this.reportHeaderSection.Style.BackgroundColor = System.Drawing.Color.Transparent;
            // 
            // FirstPagePanel
            // 
            this.FirstPagePanel.Docking = Telerik.Reporting.DockingStyle.Top;
            this.FirstPagePanel.DocumentMapText = "";
            this.FirstPagePanel.KeepTogether = true;
            this.FirstPagePanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.FirstPagePanel.Name = "FirstPagePanel";
            this.FirstPagePanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.FirstPagePanel.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.FirstPagePanel.Style.Visible = true;
            this.FirstPagePanel.TocText = "";
            // 
            // numberTextBox
            // 
            this.numberTextBox.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.numberTextBox.Angle = 0D;
            this.numberTextBox.CanShrink = true;
            this.numberTextBox.DocumentMapText = "=Proton.GetTranslated(\"string_prots_header\")";
            this.numberTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.numberTextBox.Name = "numberTextBox";
            this.numberTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.7D));
            this.numberTextBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.numberTextBox.Style.Visible = true;
            this.numberTextBox.StyleName = "ProtNumber";
            this.numberTextBox.Value = "=Format(\"{0} {1}\", Proton.GetTranslated(\"string_report_reportname\"), Fields.number_calc)";
            // 
            // kindTextBox
            // 
            this.kindTextBox.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.kindTextBox.CanShrink = true;
            this.kindTextBox.KeepTogether = false;
            this.kindTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.8D));
            this.kindTextBox.Name = "kindTextBox";
            this.kindTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.kindTextBox.Style.Color = System.Drawing.Color.Black;
            this.kindTextBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.kindTextBox.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.kindTextBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.kindTextBox.Style.Visible = true;
            this.kindTextBox.Value = "=Format(\"{0}{1}\",Fields.p_type.description,IIf(Fields.p_status.print=1,Format(\"<BR>{0}\",Fields.p_status.description),null))";
            // 
            // MeasTypesList
            // 
            this.MeasTypesList.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.MeasTypesList.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(16D)));
            this.MeasTypesList.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Pixel(11.34D)));
            this.MeasTypesList.Body.SetCellContent(0, 0, this.typesTextBox);
            tableGroup1.Name = "ColumnGroup";
            this.MeasTypesList.ColumnGroups.Add(tableGroup1);
            this.MeasTypesList.DataSource = this.measTypesObjectDataSource;
            this.MeasTypesList.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.typesTextBox});
            this.MeasTypesList.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.4D));
            this.MeasTypesList.Name = "MeasTypesList";
            tableGroup2.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup2.Name = "DetailGroup";
            this.MeasTypesList.RowGroups.Add(tableGroup2);
            this.MeasTypesList.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.MeasTypesList.Style.Visible = false;
            // 
            // typesTextBox
            // 
            this.typesTextBox.KeepTogether = false;
            this.typesTextBox.Name = "typesTextBox";
            this.typesTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Pixel(11.34D));
            this.typesTextBox.StyleName = "";
            this.typesTextBox.Value = "= Fields.Item";
            // 
            // measTypesObjectDataSource
            // 
            this.measTypesObjectDataSource.DataMember = "GetMeasTypes";
            this.measTypesObjectDataSource.DataSource = typeof(SollaVex.ReportsLibrary.DataSources.ProtDataSource);
            this.measTypesObjectDataSource.Name = "measTypesObjectDataSource";
            // 
            // dateTextBox
            // 
            this.dateTextBox.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.dateTextBox.Angle = 0D;
            this.dateTextBox.CanShrink = true;
            this.dateTextBox.DocumentMapText = "";
            this.dateTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.dateTextBox.Name = "dateTextBox";
            this.dateTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.2D));
            this.dateTextBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.dateTextBox.Style.Visible = true;
            this.dateTextBox.StyleName = "ProtStandardText";
            this.dateTextBox.Value = "=Format(\"{0}: {1:yyyy-MM-dd}\", Proton.GetTranslated(\"string_report_reportdate\"), Fields.print_date)";
            // 
            // metersTextBox
            // 
            this.metersTextBox.CanShrink = false;
            this.metersTextBox.Name = "metersTextBox";
            this.metersTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.metersTextBox.StyleName = "";
            this.metersTextBox.Value = "= Format(\"{0}. {1} {2}, {3}\", Fields.sort,Fields.p_type, Fields.p_description, Fields.p_serial)";
            // 
            // reportFooterSection
            // 
            this.reportFooterSection.CanShrink = true;
            this.reportFooterSection.Height = Telerik.Reporting.Drawing.Unit.Cm(5.4D);
            this.reportFooterSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.DecisionPanel});
            this.reportFooterSection.KeepTogether = false;
            this.reportFooterSection.Name = "reportFooterSection";
            this.reportFooterSection.TocText = "";
            // 
            // DecisionPanel
            // 
            this.DecisionPanel.CanShrink = true;
            this.DecisionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.DecisionTitleTextBox,
            this.decisionTextBox,
            this.NextDatesPanel,
            this.UsersPanel,
            this.NotesPanel});
            this.DecisionPanel.KeepTogether = false;
            this.DecisionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.DecisionPanel.Name = "DecisionPanel";
            this.DecisionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(5.3D));
            // 
            // DecisionTitleTextBox
            // 
            this.DecisionTitleTextBox.CanShrink = true;
            this.DecisionTitleTextBox.DocumentMapText = "";
            this.DecisionTitleTextBox.Format = "";
            this.DecisionTitleTextBox.KeepTogether = false;
            this.DecisionTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.3D));
            this.DecisionTitleTextBox.Name = "DecisionTitleTextBox";
            this.DecisionTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.DecisionTitleTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.DecisionTitleTextBox.StyleName = "ProtPoint";
            this.DecisionTitleTextBox.TocText = "";
            this.DecisionTitleTextBox.Value = "=Format(\"{0}\",Proton.GetPointNumber(\"POINT_NO_DECISION\", Fields.printformat))";
            // 
            // decisionTextBox
            // 
            this.decisionTextBox.CanShrink = true;
            this.decisionTextBox.Format = "";
            this.decisionTextBox.KeepTogether = false;
            this.decisionTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.1D));
            this.decisionTextBox.Name = "decisionTextBox";
            this.decisionTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.decisionTextBox.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.decisionTextBox.StyleName = "ProtStandardText";
            this.decisionTextBox.Value = "= Fields.decision";
            // 
            // NextDatesPanel
            // 
            this.NextDatesPanel.CanShrink = true;
            this.NextDatesPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.NextDateTitleTextBox,
            this.NextDatesList});
            this.NextDatesPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.6D));
            this.NextDatesPanel.Name = "NextDatesPanel";
            this.NextDatesPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(1.3D));
            // 
            // NextDateTitleTextBox
            // 
            this.NextDateTitleTextBox.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.NextDateTitleTextBox.CanShrink = true;
            this.NextDateTitleTextBox.DocumentMapText = "=Proton.GetTranslated(\"string_prots_nextdates\")";
            this.NextDateTitleTextBox.Format = "";
            this.NextDateTitleTextBox.KeepTogether = false;
            this.NextDateTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.NextDateTitleTextBox.Name = "NextDateTitleTextBox";
            this.NextDateTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.NextDateTitleTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.NextDateTitleTextBox.StyleName = "ProtPoint";
            this.NextDateTitleTextBox.TocText = "";
            this.NextDateTitleTextBox.Value = "=Format(\"{0}\",Proton.GetPointNumber(\"POINT_NO_NEXTDATES\", Fields.printformat))";
            // 
            // NextDatesList
            // 
            this.NextDatesList.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.NextDatesList.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(15.999D)));
            this.NextDatesList.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5D)));
            this.NextDatesList.Body.SetCellContent(0, 0, this.nextDateTextBox);
            tableGroup3.Name = "ColumnGroup";
            this.NextDatesList.ColumnGroups.Add(tableGroup3);
            this.NextDatesList.DataSource = this.nextDatesObjectDataSource;
            this.NextDatesList.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.nextDateTextBox});
            this.NextDatesList.KeepTogether = false;
            this.NextDatesList.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.NextDatesList.Name = "NextDatesList";
            tableGroup4.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup4.Name = "DetailGroup";
            this.NextDatesList.RowGroups.Add(tableGroup4);
            this.NextDatesList.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            // 
            // nextDateTextBox
            // 
            this.nextDateTextBox.CanShrink = true;
            this.nextDateTextBox.Format = "";
            this.nextDateTextBox.KeepTogether = false;
            this.nextDateTextBox.Name = "nextDateTextBox";
            this.nextDateTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.nextDateTextBox.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.nextDateTextBox.StyleName = "ProtStandardText";
            this.nextDateTextBox.Value = "=Fields.Item";
            // 
            // nextDatesObjectDataSource
            // 
            this.nextDatesObjectDataSource.DataMember = "GetNextDates";
            this.nextDatesObjectDataSource.DataSource = typeof(SollaVex.ReportsLibrary.DataSources.ProtDataSource);
            this.nextDatesObjectDataSource.Name = "nextDatesObjectDataSource";
            // 
            // UsersPanel
            // 
            this.UsersPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.UsersTitleTextBox,
            this.UsersList});
            this.UsersPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.9D));
            this.UsersPanel.Name = "UsersPanel";
            this.UsersPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            // 
            // UsersTitleTextBox
            // 
            this.UsersTitleTextBox.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.UsersTitleTextBox.CanShrink = true;
            this.UsersTitleTextBox.DocumentMapText = "";
            this.UsersTitleTextBox.Format = "";
            this.UsersTitleTextBox.KeepTogether = true;
            this.UsersTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.UsersTitleTextBox.Name = "UsersTitleTextBox";
            this.UsersTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.UsersTitleTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.UsersTitleTextBox.StyleName = "ProtPoint";
            this.UsersTitleTextBox.TocText = "";
            this.UsersTitleTextBox.Value = "=Format(\"{0}\",Proton.GetPointNumber(\"POINT_NO_USERS\", Fields.printformat))";
            // 
            // UsersList
            // 
            this.UsersList.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.UsersList.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(15.999D)));
            this.UsersList.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Pixel(22.68D)));
            this.UsersList.Body.SetCellContent(0, 0, this.userPanel);
            tableGroup5.Name = "ColumnGroup";
            this.UsersList.ColumnGroups.Add(tableGroup5);
            this.UsersList.DataSource = this.usersObjectDataSource;
            this.UsersList.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.userPanel});
            this.UsersList.KeepTogether = false;
            this.UsersList.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.UsersList.Name = "UsersList";
            tableGroup6.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup6.Name = "DetailGroup";
            this.UsersList.RowGroups.Add(tableGroup6);
            this.UsersList.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            // 
            // userPanel
            // 
            this.userPanel.CanShrink = true;
            this.userPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.userHtmlTextBox,
            this.userPictureBox});
            this.userPanel.Name = "userPanel";
            this.userPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Pixel(22.68D));
            this.userPanel.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.userPanel.StyleName = "ProtStandardText";
            // 
            // userHtmlTextBox
            // 
            this.userHtmlTextBox.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.userHtmlTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.userHtmlTextBox.Name = "userHtmlTextBox";
            this.userHtmlTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.499D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.userHtmlTextBox.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.userHtmlTextBox.StyleName = "ProtStandardText";
            this.userHtmlTextBox.Value = "= Fields.Description";
            // 
            // userPictureBox
            // 
            this.userPictureBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left;
            this.userPictureBox.Bindings.Add(new Telerik.Reporting.Binding("Value", "= Fields.StampPath"));
            this.userPictureBox.Bindings.Add(new Telerik.Reporting.Binding("Height", "= Fields.StampHeight"));
            this.userPictureBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.userPictureBox.Name = "userPictureBox";
            this.userPictureBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6D), Telerik.Reporting.Drawing.Unit.Cm(0.1D));
            this.userPictureBox.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            // 
            // usersObjectDataSource
            // 
            this.usersObjectDataSource.DataMember = "GetUsers";
            this.usersObjectDataSource.DataSource = typeof(SollaVex.ReportsLibrary.DataSources.ProtDataSource);
            this.usersObjectDataSource.Name = "usersObjectDataSource";
            // 
            // NotesPanel
            // 
            this.NotesPanel.CanShrink = true;
            this.NotesPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.NoteshtmlTextBox,
            this.NotesTitleTextBox});
            this.NotesPanel.KeepTogether = false;
            this.NotesPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.NotesPanel.Name = "NotesPanel";
            this.NotesPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(1.3D));
            // 
            // NoteshtmlTextBox
            // 
            this.NoteshtmlTextBox.CanShrink = true;
            this.NoteshtmlTextBox.KeepTogether = false;
            this.NoteshtmlTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.NoteshtmlTextBox.Name = "NoteshtmlTextBox";
            this.NoteshtmlTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.NoteshtmlTextBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.NoteshtmlTextBox.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.NoteshtmlTextBox.Value = "=Proton.RtfToHtmlConvert(Fields.notes)";
            // 
            // NotesTitleTextBox
            // 
            this.NotesTitleTextBox.CanShrink = true;
            this.NotesTitleTextBox.DocumentMapText = "=Proton.GetTranslated(\"string_prots_notes\")";
            this.NotesTitleTextBox.Format = "";
            this.NotesTitleTextBox.KeepTogether = false;
            this.NotesTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.NotesTitleTextBox.Name = "NotesTitleTextBox";
            this.NotesTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.NotesTitleTextBox.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.NotesTitleTextBox.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.2D);
            this.NotesTitleTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.NotesTitleTextBox.StyleName = "ProtPoint";
            this.NotesTitleTextBox.TocText = "=Proton.GetTranslated(\"string_prots_notes\")";
            this.NotesTitleTextBox.Value = "=Format(\"{0}\",Proton.GetPointNumber(\"POINT_NO_NOTES\", Fields.printformat))";
            // 
            // pageFooterSection
            // 
            this.pageFooterSection.Bindings.Add(new Telerik.Reporting.Binding("PrintOnFirstPage", "= Parameters.HeaderPrintOnFirstPage.Value"));
            this.pageFooterSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0.999D);
            this.pageFooterSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.licTextBox,
            this.footerTextBox});
            this.pageFooterSection.Name = "pageFooterSection";
            this.pageFooterSection.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.pageFooterSection.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.1D);
            // 
            // licTextBox
            // 
            this.licTextBox.Bindings.Add(new Telerik.Reporting.Binding("Value", "= Parameters.ReportLicenseText.Value"));
            this.licTextBox.Docking = Telerik.Reporting.DockingStyle.Left;
            this.licTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.licTextBox.Name = "licTextBox";
            this.licTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12D), Telerik.Reporting.Drawing.Unit.Cm(0.999D));
            this.licTextBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.licTextBox.Value = "Licencję posiada: PRIVIREX";
            // 
            // footerTextBox
            // 
            this.footerTextBox.Bindings.Add(new Telerik.Reporting.Binding("Value", "= Parameters.ReportFooterText.Value"));
            this.footerTextBox.Docking = Telerik.Reporting.DockingStyle.Right;
            this.footerTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(-4D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.footerTextBox.Name = "footerTextBox";
            this.footerTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0.999D));
            this.footerTextBox.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.footerTextBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.footerTextBox.StyleName = "ProtFooterText";
            this.footerTextBox.Value = "Strona {PageNumber}/{PageCount}";
            // 
            // tocSection
            // 
            this.tocSection.CanShrink = true;
            this.tocSection.DocumentMapText = "";
            this.tocSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0.632D);
            this.tocSection.KeepTogether = false;
            this.tocSection.Name = "tocSection";
            this.tocSection.Position = Telerik.Reporting.TocPosition.AfterReportHeader;
            this.tocSection.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.tocSection.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.tocSection.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.tocSection.StyleName = "ProtStandardText";
            this.tocSection.Title = "=Format(\"{0}\",Proton.GetPointNumber(\"POINT_NO_TOC\", Fields.printformat))";
            this.tocSection.TitleStyle.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.tocSection.TitleStyleName = "ProtPoint";
            // 
            // protObjectDataSource
            // 
            this.protObjectDataSource.DataMember = "GetProt";
            this.protObjectDataSource.DataSource = typeof(SollaVex.ReportsLibrary.DataSources.ProtDataSource);
            this.protObjectDataSource.Name = "protObjectDataSource";
            // 
            // onePositionDataSource
            // 
            this.onePositionDataSource.DataMember = "GetOnePositionList";
            this.onePositionDataSource.DataSource = typeof(SollaVex.ReportsLibrary.DataSources.ProtDataSource);
            this.onePositionDataSource.Name = "onePositionDataSource";
            // 
            // structObjectDataSource
            // 
            this.structObjectDataSource.DataMember = "GetStruct";
            this.structObjectDataSource.DataSource = typeof(SollaVex.ReportsLibrary.DataSources.ProtDataSource);
            this.structObjectDataSource.Name = "structObjectDataSource";
            // 
            // documentsObjectDataSource
            // 
            this.documentsObjectDataSource.DataMember = "GetDocs";
            this.documentsObjectDataSource.DataSource = typeof(SollaVex.ReportsLibrary.DataSources.ProtDataSource);
            this.documentsObjectDataSource.Name = "documentsObjectDataSource";
            // 
            // MeasDatePanel
            // 
            this.MeasDatePanel.Docking = Telerik.Reporting.DockingStyle.None;
            this.MeasDatePanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.MeasDatetextBox});
            this.MeasDatePanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.8D));
            this.MeasDatePanel.Name = "MeasDatePanel";
            this.MeasDatePanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            // 
            // MeasDatetextBox
            // 
            this.MeasDatetextBox.CanShrink = true;
            this.MeasDatetextBox.Docking = Telerik.Reporting.DockingStyle.Top;
            this.MeasDatetextBox.DocumentMapText = "";
            this.MeasDatetextBox.Format = "";
            this.MeasDatetextBox.KeepTogether = false;
            this.MeasDatetextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.MeasDatetextBox.Name = "MeasDatetextBox";
            this.MeasDatetextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.MeasDatetextBox.StyleName = "ProtPoint";
            this.MeasDatetextBox.Value = "=Format(\"4. {0} {1}\",Proton.GetTranslated(\"string_prots_measdate\"),Proton.FormatMeasDate(Fields.meas_date))";
            // 
            // MetersPanel
            // 
            this.MetersPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.MetersTitleTextBox,
            this.metersList});
            this.MetersPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(4.4D));
            this.MetersPanel.Name = "MetersPanel";
            this.MetersPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(1.3D));
            // 
            // MetersTitleTextBox
            // 
            this.MetersTitleTextBox.CanShrink = true;
            this.MetersTitleTextBox.Docking = Telerik.Reporting.DockingStyle.Top;
            this.MetersTitleTextBox.DocumentMapText = "";
            this.MetersTitleTextBox.Format = "";
            this.MetersTitleTextBox.KeepTogether = false;
            this.MetersTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.MetersTitleTextBox.Name = "MetersTitleTextBox";
            this.MetersTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.MetersTitleTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.MetersTitleTextBox.StyleName = "ProtPoint";
            this.MetersTitleTextBox.TocText = "";
            this.MetersTitleTextBox.Value = "=Format(\"5. {0}\",Proton.GetTranslated(\"string_prots_meters\"))";
            // 
            // metersList
            // 
            this.metersList.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(16D)));
            this.metersList.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5D)));
            this.metersList.Body.SetCellContent(0, 0, this.textBox1);
            tableGroup7.Name = "group";
            this.metersList.ColumnGroups.Add(tableGroup7);
            this.metersList.DataSource = this.metersObjectDataSource;
            this.metersList.Docking = Telerik.Reporting.DockingStyle.Top;
            this.metersList.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox1});
            this.metersList.KeepTogether = false;
            this.metersList.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.metersList.Name = "metersList";
            tableGroup8.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup8.Name = "DetailGroup";
            this.metersList.RowGroups.Add(tableGroup8);
            this.metersList.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.metersList.Style.Visible = true;
            // 
            // textBox1
            // 
            this.textBox1.KeepTogether = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBox1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.textBox1.StyleName = "ProtStandardText";
            this.textBox1.Value = "= Format(\"{0}. {1} {2}, {3}\", Fields.sort, Fields.p_type, Fields.p_description, Fields.p_serial)";
            // 
            // MainReport
            // 
            this.DataSource = this.protObjectDataSource;
            this.DocumentName = "";
            group1.GroupFooter = this.groupFooterSection;
            group1.GroupHeader = this.groupHeaderSection;
            group1.Name = "group1";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group1});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.groupHeaderSection,
            this.groupFooterSection,
            this.pageHeaderSection,
            this.detail,
            this.reportHeaderSection,
            this.reportFooterSection,
            this.pageFooterSection,
            this.tocSection});
            this.Name = "MainReport";
            this.PageSettings.BackgroundImage.ImageData = SollaVex.ReportsLibrary.Properties.Resources.wersjademo;
            this.PageSettings.BackgroundImage.MimeType = "image/bmp";
            this.PageSettings.BackgroundImage.Repeat = Telerik.Reporting.Drawing.BackgroundRepeat.Repeat;
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(30D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(10D), Telerik.Reporting.Drawing.Unit.Mm(10D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            reportParameter1.Name = "licenseType";
            reportParameter1.Text = "licenseType";
            reportParameter1.Type = Telerik.Reporting.ReportParameterType.Integer;
            reportParameter2.Name = "PageSettingsMarginsLeft";
            reportParameter2.Type = Telerik.Reporting.ReportParameterType.Float;
            reportParameter3.Name = "PageSettingsMarginsTop";
            reportParameter3.Type = Telerik.Reporting.ReportParameterType.Float;
            reportParameter4.Name = "PageSettingsMarginsRight";
            reportParameter4.Type = Telerik.Reporting.ReportParameterType.Float;
            reportParameter5.Name = "PageSettingsMarginsBottom";
            reportParameter5.Type = Telerik.Reporting.ReportParameterType.Float;
            reportParameter5.Value = "";
            reportParameter6.Name = "ReportHeaderText";
            reportParameter7.Name = "ReportLicenseText";
            reportParameter8.Name = "ReportFooterText";
            reportParameter9.Name = "ReportHeaderShow";
            reportParameter9.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter9.Value = "";
            reportParameter10.Name = "HeaderPrintOnFirstPage";
            reportParameter10.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter10.Value = "False";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            this.ReportParameters.Add(reportParameter8);
            this.ReportParameters.Add(reportParameter9);
            this.ReportParameters.Add(reportParameter10);
            this.Style.BackgroundColor = System.Drawing.Color.Transparent;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtNumber")});
            styleRule2.Style.Font.Bold = true;
            styleRule2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            styleRule2.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.3D);
            styleRule2.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.3D);
            styleRule3.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtHeaderText")});
            styleRule3.Style.Font.Bold = true;
            styleRule3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            styleRule3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            styleRule3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule4.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtFooterText")});
            styleRule4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            styleRule5.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtPoint")});
            styleRule5.Style.Font.Bold = true;
            styleRule5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            styleRule5.Style.Font.Strikeout = false;
            styleRule5.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.1D);
            styleRule5.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.2D);
            styleRule6.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtCustomer")});
            styleRule6.Style.Font.Bold = true;
            styleRule6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            styleRule7.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtStandardText")});
            styleRule7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            styleRule8.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtTableTitleText")});
            styleRule8.Style.Font.Bold = true;
            styleRule8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            styleRule9.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtTableValueLeft")});
            styleRule9.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            styleRule9.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.2D);
            styleRule9.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.1D);
            styleRule9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            styleRule10.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtTableValueCenter")});
            styleRule10.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            styleRule10.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.1D);
            styleRule10.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            styleRule10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            styleRule11.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtTableHeaderCenter")});
            styleRule11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            styleRule11.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.1D);
            styleRule11.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.1D);
            styleRule11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            styleRule11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule12.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtTableHeaderLeft")});
            styleRule12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            styleRule12.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.1D);
            styleRule12.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.1D);
            styleRule12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule13.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtTableLegend")});
            styleRule13.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0D);
            styleRule13.Style.Font.Name = "Arial Narrow";
            styleRule13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            styleRule13.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Justify;
            styleRule14.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtTableValueRight")});
            styleRule14.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            styleRule14.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            styleRule15.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("ProtTableHeaderRight")});
            styleRule15.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            styleRule15.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0.1D);
            styleRule15.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0D);
            styleRule15.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.1D);
            styleRule15.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            styleRule15.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1,
            styleRule2,
            styleRule3,
            styleRule4,
            styleRule5,
            styleRule6,
            styleRule7,
            styleRule8,
            styleRule9,
            styleRule10,
            styleRule11,
            styleRule12,
            styleRule13,
            styleRule14,
            styleRule15});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(16D);
            this.ItemDataBound += new System.EventHandler(this.MainReport_ItemDataBound);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
