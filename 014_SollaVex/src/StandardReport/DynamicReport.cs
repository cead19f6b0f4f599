/*
 * Builds a Telerik report for one protocol (prot) whose body is assembled at run time from the
 * protocol's structure tree. The constructor copies settings into static ProtReportFunctions
 * members, applies margins and widens the panels. It then adds subreports in a fixed order: first
 * pages, root heading, child nodes (recursively), last pages. It points the designer's lists at
 * one shared ProtDataSource and overrides style-rule fonts and colours from settings. At bind time
 * ItemDataBound reads the licenseType parameter and re-applies widths. Dispose releases the
 * TempFiles object shared with the data sources.
 */
using SollaVex.Language;
using SollaVex.ReportsLibrary.DataSources;
using SollaVex.ReportsLibrary.ExternalTools;
using SollaVex.ReportsLibrary.Helpers;
using SollaVex.ReportsLibrary.ReportFunctions;
using SollaVex.ReportsLibrary.SubReports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using Telerik.Reporting;
using SollaVex.Business.Helpers;
using Image = System.Drawing.Image;
using Unit = Telerik.Reporting.Drawing.Unit;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;

namespace StandardReport
{
    /// <summary>
    /// Raport dynamiczny wskazujący na dynamiczne zmienne i wygenerowane z nich subraporty
    /// </summary>
    public class DynamicReport : Telerik.Reporting.Report, IDisposable
    {
        /// <summary>
        /// Protocol the whole report is built from; every Build method and CreateDocumentName read
        /// it.
        /// </summary>
        private prot _selectedProt = null;
        /// <summary>
        /// Single data source instance behind every ObjectDataSource the constructor creates;
        /// ItemDataBound also writes its LicenseType.
        /// </summary>
        private ProtDataSource _protDataSource = null;
        private readonly AppSettings _appSettings;

        /// <summary>
        /// Every subreport created by the Build methods, in creation order.
        /// </summary>
        private List<SubReport> _subReports = null;
        /// <summary>
        /// Running vertical offset inside the detail panels; each root or child subreport is placed
        /// here and then the offset grows by that subreport's height.
        /// </summary>
        private Unit _locationTop;
        /// <summary>
        /// Temporary files shared with ProtReportFunctions and every DocDataSource; released in
        /// Dispose.
        /// </summary>
        private TempFiles _tempFiles;
       
        /// <summary>
        /// GetMValues source whose structId argument is bound to the StructId report parameter.
        /// </summary>
        private ObjectDataSource _mvaluesDatesDataSource = null;
        /// <summary>
        /// Shows the configured logo, or is hidden by BuildHeaderProfile.
        /// </summary>
        private PictureBox logoPictureBox;
        private TextBox headerTextBox;

      
        /// <summary>
        /// lang1 and lang2 are optional and are stored on ProtReportFunctions without checks.
        /// </summary>
        public DynamicReport(prot selectedProt, AppSettings appSettings, string lang1 = null, string lang2 = null)
        {
            _selectedProt = selectedProt;
            _appSettings = appSettings;
            _tempFiles = new TempFiles();
            _protDataSource = new ProtDataSource(_selectedProt, _appSettings);
            // ProtReportFunctions is used through its type name, so these are static values: a
            // second DynamicReport built later overwrites them for every report.
            ProtReportFunctions.Lang1 = lang1;
            ProtReportFunctions.Lang2 = lang2;
            // Each null link in the settings chain makes PrintToc fall back to false.
            ProtReportFunctions.PrintToc = appSettings?.Settings?.ProgramSettings?.PrintSettings?.DocumentSettings?.PrintToc ?? false;
            ProtReportFunctions.MeasDateFormat = appSettings?.Settings?.ProgramSettings?.PrintSettings?.NumberingSettings?.MeasDateFormat;
            ProtReportFunctions.AttachmentsFolder = appSettings?.Settings?.ProgramSettings?.FoldersSettings?.AttachmentsFolder;
            ProtReportFunctions.TempFiles = _tempFiles;
            ProtReportFunctions.SelectedProt = selectedProt;
            ProtReportFunctions.AppSettings = appSettings;
            // Attachments are checked against the configured folder before any layout is built.
            AttachmentsHelper.ValidateProtAttachments(selectedProt, appSettings?.Settings?.ProgramSettings?.FoldersSettings?.AttachmentsFolder);
            // InitializeComponent creates the panels and page settings that the following lines
            // resize, so it must run before them.
            InitializeComponent();

            // Margins in centimetres replace the designer's millimetre margins; a missing setting
            // falls back to 1.5 cm on the left and 1 cm elsewhere.
            this.PageSettings.Margins.Left = Telerik.Reporting.Drawing.Unit.Cm(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.LeftMargin ?? 1.5); //od 1.cm do 2.5
            this.PageSettings.Margins.Right = Telerik.Reporting.Drawing.Unit.Cm(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.RightMargin ?? 1);
            this.PageSettings.Margins.Top = Telerik.Reporting.Drawing.Unit.Cm(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.TopMargin ?? 1);
            this.PageSettings.Margins.Bottom = Telerik.Reporting.Drawing.Unit.Cm(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.MarginSettings?.BottomMargin ?? 1);

            // Printable width is paper width minus side margins; for example A4 at 21 cm with the
            // 1.5 and 1 cm defaults gives 18.5 cm.
            this.Width = this.PageSettings.PaperSize.Width.Subtract(this.PageSettings.Margins.Left + this.PageSettings.Margins.Right);

            // Panels are widened to Width so that subreports, which are also sized to Width, fill
            // them.
            FirstPagePanel.Width = this.Width;
            DetaiPanelTop.Width = this.Width;
            DetailPanelBottom.Width = this.Width;
            DecisionPanel.Width = this.Width;
            NotesPanel.Width = this.Width;

            // The root subreport starts at 0 cm and each later child stacks below it.
            _locationTop = Telerik.Reporting.Drawing.Unit.Cm(0);
            _subReports = new List<SubReport>();
            // Empty prefix passed to BuildSubreports; container nodes extend it with their
            // descriptions.
            string location = string.Empty;
            BuildHeaderProfile(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.ActiveProfile?.LogoFileName);
            // znajdź główną strukturę pomiarów protokołu
            var protStruct = selectedProt?.prot_struct.Where(e => e.type == 1000)?.FirstOrDefault();

            // Order matters: the root must be built before the children so it takes offset 0 and
            // the children stack beneath it. The first-page and last-page subreports go into their
            // own sections and do not move the offset.
            BuildFirstSubreport();
            BuildRootSubreport(protStruct);
            BuildSubreports(protStruct, location);
            BuildLastSubreport();

            // The designer binds these lists to the ProtDataSource type; here each is rebound to
            // this report's instance, and DataMember names the method that supplies the rows.
            ObjectDataSource metersDataSource = new ObjectDataSource();
            metersDataSource.DataSource = _protDataSource;
            metersDataSource.DataMember = "GetMeters";
            metersList.DataSource = metersDataSource;

            ObjectDataSource measTypesDataSource = new ObjectDataSource();
            measTypesDataSource.DataSource = _protDataSource;
            measTypesDataSource.DataMember = "GetMeasTypes";
            MeasTypesList.DataSource = measTypesDataSource;

            ObjectDataSource nextDatesDataSource = new ObjectDataSource();
            nextDatesDataSource.DataSource = _protDataSource;
            nextDatesDataSource.DataMember = "GetNextDates";
            NextDatesList.DataSource = nextDatesDataSource;

            ObjectDataSource usersDataSource = new ObjectDataSource();
            usersDataSource.DataSource = _protDataSource;
            usersDataSource.DataMember = "GetUsers";
            UsersList.DataSource = usersDataSource;

            ObjectDataSource structDataSource = new ObjectDataSource();
            structDataSource.DataSource = _protDataSource;
            structDataSource.DataMember = "GetStruct";

            // protObjectDataSource is the report's own DataSource, so every Fields.* expression in
            // the header, decision and notes resolves against what GetProt returns.
            protObjectDataSource.DataSource = _protDataSource;
            protObjectDataSource.DataMember = "GetProt";

            // The StructId parameter expression is evaluated at processing time, so the structure
            // id comes from the report parameters rather than being fixed here.
            _mvaluesDatesDataSource = new ObjectDataSource();
            _mvaluesDatesDataSource.DataSource = _protDataSource;
            _mvaluesDatesDataSource.DataMember = "GetMValues";
            _mvaluesDatesDataSource.Parameters.Add(new ObjectDataSourceParameter("structId", typeof(int), "= Parameters.StructId.Value"));

            ObjectDataSource documentsDataSource = new ObjectDataSource();
            documentsDataSource.DataSource = _protDataSource;
            documentsDataSource.DataMember = "GetDocs";

            // printformat 0 shows the measurement-type list and hides the TOC. 1 does the
            // opposite. 2 hides the report header, TOC, decision and notes. Any other value keeps
            // the designer's visibility.
            if (_selectedProt?.printformat == 0)
            {
                MeasTypesList.Visible = true;
                tocSection.Visible = false;
            }
            else if (_selectedProt?.printformat == 1)
            {
                MeasTypesList.Visible = false;
                tocSection.Visible = true;
            }
            else if (_selectedProt?.printformat == 2)
            {
                reportHeaderSection.Visible = false;
                tocSection.Visible = false;
                DecisionPanel.Visible = false;
                NotesPanel.Visible = false;
            }

            // Runs after the printformat block, so when settings are null or PrintToc is off, the
            // TOC and measurement-type list are hidden whatever printformat chose.
            if (appSettings == null || !(appSettings.Settings?.ProgramSettings?.PrintSettings?.DocumentSettings?.PrintToc ?? false))
            {
                tocSection.Visible = false;
                MeasTypesList.Visible = false;
            }

            // Sets DocumentName.
            InitReport();
            // Replaces the designer's "= Fields.add_conditions" expression with a fixed string
            // built from the standard and additional conditions.
            conditionsTextBox.Value = GetConditions(selectedProt);
            var reportStyles = _appSettings?.Settings?.ProgramSettings?.PrintSettings?.ReportStyles;
            // The unbraced if governs the whole foreach, so no rule is touched when ReportStyles
            // is null. Rules are matched by the suffix of their ToString text, and each matched
            // rule receives one configured style.
            if (reportStyles != null)
            foreach (var s in StyleSheet)
            {
                if(s.ToString().EndsWith(".ProtNumber"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtNumber);
                }
                else if(s.ToString().EndsWith(".ProtPoint"))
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
                else if (s.ToString().EndsWith(".ProtTableValue") || s.ToString().EndsWith(".ProtTableValueLeft") || s.ToString().EndsWith(".ProtTableValueCenter") || s.ToString().EndsWith(".ProtTableValueRight"))
                {
                    // All four value variants share one configured style; only size and colour
                    // change, so each variant keeps its own alignment and padding.
                    AssignStyle(s, reportStyles.ReportStyleProtTableValue);
                }
                else if (s.ToString().EndsWith(".ProtTableHeader") || s.ToString().EndsWith(".ProtTableHeaderLeft") || s.ToString().EndsWith(".ProtTableHeaderCenter") || s.ToString().EndsWith(".ProtTableHeaderRight"))
                {
                    // The four header variants likewise share one style and keep their own
                    // alignment and padding.
                    AssignStyle(s, reportStyles.ReportStyleProtTableHeader);
                }
                else if (s.ToString().EndsWith(".ProtTableLegend"))
                {
                    AssignStyle(s, reportStyles.ReportStyleProtTableLegend);
                }
            }
        }



        /// <summary>
        /// Przypisanie regule stylu rozmiaru czcionki i koloru ze zdefiniowanego stylu
        /// </summary>
        /// <param name="s"></param>
        /// <param name="reportStyle"></param>
        private void AssignStyle(Telerik.Reporting.Drawing.StyleRule s, ReportStyle reportStyle)
        {
            // Only font size (points) and colour are overwritten; bold, padding and alignment from
            // the designer rule stay. The colour is a packed ARGB int, for example -16777216 gives
            // opaque black.
            s.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(reportStyle.FontSize);
            s.Style.Color = Color.FromArgb(reportStyle.Color);
        }

        private void InitReport()
        {
            // DocumentName becomes a file-name-safe text; see CreateDocumentName.
            DocumentName = CreateDocumentName();
        }

        /// <summary>
        /// Handles ItemDataBound on the report; sender is the processing-time report, not this
        /// definition object.
        /// </summary>
        private void DynamicReport_ItemDataBound(object sender, EventArgs e)
        {
            Telerik.Reporting.Processing.Report t = (Telerik.Reporting.Processing.Report)sender;
            if (t == null) return;

            // Reads the licenseType report parameter, defaulting to 0 when it is absent.
            var licenseType = ParametersHelper.GetInt(t, "licenseType", 0);

            // A positive license type removes the page background image from the processed report
            // and hands the value to the data source. Zero or a negative value keeps the designer
            // background.
            if (licenseType > 0)
            {
                t.PageSettings.BackgroundImage.ImageData = null;
                _protDataSource.LicenseType = licenseType;
            }

            // Uses the same width formula as the constructor on the current margins and re-widens
            // the two panels that receive subreports.
            this.Width = this.PageSettings.PaperSize.Width.Subtract(this.PageSettings.Margins.Left + this.PageSettings.Margins.Right);
            DetaiPanelTop.Width = this.Width;
            DetailPanelBottom.Width = this.Width;
        }

        /// <summary>
        /// Joins the report-name resource and number_calc with a space, then replaces each
        /// character invalid in file names with '_'. For example, a resource "Protocol" and number
        /// "7/A" give "Protocol 7_A". A null number leaves only a trailing space.
        /// </summary>
        private string CreateDocumentName()
        {
            string result = SollaVex.Language.Resources.string_report_reportname;

            result = $"{SollaVex.Language.Resources.string_report_reportname} {_selectedProt?.number_calc}";

            foreach (var c in System.IO.Path.GetInvalidFileNameChars())
            {
                result = result.Replace(c, '_');
            }

            return result;
        }

        /// <summary>
        /// Starts from the helper's standard condition text and appends add_conditions on a new
        /// line only when that field is non-empty.
        /// </summary>
        private string GetConditions(prot selectedProt)
        {
            string result = string.Empty;

            result = ConditonsHelper.GetStandardCondition(selectedProt);
            if (!string.IsNullOrEmpty(selectedProt.add_conditions))
            {
                result = $"{result}\n{selectedProt.add_conditions}";
            }

            return result;
        }

        /// <summary>
        /// Loads the logo only when a path is given and the file exists. A missing path, a missing
        /// file or any load failure, such as an unreadable image, hides the picture box instead.
        /// </summary>
        private void BuildHeaderProfile(string logoFileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(logoFileName) && File.Exists(logoFileName))
                {
                    Image fileImage = Image.FromFile(logoFileName);
                    logoPictureBox.Value = fileImage;
                }
                else
                {
                    logoPictureBox.Visible = false;
                }
            }
            catch (Exception)
            {
                logoPictureBox.Visible = false;
            }
        }

        /// <summary>
        /// Pierwszy subreport w tabeli raportu, zawiera nagłówki protokołu
        /// </summary>
        private void BuildFirstSubreport()
        {
            // The null structure argument marks this DocDataSource as protocol-wide rather than
            // tied to one structure node.
            DocDataSource docDataSource = new DocDataSource(_selectedProt, null, _tempFiles, _appSettings);
            ObjectDataSource odsData = new ObjectDataSource();
            odsData.DataSource = docDataSource;
            odsData.DataMember = "GetFirstData";

            SubReport subReport = new SubReport() { Name = $"SubReport_FirstPages" };

            InstanceReportSource subReportSource = new InstanceReportSource();
            // Sized to the report width at build time; the subreport starts 0.5 cm tall at the top
            // of FirstPagePanel.
            FirstDocReport f = new FirstDocReport(PrintPlaceType.FirstPage, Width.Value);
            subReportSource.ReportDocument = f;
            subReport.ReportSource = subReportSource;
            subReport.Size = new Telerik.Reporting.Drawing.SizeU(Width, Unit.Cm(0.5));
            subReport.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0), Unit.Cm(0));
            // GetFirstData is called once here only to count rows; Init receives true when there
            // are none.
            var count = docDataSource.GetFirstData().Count;
            f.Init(odsData, count == 0);

            FirstPagePanel.Items.Add(subReport);
            _subReports.Add(subReport);
        }

        private void BuildLastSubreport()
        {
            // Same pattern as BuildFirstSubreport, using GetLastData and a DocReport for the last
            // pages.
            DocDataSource docDataSource = new DocDataSource(_selectedProt, null, _tempFiles, _appSettings);
            ObjectDataSource odsData = new ObjectDataSource();
            odsData.DataSource = docDataSource;
            odsData.DataMember = "GetLastData";

            SubReport subReport = new SubReport() { Name = $"SubReport_LastPages" };

            InstanceReportSource subReportSource = new InstanceReportSource();
            DocReport doc = new DocReport(PrintPlaceType.LastPage, Width.Value);
            subReportSource.ReportDocument = doc;
            subReport.ReportSource = subReportSource;
            subReport.Size = new Telerik.Reporting.Drawing.SizeU(Width, Unit.Cm(0.5));
            subReport.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0), Unit.Cm(0));

            // Init gets no structure node and false as its last flag.
            doc.Init(odsData, _selectedProt, _appSettings, null, false);

            // Placed in the report footer section, so it follows all detail content.
            reportFooterSection.Items.Add(subReport);
            _subReports.Add(subReport);
        }

        /// <summary>
        /// Korzeń (nagłówek główny). Pierwszy subreport w tabeli raportu
        /// </summary>
        /// <param name="s">Struktura protokołu</param>
        private void BuildRootSubreport(prot_struct s)
        {
            // Created before the try block, so the object is added to _subReports even when a
            // later step throws.
            SubReport subReport = new SubReport();
            try
            {
                // The root node's rows come from GetRootData of a StructDataSource over that node.
                StructDataSource ds = new StructDataSource(s);
                ObjectDataSource odsData = new ObjectDataSource();
                odsData.DataSource = ds;
                odsData.DataMember = "GetRootData";

                subReport.Name = $"SubReport_{s.id}";

                // A printintoc value other than 1 clears TocText, so the subreport gets no TOC
                // text of its own.
                if (s.printintoc != 1)
                {
                    subReport.TocText = string.Empty;
                }

                InstanceReportSource subReportSource = new InstanceReportSource();
                RootReport r = new RootReport();
                subReportSource.ReportDocument = r;
                subReport.ReportSource = subReportSource;

                subReport.Size = new Telerik.Reporting.Drawing.SizeU(Width, Unit.Cm(0.5));
                subReport.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0), _locationTop);
                // Root takes 0 cm; with the 0.5 cm height, the first child is placed at 0.5 cm,
                // the next at 1.0 cm, and so on.
                _locationTop += subReport.Size.Height;
                r.Init(odsData, _selectedProt, s);

                // printformat 1 sends the subreport to the bottom detail panel; 0 and every other
                // value send it to the top one.
                if (_selectedProt.printformat == 0)
                {
                    DetaiPanelTop.Items.Add(subReport);
                }
                else if (_selectedProt.printformat == 1)
                {
                    DetailPanelBottom.Items.Add(subReport);
                }
                else
                {
                    DetaiPanelTop.Items.Add(subReport);
                }
            }
            catch (Exception)
            {
            }

            _subReports.Add(subReport);
        }

        /// <summary>
        /// Tworzy subreporty z podmenu struktury protokołu
        /// </summary>
        /// <param name="protStruct">Struktura protokołu</param>
        /// <param name="location">Opis lokalizacji</param>
        private void BuildSubreports(prot_struct protStruct, string location)
        {
            // Local to each call, so in every nested call the first measurement subreport created
            // gets true. Only the measurement branch clears it.
            bool firstSubreportCreated = true;
            // Children with printtitle equal to 1 are skipped; the rest are processed in ascending
            // sort order.
            foreach (var s in protStruct.prot_struct_childs.Where(e => e.printtitle != 1).OrderBy(e => e.sort))
            {
                SubReport subReport = null;
                bool error = false;
                // Types below 1000, except 38, become BaseReport subreports fed by the node's
                // GetData.
                if (s.type < 1000 && s.type != 38)
                {
                    try
                    {
                        // Nodes without measured values are skipped before the location is
                        // consumed, so a pending prefix passes on to the next printed sibling.
                        if (s.m_values.Count == 0)
                            continue;
                        // The accumulated prefix goes only to the first printed child after it;
                        // later siblings in this call get an empty location.
                        s.location = location;
                        location = string.Empty;
                        subReport = new SubReport();
                        StructDataSource ds = new StructDataSource(s);
                        ObjectDataSource odsData = new ObjectDataSource();
                        odsData.DataSource = ds;
                        odsData.DataMember = "GetData";

                        subReport.Name = $"SubReport_{s.id}";
                        subReport.KeepTogether = false;

                        if (s.printintoc != 1)
                        {
                            subReport.TocText = string.Empty;
                        }

                        InstanceReportSource subReportSource = new InstanceReportSource();
                        BaseReport r = new BaseReport(Width.Value);
                        subReportSource.ReportDocument = r;
                        subReport.ReportSource = subReportSource;
                        subReport.Size = new Telerik.Reporting.Drawing.SizeU(Width, Unit.Cm(0.5));
                        subReport.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0), _locationTop);
                        // Advances the shared offset so the next subreport, at any depth, sits 0.5
                        // cm lower.
                        _locationTop += subReport.Size.Height;
                        r.Init(odsData, _selectedProt, s, _appSettings, firstSubreportCreated);
                        firstSubreportCreated = false;
                    }
                    catch (Exception)
                    {
                        // The error flag keeps a failed node out of both panels and _subReports;
                        // the loop continues with the next child.
                        error = true;
                    }
                }
                else if (s.type == 38)
                {
                    // Type 38 becomes a middle-page DocReport fed by a DocDataSource bound to this
                    // node.
                    try
                    {
                        s.location = location;
                        location = string.Empty;
                        subReport = new SubReport();
                        DocDataSource docDataSource = new DocDataSource(_selectedProt, s, _tempFiles, _appSettings);
                        ObjectDataSource odsData = new ObjectDataSource();
                        odsData.DataSource = docDataSource;
                        odsData.DataMember = "GetData";

                        subReport.Name = $"SubReport_{s.id}";
                        subReport.KeepTogether = false;

                        if (s.printintoc != 1)
                        {
                            subReport.TocText = string.Empty;
                        }

                        InstanceReportSource subReportSource = new InstanceReportSource();
                        DocReport r = new DocReport(PrintPlaceType.MiddlePage, Width.Value);

                        // The location, type and pageBreak parameters are set only if the
                        // DocReport defines them; missing ones are skipped silently.
                        var parm = r.ReportParameters.Where(e => e.Name == "location").FirstOrDefault();
                        if (parm != null)
                        {
                            parm.Value = s.location;
                        }

                        parm = r.ReportParameters.Where(e => e.Name == "type").FirstOrDefault();
                        if (parm != null)
                        {
                            parm.Value = s.type;
                        }

                        parm = r.ReportParameters.Where(e => e.Name == "pageBreak").FirstOrDefault();
                        if (parm != null)
                        {
                            parm.Value = s.pagebreaks;
                        }

                        subReportSource.ReportDocument = r;
                        subReport.ReportSource = subReportSource;
                        subReport.Size = new Telerik.Reporting.Drawing.SizeU(Width, Unit.Cm(0.5));
                        subReport.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0), _locationTop);
                        _locationTop += subReport.Size.Height;
                        // The DocReport receives firstSubreportCreated, but this branch does not
                        // clear the flag.
                        r.Init(odsData, _selectedProt, _appSettings, s, firstSubreportCreated);
                    }
                    catch (Exception)
                    {
                        error = true;
                    }
                }
                else
                {
                    // Types 1000 and above are containers with no subreport of their own; the walk
                    // recurses into their children.
                    string del = string.Empty;
                    // Type 1000 adds no text. Other containers add their description,
                    // comma-separated when a prefix exists; for example "Hall" plus "Room 2" gives
                    // "Hall, Room 2", and an empty prefix gives "Room 2".
                    if (s.type != 1000)
                    {
                        if (!string.IsNullOrEmpty(location))
                        {
                            del = $", {s.description}";
                        }
                        else
                        {
                            del = $"{s.description}";
                        }
                    }

                    // The extended text passes only into the recursion; this call's own location
                    // is left unchanged for later siblings.
                    BuildSubreports(s, location + del);
                }

                // Follows the same panel rule as the root: printformat 1 uses the bottom panel,
                // anything else the top panel.
                if (subReport != null && !error)
                {
                    if (_selectedProt.printformat == 0)
                    {
                        DetaiPanelTop.Items.Add(subReport);
                    }
                    else if (_selectedProt.printformat == 1)
                    {
                        DetailPanelBottom.Items.Add(subReport);
                    }
                    else
                    {
                        DetaiPanelTop.Items.Add(subReport);
                    }
                    _subReports.Add(subReport);
                }
            }
        }

        /// <summary>
        /// Finalizer that calls the base Dispose when the object is collected.
        /// </summary>
        ~DynamicReport()
        {
            base.Dispose();
        }

        /// <summary>
        /// Zwalnia pliki tymczasowe
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases only the shared temporary files; the null-conditional call allows
            // _tempFiles to be absent.
            _tempFiles?.Dispose();
        }


        #region Kod wygenerowany przez narzędzie projektowe

        // UWAGA: Poniższa procedura jest wymagana przez Projektanta aparatu Telerik Reporting.
        // Można ją modyfikować przy użyciu narzędzia projektowego aparatu Telerik Reporting.
        // Nie należy modyfikować jej w edytorze kodu.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicReport));
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter8 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter9 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter10 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter11 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter12 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter13 = new Telerik.Reporting.ReportParameter();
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
            this.pageHeaderSection = new Telerik.Reporting.PageHeaderSection();
            this.logoPictureBox = new Telerik.Reporting.PictureBox();
            this.headerTextBox = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.DetaiPanelTop = new Telerik.Reporting.Panel();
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
            this.DetailPanelBottom = new Telerik.Reporting.Panel();
            this.reportHeaderSection = new Telerik.Reporting.ReportHeaderSection();
            this.FirstPagePanel = new Telerik.Reporting.Panel();
            this.numberTextBox = new Telerik.Reporting.TextBox();
            this.kindTextBox = new Telerik.Reporting.HtmlTextBox();
            this.CustomerPanel = new Telerik.Reporting.Panel();
            this.CustomerTitleTextBox = new Telerik.Reporting.TextBox();
            this.CustomerValueTextBox = new Telerik.Reporting.TextBox();
            this.ObjectPanel = new Telerik.Reporting.Panel();
            this.ObjectTitleTextBox = new Telerik.Reporting.TextBox();
            this.ObjectValueTextBox = new Telerik.Reporting.TextBox();
            this.ConditionPanel = new Telerik.Reporting.Panel();
            this.ConditionTextBox = new Telerik.Reporting.TextBox();
            this.metersList = new Telerik.Reporting.List();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.metersObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.conditionsTextBox = new Telerik.Reporting.TextBox();
            this.MeasDatetextBox = new Telerik.Reporting.TextBox();
            this.MetersTitleTextBox = new Telerik.Reporting.TextBox();
            this.MeasTypesList = new Telerik.Reporting.List();
            this.typesTextBox = new Telerik.Reporting.TextBox();
            this.measTypesObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.dateTextBox = new Telerik.Reporting.TextBox();
            this.metersTextBox = new Telerik.Reporting.TextBox();
            this.reportFooterSection = new Telerik.Reporting.ReportFooterSection();
            this.pageFooterSection = new Telerik.Reporting.PageFooterSection();
            this.licTextBox = new Telerik.Reporting.TextBox();
            this.footerTextBox = new Telerik.Reporting.TextBox();
            this.tocSection = new Telerik.Reporting.TocSection();
            this.protObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.onePositionDataSource = new Telerik.Reporting.ObjectDataSource();
            this.structObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            this.documentsObjectDataSource = new Telerik.Reporting.ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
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
            this.pageHeaderSection.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pageHeaderSection.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.1D);
            this.pageHeaderSection.Style.Visible = true;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Action = null;
            this.logoPictureBox.Docking = Telerik.Reporting.DockingStyle.Left;
            this.logoPictureBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.logoPictureBox.MimeType = "image/bmp";
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.9D), Telerik.Reporting.Drawing.Unit.Cm(2D));
            this.logoPictureBox.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.logoPictureBox.Value = resources.GetObject("logoPictureBox.Value");
            // 
            // headerTextBox
            // 
            this.headerTextBox.Bindings.Add(new Telerik.Reporting.Binding("Value", "= Parameters.ReportHeaderText.Value"));
            this.headerTextBox.Docking = Telerik.Reporting.DockingStyle.Right;
            this.headerTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(-11.1D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.headerTextBox.Name = "headerTextBox";
            this.headerTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(11.1D), Telerik.Reporting.Drawing.Unit.Cm(2D));
            this.headerTextBox.StyleName = "ProtHeaderText";
            this.headerTextBox.Value = "PRIVIREX\r\nul. Przykładowa 1/2, 00-001 Miasto";
            // 
            // detail
            // 
            this.detail.CanShrink = true;
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(6D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.DetaiPanelTop,
            this.DecisionPanel,
            this.NotesPanel,
            this.DetailPanelBottom});
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.None;
            this.detail.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.detail.TocText = "";
            // 
            // DetaiPanelTop
            // 
            this.DetaiPanelTop.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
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
            // DecisionPanel
            // 
            this.DecisionPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.DecisionPanel.CanShrink = true;
            this.DecisionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.DecisionTitleTextBox,
            this.decisionTextBox,
            this.NextDatesPanel,
            this.UsersPanel});
            this.DecisionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.6D));
            this.DecisionPanel.Name = "DecisionPanel";
            this.DecisionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(4.001D));
            // 
            // DecisionTitleTextBox
            // 
            this.DecisionTitleTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.DecisionTitleTextBox.CanShrink = true;
            this.DecisionTitleTextBox.DocumentMapText = "";
            this.DecisionTitleTextBox.Format = "";
            this.DecisionTitleTextBox.KeepTogether = false;
            this.DecisionTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.DecisionTitleTextBox.Name = "DecisionTitleTextBox";
            this.DecisionTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.DecisionTitleTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.DecisionTitleTextBox.StyleName = "ProtPoint";
            this.DecisionTitleTextBox.TocText = "";
            this.DecisionTitleTextBox.Value = "=Format(\"{0}\",Proton.GetPointNumber(\"POINT_NO_DECISION\", Fields.printformat))";
            // 
            // decisionTextBox
            // 
            this.decisionTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.decisionTextBox.CanShrink = true;
            this.decisionTextBox.Format = "";
            this.decisionTextBox.KeepTogether = false;
            this.decisionTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.decisionTextBox.Name = "decisionTextBox";
            this.decisionTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.decisionTextBox.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.decisionTextBox.StyleName = "ProtStandardText";
            this.decisionTextBox.Value = "= Fields.decision";
            // 
            // NextDatesPanel
            // 
            this.NextDatesPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.NextDatesPanel.CanShrink = true;
            this.NextDatesPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.NextDateTitleTextBox,
            this.NextDatesList});
            this.NextDatesPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.3D));
            this.NextDatesPanel.Name = "NextDatesPanel";
            this.NextDatesPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(1.3D));
            // 
            // NextDateTitleTextBox
            // 
            this.NextDateTitleTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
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
            this.NextDatesList.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.NextDatesList.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(15.999D)));
            this.NextDatesList.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5D)));
            this.NextDatesList.Body.SetCellContent(0, 0, this.nextDateTextBox);
            tableGroup1.Name = "ColumnGroup";
            this.NextDatesList.ColumnGroups.Add(tableGroup1);
            this.NextDatesList.DataSource = this.nextDatesObjectDataSource;
            this.NextDatesList.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.nextDateTextBox});
            this.NextDatesList.KeepTogether = false;
            this.NextDatesList.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.NextDatesList.Name = "NextDatesList";
            tableGroup2.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup2.Name = "DetailGroup";
            this.NextDatesList.RowGroups.Add(tableGroup2);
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
            this.UsersPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.UsersPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.UsersTitleTextBox,
            this.UsersList});
            this.UsersPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.601D));
            this.UsersPanel.Name = "UsersPanel";
            this.UsersPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(15.999D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            // 
            // UsersTitleTextBox
            // 
            this.UsersTitleTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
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
            this.UsersList.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.UsersList.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(15.999D)));
            this.UsersList.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Pixel(22.68D)));
            this.UsersList.Body.SetCellContent(0, 0, this.userPanel);
            tableGroup3.Name = "ColumnGroup";
            this.UsersList.ColumnGroups.Add(tableGroup3);
            this.UsersList.DataSource = this.usersObjectDataSource;
            this.UsersList.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.userPanel});
            this.UsersList.KeepTogether = false;
            this.UsersList.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.UsersList.Name = "UsersList";
            tableGroup4.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup4.Name = "DetailGroup";
            this.UsersList.RowGroups.Add(tableGroup4);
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
            this.userHtmlTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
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
            this.NotesPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.NotesPanel.CanShrink = true;
            this.NotesPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.NoteshtmlTextBox,
            this.NotesTitleTextBox});
            this.NotesPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.NotesPanel.Name = "NotesPanel";
            this.NotesPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(1.3D));
            // 
            // NoteshtmlTextBox
            // 
            this.NoteshtmlTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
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
            this.NotesTitleTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.NotesTitleTextBox.CanShrink = true;
            this.NotesTitleTextBox.DocumentMapText = "=Proton.GetTranslated(\"string_prots_notes\")";
            this.NotesTitleTextBox.Format = "";
            this.NotesTitleTextBox.KeepTogether = false;
            this.NotesTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.NotesTitleTextBox.Name = "NotesTitleTextBox";
            this.NotesTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.NotesTitleTextBox.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.NotesTitleTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.NotesTitleTextBox.StyleName = "ProtPoint";
            this.NotesTitleTextBox.TocText = "=Proton.GetTranslated(\"string_prots_notes\")";
            this.NotesTitleTextBox.Value = "=Format(\"{0}\",Proton.GetPointNumber(\"POINT_NO_NOTES\", Fields.printformat))";
            // 
            // DetailPanelBottom
            // 
            this.DetailPanelBottom.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.DetailPanelBottom.DocumentMapText = "";
            this.DetailPanelBottom.KeepTogether = false;
            this.DetailPanelBottom.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(5.601D));
            this.DetailPanelBottom.Name = "DetailPanelBottom";
            this.DetailPanelBottom.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.DetailPanelBottom.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.DetailPanelBottom.StyleName = "";
            this.DetailPanelBottom.TocText = "";
            // 
            // reportHeaderSection
            // 
            this.reportHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Cm(8.101D);
            this.reportHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.FirstPagePanel,
            this.numberTextBox,
            this.kindTextBox,
            this.CustomerPanel,
            this.ObjectPanel,
            this.ConditionPanel,
            this.MeasTypesList,
            this.dateTextBox});
            this.reportHeaderSection.Name = "reportHeaderSection";
            this.reportHeaderSection.Style.BackgroundColor = System.Drawing.Color.Transparent;
            // 
            // FirstPagePanel
            // 
            this.FirstPagePanel.Docking = Telerik.Reporting.DockingStyle.Top;
            this.FirstPagePanel.DocumentMapText = "";
            this.FirstPagePanel.KeepTogether = false;
            this.FirstPagePanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.FirstPagePanel.Name = "FirstPagePanel";
            this.FirstPagePanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.FirstPagePanel.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.FirstPagePanel.Style.Visible = true;
            this.FirstPagePanel.TocText = "";
            // 
            // numberTextBox
            // 
            this.numberTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.numberTextBox.Angle = 0D;
            this.numberTextBox.CanShrink = true;
            this.numberTextBox.DocumentMapText = "=Proton.GetTranslated(\"string_prots_header\")";
            this.numberTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.numberTextBox.Name = "numberTextBox";
            this.numberTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.7D));
            this.numberTextBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.numberTextBox.Style.Visible = true;
            this.numberTextBox.StyleName = "ProtNumber";
            this.numberTextBox.Value = "=Format(\"{0} {1}\", Proton.GetTranslated(\"string_report_reportname\"), Fields.numb" +
    "er_calc)";
            // 
            // kindTextBox
            // 
            this.kindTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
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
            this.kindTextBox.Value = "=Format(\"{0}{1}\",Fields.p_type.description,IIf(Fields.p_status.print=1,Format(" +
    "\"<BR>{0}\",Fields.p_status.description),null))";
            // 
            // CustomerPanel
            // 
            this.CustomerPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.CustomerPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CustomerTitleTextBox,
            this.CustomerValueTextBox});
            this.CustomerPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.9D));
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
            this.ObjectPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.ObjectPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.ObjectTitleTextBox,
            this.ObjectValueTextBox});
            this.ObjectPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.9D));
            this.ObjectPanel.Name = "ObjectPanel";
            this.ObjectPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            // 
            // ObjectTitleTextBox
            // 
            this.ObjectTitleTextBox.CanShrink = true;
            this.ObjectTitleTextBox.Docking = Telerik.Reporting.DockingStyle.Left;
            this.ObjectTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.ObjectTitleTextBox.Name = "ObjectTitleTextBox";
            this.ObjectTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.ObjectTitleTextBox.StyleName = "ProtPoint";
            this.ObjectTitleTextBox.Value = "=Format(\"2. {0}\",Proton.GetTranslated(\"string_prots_object\"))";
            // 
            // ObjectValueTextBox
            // 
            this.ObjectValueTextBox.CanGrow = true;
            this.ObjectValueTextBox.CanShrink = true;
            this.ObjectValueTextBox.Docking = Telerik.Reporting.DockingStyle.Fill;
            this.ObjectValueTextBox.KeepTogether = true;
            this.ObjectValueTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(4D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.ObjectValueTextBox.Name = "ObjectValueTextBox";
            this.ObjectValueTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.ObjectValueTextBox.StyleName = "ProtCustomer";
            this.ObjectValueTextBox.Value = "{Fields.object_description}\r\n{Fields.object_address}\r\n{Fields.object_voltage}";
            // 
            // ConditionPanel
            // 
            this.ConditionPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.ConditionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.ConditionTextBox,
            this.metersList,
            this.conditionsTextBox,
            this.MeasDatetextBox,
            this.MetersTitleTextBox});
            this.ConditionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(4.9D));
            this.ConditionPanel.Name = "ConditionPanel";
            this.ConditionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(3.201D));
            // 
            // ConditionTextBox
            // 
            this.ConditionTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.ConditionTextBox.CanShrink = true;
            this.ConditionTextBox.DocumentMapText = "";
            this.ConditionTextBox.Format = "";
            this.ConditionTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.ConditionTextBox.Name = "ConditionTextBox";
            this.ConditionTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.ConditionTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ConditionTextBox.StyleName = "ProtPoint";
            this.ConditionTextBox.Value = "=Format(\"3. {0}\",Proton.GetTranslated(\"string_conditions_title\"))";
            // 
            // metersList
            // 
            this.metersList.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.metersList.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(16D)));
            this.metersList.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5D)));
            this.metersList.Body.SetCellContent(0, 0, this.textBox1);
            tableGroup5.Name = "group";
            this.metersList.ColumnGroups.Add(tableGroup5);
            this.metersList.DataSource = this.metersObjectDataSource;
            this.metersList.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox1});
            this.metersList.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.701D));
            this.metersList.Name = "metersList";
            tableGroup6.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup6.Name = "DetailGroup";
            this.metersList.RowGroups.Add(tableGroup6);
            this.metersList.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.metersList.Style.Visible = true;
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBox1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.textBox1.StyleName = "ProtStandardText";
            this.textBox1.Value = "= Format(\"{0}. {1} {2}, {3}\", Fields.sort, Fields.p_type, Fields.p_description, F" +
    "ields.p_serial)";
            // 
            // metersObjectDataSource
            // 
            this.metersObjectDataSource.DataMember = "GetMeters";
            this.metersObjectDataSource.DataSource = typeof(SollaVex.ReportsLibrary.DataSources.ProtDataSource);
            this.metersObjectDataSource.Name = "metersObjectDataSource";
            // 
            // conditionsTextBox
            // 
            this.conditionsTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.conditionsTextBox.CanShrink = true;
            this.conditionsTextBox.Format = "";
            this.conditionsTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.conditionsTextBox.Name = "conditionsTextBox";
            this.conditionsTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.conditionsTextBox.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0.5D);
            this.conditionsTextBox.StyleName = "ProtStandardText";
            this.conditionsTextBox.Value = "= Fields.add_conditions";
            // 
            // MeasDatetextBox
            // 
            this.MeasDatetextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.MeasDatetextBox.CanShrink = true;
            this.MeasDatetextBox.DocumentMapText = "";
            this.MeasDatetextBox.Format = "";
            this.MeasDatetextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.3D));
            this.MeasDatetextBox.Name = "MeasDatetextBox";
            this.MeasDatetextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.MeasDatetextBox.StyleName = "ProtPoint";
            this.MeasDatetextBox.Value = "=Format(\"4. {0} {1}\",Proton.GetTranslated(\"string_prots_measdate\"),Proton.FormatM" +
    "easDate(Fields.meas_date))";
            // 
            // MetersTitleTextBox
            // 
            this.MetersTitleTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.MetersTitleTextBox.CanShrink = true;
            this.MetersTitleTextBox.DocumentMapText = "";
            this.MetersTitleTextBox.Format = "";
            this.MetersTitleTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.901D));
            this.MetersTitleTextBox.Name = "MetersTitleTextBox";
            this.MetersTitleTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.MetersTitleTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.MetersTitleTextBox.StyleName = "ProtPoint";
            this.MetersTitleTextBox.TocText = "";
            this.MetersTitleTextBox.Value = "=Format(\"5. {0}\",Proton.GetTranslated(\"string_prots_meters\"))";
            // 
            // MeasTypesList
            // 
            this.MeasTypesList.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.MeasTypesList.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(16D)));
            this.MeasTypesList.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Pixel(11.34D)));
            this.MeasTypesList.Body.SetCellContent(0, 0, this.typesTextBox);
            tableGroup7.Name = "ColumnGroup";
            this.MeasTypesList.ColumnGroups.Add(tableGroup7);
            this.MeasTypesList.DataSource = this.measTypesObjectDataSource;
            this.MeasTypesList.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.typesTextBox});
            this.MeasTypesList.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(2.4D));
            this.MeasTypesList.Name = "MeasTypesList";
            tableGroup8.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup8.Name = "DetailGroup";
            this.MeasTypesList.RowGroups.Add(tableGroup8);
            this.MeasTypesList.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.MeasTypesList.Style.Visible = false;
            // 
            // typesTextBox
            // 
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
            this.dateTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.dateTextBox.Angle = 0D;
            this.dateTextBox.CanShrink = true;
            this.dateTextBox.DocumentMapText = "";
            this.dateTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.dateTextBox.Name = "dateTextBox";
            this.dateTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16D), Telerik.Reporting.Drawing.Unit.Cm(0.2D));
            this.dateTextBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.dateTextBox.Style.Visible = true;
            this.dateTextBox.StyleName = "ProtStandardText";
            this.dateTextBox.Value = "=Format(\"{0}: {1:yyyy-MM-dd}\", Proton.GetTranslated(\"string_report_reportdate\"), F" +
    "ields.print_date)";
            // 
            // metersTextBox
            // 
            this.metersTextBox.CanShrink = false;
            this.metersTextBox.Name = "metersTextBox";
            this.metersTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.metersTextBox.StyleName = "";
            this.metersTextBox.Value = "= Format(\"{0}. {1} {2}, {3}\", Fields.sort,Fields.p_type, Fields.p_description, Fi" +
    "elds.p_serial)";
            // 
            // reportFooterSection
            // 
            this.reportFooterSection.CanShrink = true;
            this.reportFooterSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0.3D);
            this.reportFooterSection.Name = "reportFooterSection";
            this.reportFooterSection.TocText = "";
            // 
            // pageFooterSection
            // 
            this.pageFooterSection.Bindings.Add(new Telerik.Reporting.Binding("PrintOnFirstPage", "= Parameters.HeaderPrintOnFirstPage.Value"));
            this.pageFooterSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0.999D);
            this.pageFooterSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.licTextBox,
            this.footerTextBox});
            this.pageFooterSection.Name = "pageFooterSection";
            this.pageFooterSection.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pageFooterSection.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.1D);
            // 
            // licTextBox
            // 
            this.licTextBox.Anchoring = Telerik.Reporting.AnchoringStyles.Left;
            this.licTextBox.Bindings.Add(new Telerik.Reporting.Binding("Value", "= Parameters.ReportLicenseText.Value"));
            this.licTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.licTextBox.Name = "licTextBox";
            this.licTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.5D), Telerik.Reporting.Drawing.Unit.Cm(0.999D));
            this.licTextBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.licTextBox.Value = "Licencję posiada: PRIVIREX";
            // 
            // footerTextBox
            // 
            this.footerTextBox.Bindings.Add(new Telerik.Reporting.Binding("Value", "= Parameters.ReportFooterText.Value"));
            this.footerTextBox.Docking = Telerik.Reporting.DockingStyle.Right;
            this.footerTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(-6.8D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.footerTextBox.Name = "footerTextBox";
            this.footerTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.8D), Telerik.Reporting.Drawing.Unit.Cm(0.999D));
            this.footerTextBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.footerTextBox.StyleName = "ProtFooterText";
            this.footerTextBox.Value = "Strona {PageNumber}/{PageCount}";
            // 
            // tocSection
            // 
            this.tocSection.DocumentMapText = "";
            this.tocSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0.599D);
            this.tocSection.KeepTogether = false;
            this.tocSection.Name = "tocSection";
            this.tocSection.Position = Telerik.Reporting.TocPosition.Before;
            this.tocSection.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.tocSection.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.tocSection.StyleName = "ProtStandardText";
            this.tocSection.Title = "=Format(\"6. {0}\",Proton.GetTranslated(\"string_report_toc\"))";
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
            // DynamicReport
            // 
            this.DataSource = this.protObjectDataSource;
            this.DocumentName = "";
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection,
            this.detail,
            this.reportHeaderSection,
            this.reportFooterSection,
            this.pageFooterSection,
            this.tocSection});
            this.Name = "DynamicReport";
            this.PageSettings.BackgroundImage.ImageData = SollaVex.ReportsLibrary.Properties.Resources.wersjademo;
            this.PageSettings.BackgroundImage.MimeType = "image/bmp";
            this.PageSettings.BackgroundImage.Repeat = Telerik.Reporting.Drawing.BackgroundRepeat.NoRepeat;
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(30D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(10D), Telerik.Reporting.Drawing.Unit.Mm(10D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            reportParameter4.Name = "licenseType";
            reportParameter4.Text = "licenseType";
            reportParameter4.Type = Telerik.Reporting.ReportParameterType.Integer;
            reportParameter5.Name = "PageSettingsMarginsLeft";
            reportParameter5.Type = Telerik.Reporting.ReportParameterType.Float;
            reportParameter6.Name = "PageSettingsMarginsTop";
            reportParameter6.Type = Telerik.Reporting.ReportParameterType.Float;
            reportParameter7.Name = "PageSettingsMarginsRight";
            reportParameter7.Type = Telerik.Reporting.ReportParameterType.Float;
            reportParameter8.Name = "PageSettingsMarginsBottom";
            reportParameter8.Type = Telerik.Reporting.ReportParameterType.Float;
            reportParameter8.Value = "";
            reportParameter9.Name = "ReportHeaderText";
            reportParameter10.Name = "ReportLicenseText";
            reportParameter11.Name = "ReportFooterText";
            reportParameter12.Name = "ReportHeaderShow";
            reportParameter12.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter12.Value = "";
            reportParameter13.Name = "HeaderPrintOnFirstPage";
            reportParameter13.Type = Telerik.Reporting.ReportParameterType.Boolean;
            reportParameter13.Value = "False";
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            this.ReportParameters.Add(reportParameter8);
            this.ReportParameters.Add(reportParameter9);
            this.ReportParameters.Add(reportParameter10);
            this.ReportParameters.Add(reportParameter11);
            this.ReportParameters.Add(reportParameter12);
            this.ReportParameters.Add(reportParameter13);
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
            this.ItemDataBound += new System.EventHandler(this.DynamicReport_ItemDataBound);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion Kod wygenerowany przez narzędzie projektowe

        private Telerik.Reporting.PageHeaderSection pageHeaderSection;
        private Telerik.Reporting.DetailSection detail;
        /// <summary>
        /// Hidden when printformat is 2.
        /// </summary>
        private Telerik.Reporting.ReportHeaderSection reportHeaderSection;
        private Telerik.Reporting.TextBox numberTextBox;
        private Telerik.Reporting.HtmlTextBox kindTextBox;
        /// <summary>
        /// Holds the last-pages subreport added by BuildLastSubreport.
        /// </summary>
        private Telerik.Reporting.ReportFooterSection reportFooterSection;
        private Telerik.Reporting.PageFooterSection pageFooterSection;
        private Telerik.Reporting.TextBox metersTextBox;
        private Telerik.Reporting.TextBox licTextBox;
        private Telerik.Reporting.TextBox footerTextBox;
        /// <summary>
        /// Main report data source; the constructor points it at the shared ProtDataSource instance
        /// with GetProt.
        /// </summary>
        private Telerik.Reporting.ObjectDataSource protObjectDataSource;
        private Telerik.Reporting.ObjectDataSource metersObjectDataSource;
        private Telerik.Reporting.ObjectDataSource nextDatesObjectDataSource;
        private Telerik.Reporting.ObjectDataSource usersObjectDataSource;
        private Telerik.Reporting.ObjectDataSource structObjectDataSource;
        private Telerik.Reporting.Panel CustomerPanel;
        private Telerik.Reporting.TextBox CustomerTitleTextBox;
        private Telerik.Reporting.TextBox CustomerValueTextBox;
        private Telerik.Reporting.Panel ObjectPanel;
        private Telerik.Reporting.TextBox ObjectTitleTextBox;
        private Telerik.Reporting.TextBox ObjectValueTextBox;
        private Telerik.Reporting.Panel ConditionPanel;
        private Telerik.Reporting.TextBox ConditionTextBox;
        private Telerik.Reporting.TextBox MeasDatetextBox;
        private Telerik.Reporting.TextBox MetersTitleTextBox;
        private Telerik.Reporting.List metersList;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.ObjectDataSource documentsObjectDataSource;
        /// <summary>
        /// Its designer expression is overwritten in the constructor by GetConditions.
        /// </summary>
        private Telerik.Reporting.TextBox conditionsTextBox;
        private Telerik.Reporting.Panel NextDatesPanel;
        private Telerik.Reporting.TextBox NextDateTitleTextBox;
        private Telerik.Reporting.List NextDatesList;
        private Telerik.Reporting.Panel UsersPanel;
        private Telerik.Reporting.TextBox UsersTitleTextBox;
        private Telerik.Reporting.List UsersList;
        /// <summary>
        /// Widened to Width in the constructor and hidden when printformat is 2.
        /// </summary>
        private Telerik.Reporting.Panel DecisionPanel;
        private Telerik.Reporting.TextBox DecisionTitleTextBox;
        private Telerik.Reporting.TextBox nextDateTextBox;
        /// <summary>
        /// Widened to Width in the constructor and hidden when printformat is 2.
        /// </summary>
        private Telerik.Reporting.Panel NotesPanel;
        private Telerik.Reporting.TextBox NotesTitleTextBox;
        private Telerik.Reporting.HtmlTextBox NoteshtmlTextBox;
        private Telerik.Reporting.ObjectDataSource onePositionDataSource;
        /// <summary>
        /// Visible only when printformat is 1 and PrintToc is on.
        /// </summary>
        private Telerik.Reporting.TocSection tocSection;
        /// <summary>
        /// Receives root and child subreports for every printformat except 1.
        /// </summary>
        private Telerik.Reporting.Panel DetaiPanelTop;
        /// <summary>
        /// Receives root and child subreports when printformat is 1.
        /// </summary>
        private Telerik.Reporting.Panel DetailPanelBottom;
        /// <summary>
        /// Holds the first-pages subreport and is widened to Width.
        /// </summary>
        private Telerik.Reporting.Panel FirstPagePanel;
        private Telerik.Reporting.TextBox decisionTextBox;
        /// <summary>
        /// Shown only when printformat is 0 and PrintToc is on.
        /// </summary>
        private Telerik.Reporting.List MeasTypesList;
        private Telerik.Reporting.TextBox typesTextBox;
        private Telerik.Reporting.ObjectDataSource measTypesObjectDataSource;
        private Telerik.Reporting.TextBox dateTextBox;
        private Telerik.Reporting.Panel userPanel;
        private Telerik.Reporting.HtmlTextBox userHtmlTextBox;
        private Telerik.Reporting.PictureBox userPictureBox;
    }
}
