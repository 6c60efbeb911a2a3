/*
 * Runs the report tab of the main window. A button click asks for a file name through
 * AskReportFile. MakeReport then copies the tab's checkboxes, radio buttons and checked outdoor
 * systems into a NewPdfOnly and runs GenDoc; when that succeeds and Excel is chosen, it writes the
 * material list next to the report. MakeChillerReport hands the name to ChillerReport for a PDF.
 * Both raise TipForm and the wait cursor through ShowTip and take them down in a finally block.
 * ShowReportSystems rebuilds the system list from the project whenever the tab is selected and
 * again before a report, keeping earlier unchecks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MyCommonTools;
using SelectionCode;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The report tab: the project report (NewPdfOnly) with the sections, outdoor systems, paper
    /// size and file format chosen, the DXF files of the diagrams and the Excel material list
    /// beside it, and the chiller report (ChillerReport); TipForm shows while one is made.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Writes the report to fileName with the tab's choices; with DXF files chosen they go to
        /// the folder "name-CADfiles" beside it, with the Excel material list chosen it goes to
        /// "name.xls" beside it.
        /// </summary>
        public bool MakeReport(string fileName)
        {
            // The list is rebuilt from the project first, so ODUsIncluded below holds only systems
            // the project has now, with the user's earlier unchecks kept and new systems checked.
            ShowReportSystems();
            // NewPdfOnly keeps the folder before the name's last backslash: the code's own path
            // form (MONO_IOMAP maps it under Mono).
            string file = Path.GetDirectoryName(Path.GetFullPath(fileName)).TrimEnd('\\', '/') + "\\" + Path.GetFileName(fileName);
            // The path is rebuilt with one backslash before the name: "report.pdf" in C:\Work
            // gives C:\Work\report.pdf, and at a drive root the trimmed "C:\" gives C:\report.pdf
            // rather than a doubled backslash. The second argument is the PDF button's state; RTF
            // is the only other choice.
            NewPdfOnly report = new NewPdfOnly(CurrentProject, radioButtonReportPDF.Checked, file);
            // Gets the A4 button's state; A3 is the only other size on the tab.
            report.SetPaperSize(radioButtonReportA4.Checked);
            // Each section flag is copied straight from its checkbox and none is checked against
            // the others here, so a report with every box cleared is still handed to GenDoc.
            report.ContainMaterialList = checkBoxReportMaterialList.Checked;
            report.ContainRoomList = checkBoxReportRooms.Checked;
            report.ContainIDUspec = checkBoxReportIDUs.Checked;
            report.ContainODUspec = checkBoxReportODUs.Checked;
            report.ContainPipingDiagram = checkBoxReportPiping.Checked;
            report.ContainWiringDiagram = checkBoxReportWiring.Checked;
            report.ContainCentralCtrlDiagram = checkBoxReportCentralCtrl.Checked;
            report.ContainDipSwitch = checkBoxReportDipSwitch.Checked;
            // The DXF flag is only passed on; this method writes no DXF file itself, while the
            // Excel list is written below.
            report.GeneratedDXFfile = checkBoxReportDXF.Checked;
            report.GenExcelFile = checkBoxReportExcel.Checked;
            // A fresh list on each call, so systems from an earlier report never carry over;
            // CheckedItems gives them in the list box's order.
            report.ODUsIncluded = new List<ProjectODUsData>();
            foreach (ProjectODUsData odu in checkedListBoxReportSystems.CheckedItems)
            {
                report.ODUsIncluded.Add(odu);
            }
            // True only when at least one system is checked; with none checked, the report still
            // goes ahead with an empty ODUsIncluded.
            report.DesignofSystemSelection = report.ODUsIncluded.Count > 0;

            // The tip and the wait cursor go up before GenDoc; the finally block takes both down
            // whether GenDoc returns or throws.
            TipForm tip = ShowTip();
            try
            {
                // GenDoc blocks the calling thread until the document is written.
                bool ok = report.GenDoc();
                // ChangeExtension swaps only the last extension: report.pdf becomes report.xls,
                // and report.v2.rtf becomes report.v2.xls.
                string xls = Path.ChangeExtension(file, ".xls");
                // The material list is tried only after the report succeeded and only when Excel
                // was chosen; && stops before GenExcelMaterialList otherwise, so a failed report
                // leaves no lone .xls.
                if (ok && report.GenExcelFile && !ExcelMaterialList.GenExcelMaterialList(CurrentProject, xls))
                {
                    // The message names the .xls path that could not be written; the report file
                    // already exists by now.
                    MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.SavingError") + "\r\n" + xls,
                        MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"));
                    // A failed material list turns the whole result false, so ReportWritten shows
                    // no success message even though the report was written.
                    ok = false;
                }
                return ok;
            }
            finally
            {
                // Closed here rather than by the caller, so an exception from GenDoc or the Excel
                // step still removes the tip and resets the cursor ShowTip set.
                tip.Close();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes the chiller report of the project's chiller systems to fileName (PDF).
        /// </summary>
        public bool MakeChillerReport(string fileName)
        {
            TipForm tip = ShowTip();
            try
            {
                // Unlike MakeReport, the name goes in as given, with no path rebuilding, and none
                // of the tab's choices or systems is read.
                return new ChillerReport(CurrentProject).GenDoc(fileName);
            }
            finally
            {
                tip.Close();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the shown tip for the caller to close; the wait cursor set here is reset by the
        /// caller's finally block, so every call must be paired with both.
        /// </summary>
        private TipForm ShowTip()
        {
            this.Cursor = Cursors.WaitCursor;
            TipForm tip = new TipForm(MyAppConfig.LanguagesManager.GetLanguageString("UI.Main.Report.Making"));
            // Show(this) is modeless and owned by the main form, so the code after it keeps
            // running while the tip stays above the window.
            tip.Show(this);
            // shown and painted before the report holds the window's thread
            Application.DoEvents();
            return tip;
        }

        /// <summary>
        /// The project's outdoor systems (not the temporary ones); those the user unchecked stay
        /// unchecked, others are checked.
        /// </summary>
        private void ShowReportSystems()
        {
            // Unchecked items are remembered before Clear wipes the check states; checked ones
            // need no record, because anything not in this list comes back checked.
            List<object> unchecks = new List<object>();
            for (int i = 0; i < checkedListBoxReportSystems.Items.Count; i++)
            {
                if (!checkedListBoxReportSystems.GetItemChecked(i))
                {
                    unchecks.Add(checkedListBoxReportSystems.Items[i]);
                }
            }
            checkedListBoxReportSystems.Items.Clear();
            // Example: the list had A checked and B unchecked, and the project now has A, B and C;
            // A returns checked, B unchecked and C checked, while a system gone from the project
            // simply disappears.
            foreach (ProjectODUsData odu in CurrentProject.projectODUsManager.ODUsList)
            {
                // Temporary systems are never listed, so they can never reach ODUsIncluded.
                if (!odu.isTemp)
                {
                    // Contains compares with Equals, so a system keeps its uncheck only while the
                    // project still holds an object equal to the one shown before.
                    checkedListBoxReportSystems.Items.Add(odu, !unchecks.Contains(odu));
                }
            }
        }

        /// <summary>
        /// A report file name asked with the save dialog, in the report folder, named after the
        /// project; null when cancelled.
        /// </summary>
        private string AskReportFile(string ext)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // For ext "pdf" the filter reads PDF(*.pdf)|*.pdf, a single choice.
            dialog.Filter = ext.ToUpper() + "(*." + ext + ")|*." + ext;
            dialog.DefaultExt = ext;
            // The project name is offered as the file name; DefaultExt adds the extension when the
            // user types none.
            dialog.FileName = CurrentProject.ProjectName;
            // The configured report folder is used only if it exists; otherwise the dialog picks
            // its own start folder.
            if (Directory.Exists(MyAppConfig.MyConfig.ReportFilePath))
            {
                dialog.InitialDirectory = MyAppConfig.MyConfig.ReportFilePath;
            }
            // Any result but OK, such as Cancel or closing the dialog, gives null.
            return (dialog.ShowDialog(this) == DialogResult.OK) ? dialog.FileName : null;
        }

        private void ReportWritten(bool ok, string file)
        {
            // Only success is announced; on false this method shows nothing.
            if (ok)
            {
                MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("Message.MainForm.ReportWritten") + "\r\n" + file,
                    MyAppConfig.LanguagesManager.GetLanguageString("UI.Main.TabPageName.Report"));
            }
        }

        private void buttonReport_Click(object sender, EventArgs e)
        {
            // The extension follows the format button, pdf or rtf, which matches the format
            // MakeReport passes to NewPdfOnly.
            string file = AskReportFile(radioButtonReportPDF.Checked ? "pdf" : "rtf");
            if (file != null)
            {
                // MakeReport returns only after its finally block has closed the tip, so the
                // success message never appears under it.
                ReportWritten(MakeReport(file), file);
            }
        }

        private void buttonChillerReport_Click(object sender, EventArgs e)
        {
            // The chiller report is always PDF, whatever the format button says.
            string file = AskReportFile("pdf");
            if (file != null)
            {
                ReportWritten(MakeChillerReport(file), file);
            }
        }

        private void tabControlMain_ReportSelected(object sender, EventArgs e)
        {
            // Hooked to SelectedIndexChanged, so it fires on every tab change; only arriving at
            // the report tab rebuilds the list.
            if (tabControlMain.SelectedTab == tabPageReport)
            {
                ShowReportSystems();
            }
        }

        private void checkedListBoxReportSystems_Format(object sender, ListControlConvertEventArgs e)
        {
            // Items that are not ProjectODUsData keep the list box's default text.
            ProjectODUsData odu = e.ListItem as ProjectODUsData;
            if (odu != null)
            {
                // A system named S1 with model M shows as "S1 (M)"; the item itself stays the
                // system object that MakeReport reads from CheckedItems.
                e.Value = odu.Name + " (" + odu.Model + ")";
            }
        }

        private void MainForm_ReportLoad(object sender, EventArgs e)
        {
            // Runs on the form's Load, as hooked in InitializeReport; the A4, A3, PDF and RTF
            // captions are fixed there and are not translated.
            MultiLanguageManager lang = MyAppConfig.LanguagesManager;
            this.labelReportContents.Text = lang.GetLanguageString("UI.Main.Report.Contents");
            this.checkBoxReportMaterialList.Text = lang.GetLanguageString("Report.Tip.MaterialList");
            this.checkBoxReportRooms.Text = lang.GetLanguageString("Report.Tip.TableTitle.Connection.Room");
            this.checkBoxReportODUs.Text = lang.GetLanguageString("Report.Tip.TableTitle.Connection.Outdoor");
            this.checkBoxReportIDUs.Text = lang.GetLanguageString("Report.Tip.TableTitle.Connection.Indoor");
            this.checkBoxReportPiping.Text = lang.GetLanguageString("Report.Tip.Piping");
            this.checkBoxReportWiring.Text = lang.GetLanguageString("Report.Tip.Wiring");
            this.checkBoxReportDipSwitch.Text = lang.GetLanguageString("Report.Tip.DipSwitch");
            // Only this caption is trimmed of surrounding spaces.
            this.checkBoxReportCentralCtrl.Text = lang.GetLanguageString("Report.Tip.CentralControl").Trim();
            this.checkBoxReportDXF.Text = lang.GetLanguageString("UI.Main.Report.DXF");
            this.checkBoxReportExcel.Text = lang.GetLanguageString("UI.Main.Report.Excel");
            this.labelReportSystems.Text = lang.GetLanguageString("UI.Main.Report.Systems");
            this.labelReportPaper.Text = lang.GetLanguageString("UI.Main.Report.Paper");
            this.labelReportFormat.Text = lang.GetLanguageString("UI.Main.Report.Format");
            this.buttonReport.Text = lang.GetLanguageString("UI.Main.Report.Create");
            this.buttonChillerReport.Text = lang.GetLanguageString("UI.Main.Report.Chiller");
        }

        private void InitializeReport()
        {
            // tabPageReport and tabControlMain must exist already, since both are used here but
            // not created; this must also run before the form loads, or MainForm_ReportLoad is
            // hooked too late to set the captions.
            this.flowLayoutPanelReport = new System.Windows.Forms.FlowLayoutPanel();
            this.labelReportContents = new System.Windows.Forms.Label();
            this.checkBoxReportMaterialList = new System.Windows.Forms.CheckBox();
            this.checkBoxReportRooms = new System.Windows.Forms.CheckBox();
            this.checkBoxReportODUs = new System.Windows.Forms.CheckBox();
            this.checkBoxReportIDUs = new System.Windows.Forms.CheckBox();
            this.checkBoxReportPiping = new System.Windows.Forms.CheckBox();
            this.checkBoxReportWiring = new System.Windows.Forms.CheckBox();
            this.checkBoxReportDipSwitch = new System.Windows.Forms.CheckBox();
            this.checkBoxReportCentralCtrl = new System.Windows.Forms.CheckBox();
            this.checkBoxReportDXF = new System.Windows.Forms.CheckBox();
            this.checkBoxReportExcel = new System.Windows.Forms.CheckBox();
            this.labelReportSystems = new System.Windows.Forms.Label();
            this.checkedListBoxReportSystems = new System.Windows.Forms.CheckedListBox();
            this.flowLayoutPanelReportPaper = new System.Windows.Forms.FlowLayoutPanel();
            this.labelReportPaper = new System.Windows.Forms.Label();
            this.radioButtonReportA4 = new System.Windows.Forms.RadioButton();
            this.radioButtonReportA3 = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanelReportFormat = new System.Windows.Forms.FlowLayoutPanel();
            this.labelReportFormat = new System.Windows.Forms.Label();
            this.radioButtonReportPDF = new System.Windows.Forms.RadioButton();
            this.radioButtonReportRTF = new System.Windows.Forms.RadioButton();
            this.buttonReport = new System.Windows.Forms.Button();
            this.buttonChillerReport = new System.Windows.Forms.Button();
            // Layout is held off while the children are added and set up, then resumed at the end.
            this.flowLayoutPanelReport.SuspendLayout();
            this.tabPageReport.SuspendLayout();
            // 
            // report: the sections (all but the files beside the report checked), the outdoor
            // systems, paper size and format, then the buttons; captions in MainForm_ReportLoad
            // 
            this.tabPageReport.Controls.Add(this.flowLayoutPanelReport);
            // With FlowDirection TopDown and WrapContents off, the order of these Add calls is the
            // top-to-bottom order on screen; AutoScroll lets the column scroll when the tab is
            // shorter.
            this.flowLayoutPanelReport.Controls.Add(this.labelReportContents);
            this.flowLayoutPanelReport.Controls.Add(this.checkBoxReportMaterialList);
            this.flowLayoutPanelReport.Controls.Add(this.checkBoxReportRooms);
            this.flowLayoutPanelReport.Controls.Add(this.checkBoxReportODUs);
            this.flowLayoutPanelReport.Controls.Add(this.checkBoxReportIDUs);
            this.flowLayoutPanelReport.Controls.Add(this.checkBoxReportPiping);
            this.flowLayoutPanelReport.Controls.Add(this.checkBoxReportWiring);
            this.flowLayoutPanelReport.Controls.Add(this.checkBoxReportDipSwitch);
            this.flowLayoutPanelReport.Controls.Add(this.checkBoxReportCentralCtrl);
            this.flowLayoutPanelReport.Controls.Add(this.checkBoxReportDXF);
            this.flowLayoutPanelReport.Controls.Add(this.checkBoxReportExcel);
            this.flowLayoutPanelReport.Controls.Add(this.labelReportSystems);
            this.flowLayoutPanelReport.Controls.Add(this.checkedListBoxReportSystems);
            this.flowLayoutPanelReport.Controls.Add(this.flowLayoutPanelReportPaper);
            this.flowLayoutPanelReport.Controls.Add(this.flowLayoutPanelReportFormat);
            this.flowLayoutPanelReport.Controls.Add(this.buttonReport);
            this.flowLayoutPanelReport.Controls.Add(this.buttonChillerReport);
            this.flowLayoutPanelReport.AutoScroll = true;
            this.flowLayoutPanelReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelReport.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelReport.Name = "flowLayoutPanelReport";
            this.flowLayoutPanelReport.WrapContents = false;
            this.labelReportContents.AutoSize = true;
            this.labelReportContents.Name = "labelReportContents";
            foreach (System.Windows.Forms.CheckBox box in new System.Windows.Forms.CheckBox[] {
                this.checkBoxReportMaterialList, this.checkBoxReportRooms, this.checkBoxReportODUs, this.checkBoxReportIDUs,
                this.checkBoxReportPiping, this.checkBoxReportWiring, this.checkBoxReportDipSwitch, this.checkBoxReportCentralCtrl,
                this.checkBoxReportDXF, this.checkBoxReportExcel})
            {
                box.AutoSize = true;
                // A fresh form therefore reports every section, with no DXF files and no Excel
                // list, until the user changes the boxes.
                box.Checked = box != this.checkBoxReportDXF && box != this.checkBoxReportExcel;
            }
            this.checkBoxReportMaterialList.Name = "checkBoxReportMaterialList";
            this.checkBoxReportRooms.Name = "checkBoxReportRooms";
            this.checkBoxReportODUs.Name = "checkBoxReportODUs";
            this.checkBoxReportIDUs.Name = "checkBoxReportIDUs";
            this.checkBoxReportPiping.Name = "checkBoxReportPiping";
            this.checkBoxReportWiring.Name = "checkBoxReportWiring";
            this.checkBoxReportDipSwitch.Name = "checkBoxReportDipSwitch";
            this.checkBoxReportCentralCtrl.Name = "checkBoxReportCentralCtrl";
            this.checkBoxReportDXF.Name = "checkBoxReportDXF";
            this.checkBoxReportExcel.Name = "checkBoxReportExcel";
            this.labelReportSystems.AutoSize = true;
            this.labelReportSystems.Name = "labelReportSystems";
            // One click ticks or clears an item, with no separate select step.
            this.checkedListBoxReportSystems.CheckOnClick = true;
            // FormattingEnabled must be true for the Format event hooked below to be raised and
            // give each system its "name (model)" text.
            this.checkedListBoxReportSystems.FormattingEnabled = true;
            this.checkedListBoxReportSystems.Name = "checkedListBoxReportSystems";
            this.checkedListBoxReportSystems.Size = new System.Drawing.Size(300, 120);
            this.checkedListBoxReportSystems.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.checkedListBoxReportSystems_Format);
            // Each radio pair sits in its own panel, and radio buttons in one container exclude
            // each other, so paper size and format are chosen independently.
            this.flowLayoutPanelReportPaper.AutoSize = true;
            this.flowLayoutPanelReportPaper.Controls.Add(this.labelReportPaper);
            this.flowLayoutPanelReportPaper.Controls.Add(this.radioButtonReportA4);
            this.flowLayoutPanelReportPaper.Controls.Add(this.radioButtonReportA3);
            this.flowLayoutPanelReportPaper.Name = "flowLayoutPanelReportPaper";
            this.labelReportPaper.AutoSize = true;
            this.labelReportPaper.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelReportPaper.Name = "labelReportPaper";
            this.radioButtonReportA4.AutoSize = true;
            // A4 and PDF start checked, so each pair begins with a choice made.
            this.radioButtonReportA4.Checked = true;
            this.radioButtonReportA4.Name = "radioButtonReportA4";
            this.radioButtonReportA4.Text = "A4";
            this.radioButtonReportA3.AutoSize = true;
            this.radioButtonReportA3.Name = "radioButtonReportA3";
            this.radioButtonReportA3.Text = "A3";
            this.flowLayoutPanelReportFormat.AutoSize = true;
            this.flowLayoutPanelReportFormat.Controls.Add(this.labelReportFormat);
            this.flowLayoutPanelReportFormat.Controls.Add(this.radioButtonReportPDF);
            this.flowLayoutPanelReportFormat.Controls.Add(this.radioButtonReportRTF);
            this.flowLayoutPanelReportFormat.Name = "flowLayoutPanelReportFormat";
            this.labelReportFormat.AutoSize = true;
            this.labelReportFormat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelReportFormat.Name = "labelReportFormat";
            this.radioButtonReportPDF.AutoSize = true;
            this.radioButtonReportPDF.Checked = true;
            this.radioButtonReportPDF.Name = "radioButtonReportPDF";
            this.radioButtonReportPDF.Text = "PDF";
            this.radioButtonReportRTF.AutoSize = true;
            this.radioButtonReportRTF.Name = "radioButtonReportRTF";
            this.radioButtonReportRTF.Text = "RTF";
            this.buttonReport.AutoSize = true;
            this.buttonReport.Name = "buttonReport";
            this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
            this.buttonChillerReport.AutoSize = true;
            this.buttonChillerReport.Name = "buttonChillerReport";
            this.buttonChillerReport.Click += new System.EventHandler(this.buttonChillerReport_Click);
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_ReportSelected);
            this.Load += new System.EventHandler(this.MainForm_ReportLoad);
            // ResumeLayout(false) followed by PerformLayout lays the children out once, after all
            // of them are in place.
            this.flowLayoutPanelReport.ResumeLayout(false);
            this.flowLayoutPanelReport.PerformLayout();
            this.tabPageReport.ResumeLayout(false);
        }

        /// <summary>
        /// Report-tab controls, created in InitializeReport and null until it runs.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelReport;
        private System.Windows.Forms.Label labelReportContents;
        private System.Windows.Forms.CheckBox checkBoxReportMaterialList;
        private System.Windows.Forms.CheckBox checkBoxReportRooms;
        private System.Windows.Forms.CheckBox checkBoxReportODUs;
        private System.Windows.Forms.CheckBox checkBoxReportIDUs;
        private System.Windows.Forms.CheckBox checkBoxReportPiping;
        private System.Windows.Forms.CheckBox checkBoxReportWiring;
        private System.Windows.Forms.CheckBox checkBoxReportDipSwitch;
        private System.Windows.Forms.CheckBox checkBoxReportCentralCtrl;
        private System.Windows.Forms.CheckBox checkBoxReportDXF;
        private System.Windows.Forms.CheckBox checkBoxReportExcel;
        private System.Windows.Forms.Label labelReportSystems;
        private System.Windows.Forms.CheckedListBox checkedListBoxReportSystems;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelReportPaper;
        private System.Windows.Forms.Label labelReportPaper;
        private System.Windows.Forms.RadioButton radioButtonReportA4;
        private System.Windows.Forms.RadioButton radioButtonReportA3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelReportFormat;
        private System.Windows.Forms.Label labelReportFormat;
        private System.Windows.Forms.RadioButton radioButtonReportPDF;
        private System.Windows.Forms.RadioButton radioButtonReportRTF;
        private System.Windows.Forms.Button buttonReport;
        private System.Windows.Forms.Button buttonChillerReport;
    }
}
