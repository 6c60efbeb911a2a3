/*
 * Drives the main window through its File menu as a user would, with a ModalWatcher whose Before
 * callback answers each form that comes up. The main window is let through, and the Excel or admin
 * form gets its control clicked. A file dialog gets a file name and its open/save button, and a
 * message box has its text read from a private field, after which the form behind it is closed.
 * Workbooks are built with ExcelCommonOpt or NPOI, imported and exported, then checked against the
 * window's controls, the project and the device catalogue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AirConditionSelection.UI;
using MyCommonTools;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SelectionCode;
using Xunit;

namespace AirConditionSelection.Tests
{
    /// <summary>
    /// The Excel import/export (ExcelOptForm) and the administrator's window (AdminForm), each
    /// opened from the main window's menu, with the file dialogs answered as a user would.
    /// </summary>
    public class ExcelAdminTests : IDisposable
    {
        /// <summary>
        /// The device catalogue held by MyAppConfig, fetched on each use. The lookup tests compare
        /// against it, and the database test reloads it.
        /// </summary>
        static DeviceDataManager Dev { get { return MyAppConfig.deviceDataManager; } }
        /// <summary>
        /// The template workbook in the application folder. The template download must reproduce it
        /// byte for byte, and ProjectWorkbook fills a copy of it.
        /// </summary>
        static readonly string Template = Application.StartupPath + "/TemplateData/ProjectData.xlsx";
        readonly MainForm form;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts from Fresh.Config and a
        /// newly shown main window, which Dispose releases.
        /// </summary>
        public ExcelAdminTests()
        {
            Fresh.Config();
            form = new MainForm();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Reads the table by position from 0 to Count-1 and casts each entry, so the catalogue's
        /// order can be compared element by element with the order of the import lookups.
        /// </summary>
        static IEnumerable<T> Items<T>(InitialOrderHashTable list)
        {
            return Enumerable.Range(0, list.Count).Select(i => (T)list[i]);
        }

        /// <summary>
        /// A new .xlsx path in the temp folder, unique by GUID, so no test reads a file that
        /// another test wrote. The files are left behind.
        /// </summary>
        static string NewFile()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
        }

        /// <summary>
        /// Reads a non-public instance field through reflection, or returns null when no field of
        /// that name is found. Private fields of base classes are not returned, so only t itself is
        /// searched; that is why FileDialog's fields are read with typeof(FileDialog) rather than
        /// with the dialog's own type.
        /// </summary>
        static object Field(object o, Type t, string name)
        {
            FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? null : field.GetValue(o);
        }

        /// <summary>
        /// Opens ExcelOptForm from the File menu and clicks one of its controls; a file dialog is
        /// answered with file, the not-saved question with No, and every other message closes the
        /// form. Returns those messages.
        /// </summary>
        List<string> Excel(string control, string file)
        {
            List<string> messages = new List<string>();
            Form excel = null;
            using (ModalWatcher w = new ModalWatcher())
            {
                // Returns true only for the message boxes whose text is kept. Every other form is
                // either left running or answered here.
                w.Before = f =>
                {
                    // A file dialog's window keeps its FileDialog in an owner field. For any other
                    // form this is null, which selects the branches below.
                    FileDialog dialog = Field(f, f.GetType(), "owner") as FileDialog;
                    if (f == form)
                    {
                        // The main window is seen too, and it is left as it is.
                        return false;
                    }
                    if (f is ExcelOptForm)
                    {
                        // The form is kept so that the message branch can close it. The click is
                        // queued with BeginInvoke so that it runs inside the form's own message
                        // loop. The protected OnClick is called by reflection because a label such
                        // as labelGetTemplateFile has no PerformClick.
                        excel = f;
                        Control c = f.Controls[control];
                        f.BeginInvoke((Action)(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty })));
                    }
                    else if (dialog != null)
                    {
                        ((ComboBox)Field(dialog, typeof(FileDialog), "fileNameComboBox")).Text = file;
                        // The file name goes into the dialog's name box, and the open/save button
                        // is clicked once the dialog runs. Both are private members of FileDialog.
                        f.BeginInvoke((Action)((Button)Field(dialog, typeof(FileDialog), "openSaveButton")).PerformClick);
                    }
                    else
                    {
                        // Any other form is taken to be a message box, and its private msgbox_text
                        // field holds the text shown.
                        string text = (string)Field(f, f.GetType(), "msgbox_text");
                        // The not-saved question (the same text AskSaved uses) is answered No, so
                        // the current project is dropped unsaved and the operation goes on.
                        if (text == MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.MainForm.NotSaved"))
                        {
                            f.DialogResult = DialogResult.No;
                            return false;
                        }
                        // Any other message ends the operation. Its text is kept, and ExcelOptForm
                        // is closed through a queued call so that the menu click can return.
                        messages.Add(text);
                        excel.BeginInvoke((Action)(() => excel.Close()));
                        return true;
                    }
                    return false;
                };
                // Finds excelMenuItem among the drop-down items of every top-level menu and clicks
                // it; Single fails unless exactly one item has that name. The callback above
                // handles every form that follows.
                form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == "excelMenuItem").PerformClick();
            }
            // The message texts in the order they were shown, which the tests compare as whole
            // arrays.
            return messages;
        }

        /// <summary>The project's content as text, the units of each outdoor system in name order.</summary>
        static string Describe(MyProject p)
        {
            // Joins the project information, each room with its area, loads and indoor unit names,
            // each indoor unit with its model, and each outdoor system with its catalogue series
            // and its indoor unit names sorted. Units appear by name rather than by ID, so two
            // projects built separately can be compared as one string.
            return string.Join("|", new object[] { p.ProjectName, p.ClientName, p.Memo, p.CoolingOutdoorDB, p.HeatingOutdoorWB, p.Climate, p.PowerHz, string.Join(",", p.PowerVoltage), p.SelectingCondition }
                .Concat(p.projectRoomManager.AllRooms.Select(r => r.Name + "," + r.Area + "," + r.DesignLoadCooling + "," + r.DesignLoadHeating + "," + string.Join(",", r.IDUsIDsList.Select(id => p.projectIDUsManager.GetProjectIndoorByID(id).Name))))
                .Concat(Enumerable.Range(0, p.projectIDUsManager.IDUsCount).Select(i => p.projectIDUsManager.GetProjectIndoorByIndex(i)).Select(u => u.Name + "," + u.ModelID))
                .Concat(p.projectODUsManager.ODUsList.Select(o => o.Name + "," + Dev.OutdoorUnits[o.ModelID].SeriesID + "," + string.Join(",", o.IndoorUnitIDs.Select(id => p.projectIDUsManager.GetProjectIndoorByID(id).Name).OrderBy(n => n)))));
        }

        /// <summary>A copy of the template filled with a project: information, rooms whose units come from a family, and units given by model.</summary>
        static string ProjectWorkbook(Action<ExcelCommonOpt> change = null)
        {
            // Each call writes a fresh copy of the template, so a change made by one test never
            // reaches another.
            string file = NewFile();
            ExcelCommonOpt x = new ExcelCommonOpt(Template);
            // ExcelCommonOpt cells are given as sheet, row, column and value. Sheet 1, row 2,
            // column 2 holds the project name that the main window shows.
            x.SetCellContent(1, 2, 2, "Harbour offices");
            x.SetCellContent(1, 9, 2, "tender");
            x.SetCellContent(1, 6, 5, 33);
            x.SetCellContent(1, 12, 3, 1);
            // Eight values per room, with null cells left empty. The last two values name an
            // indoor family and a unit count: two Cassette units for Lobby and one Wall unit for
            // Office.
            object[][] rooms = { new object[] { "Lobby", 40, 100, null, 90, null, "Cassette", 2 }, new object[] { "Office", 12, null, 3.5, null, 3, "Wall", 1 } };
            // Value index c goes to column 1 when c = 0, to column c + 3 when c is 1 to 5, and to
            // column c + 7 when c is 6 or 7. For example, Office's 3.5 (c = 3) lands in sheet 2,
            // row 3, column 6, where the export test reads it back.
            for (int r = 0; r < rooms.Length; r++)
                for (int c = 0; c < 8; c++)
                    if (rooms[r][c] != null) x.SetCellContent(2, r + 2, c < 6 ? (c == 0 ? 1 : c + 3) : c + 7, rooms[r][c]);
            // Unit lines go to sheet 3 from row 2, five columns each, and are written even when
            // empty. ODU-A serves Lobby; IDU-S, model VW-028, is on ODU-A in Office; IDU-F has no
            // outdoor unit and no room.
            string[][] units = { new[] { "ODU-A", "VHP", "", "", "Lobby" }, new[] { "ODU-A", "VHP", "IDU-S", "VW-028", "Office" }, new[] { "", "", "IDU-F", "VW-022", "" } };
            for (int r = 0; r < units.Length; r++)
                for (int c = 0; c < 5; c++)
                    x.SetCellContent(3, r + 2, c + 1, units[r][c]);
            // The test's change is applied last, so it can overwrite any cell written above.
            if (change != null) change(x);
            x.SaveAs(file);
            // Excel is exited after saving, and the caller gets only the file path.
            x.ExitExcel();
            return file;
        }

        [Fact]
        public void TheTemplateIsSavedToTheChosenFileAndHasTheLayoutTheImportReads()
        {
            // Clicking the label with a chosen file must report success and write the template
            // unchanged.
            string file = NewFile(), err = "";
            Assert.Equal(new[] { "OK! You got an empty project-file successfully!" }, Excel("labelGetTemplateFile", file));
            Assert.Equal(File.ReadAllBytes(Template), File.ReadAllBytes(file));

            // The saved copy must pass the import's validity check. Reading its lookup sheets
            // fills ImportProject's static lists, which are then compared with the catalogue in
            // index order.
            Assert.True(new ImportProject(new MyProject(), file).isValidExcelFile(ref err), err);
            ExcelCommonOpt x = new ExcelCommonOpt(file);
            Assert.True(ImportProject.GetIDUsFamilyData(x, ref err) && ImportProject.GetODUseriesData(x, ref err));
            x.ExitExcel();
            // the lookups hold every family and outdoor series of the catalogue
            Assert.Equal(Items<IndFamilyData>(Dev.IDUsFamily.DataLists).Select(f => f.NickName), ImportProject.simpleFamily);
            Assert.Equal(Items<IndFamilyData>(Dev.IDUsFamily.DataLists).Select(f => f.FamilyID), ImportProject.IDUsFamilyIDs);
            Assert.Equal(Items<ODUseriesData>(Dev.ODUsSeries.DataLists).Select(s => s.SeriesID), ImportProject.ODUsSeriesIDs);
        }

        [Fact]
        public void AnImportedWorkbookIsShownInEveryTabAndItsExportImportedGivesItBack()
        {
            // The import answers with a single OK! message and replaces the project shown.
            Assert.Equal(new[] { "OK!" }, Excel("buttonImport", ProjectWorkbook()));
            MyProject imported = form.CurrentProject;
            Assert.Equal("Harbour offices", form.Controls.Find("textBoxProjectName", true).Single().Text);
            Assert.Equal(new[] { "Lobby", "Office" }, ((DataGridView)form.Controls.Find("gridRooms", true).Single()).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            // Lobby: 40 m2 x 100 W/m2 by the template's formula, two cassettes; Office: one wall unit and IDU-S.
            Assert.Equal(4, imported.projectRoomManager.GetProjectRoomByName("Lobby").DesignLoadCooling);
            // Five indoor rows: two cassettes for Lobby, one wall unit for Office, and IDU-S and
            // IDU-F from the unit sheet.
            Assert.Equal(5, ((DataGridView)form.Controls.Find("gridIDUs", true).Single()).Rows.Count);
            Assert.Equal("ODU-A", ((DataGridView)form.Controls.Find("gridODUs", true).Single()).Rows[0].Cells[0].Value);
            Assert.Equal(2, ((CheckedListBox)form.Controls.Find("checkedListBoxFreeIDUs", true).Single()).Items.Count);

            // Exporting the imported project writes the same layout, and the IDU-S line comes out
            // on row 5 of sheet 3.
            string export = NewFile();
            Assert.Equal(new[] { "OK!" }, Excel("buttonExport", export));
            ExcelCommonOpt x = new ExcelCommonOpt(export);
            Assert.Equal("Harbour offices", x.GetCellContent(1, 2, 2));
            Assert.Equal(3.5, x.GetCellContent(2, 3, 6));
            Assert.Equal(new object[] { "ODU-A", "VHP", "IDU-S", "VW-028", "Office" }, Enumerable.Range(1, 5).Select(c => x.GetCellContent(3, 5, c)));
            x.ExitExcel();

            // Importing the export builds a new project object whose content, compared through
            // Describe, equals the first import.
            Assert.Equal(new[] { "OK!" }, Excel("buttonImport", export));
            Assert.NotSame(imported, form.CurrentProject);
            Assert.Equal(Describe(imported), Describe(form.CurrentProject));
        }

        [Theory]
        [InlineData(2, 1, 15, "Extra", "Room has the wrong number of columns")]
        [InlineData(1, 11, 1, "3", "Project information error")]
        [InlineData(2, 6, 16, "", "Error IDU Family-ID Row-6")]
        public void AWorkbookBreakingAnImportRuleIsRefusedAndKeepsTheCurrentProject(int sheet, int row, int col, string value, string message)
        {
            // A first, valid import supplies the project that the refused import must leave in
            // place.
            Excel("buttonImport", ProjectWorkbook());
            MyProject before = form.CurrentProject;
            // The test's one cell is written over an otherwise valid workbook, and the import must
            // report only the expected message.
            Assert.Equal(new[] { message }, Excel("buttonImport", ProjectWorkbook(x => x.SetCellContent(sheet, row, col, value))));
            // The same object is still current: the refused import never replaced the project, and
            // the grids still show it.
            Assert.Same(before, form.CurrentProject);
            Assert.Equal(new[] { "Lobby", "Office" }, form.CurrentProject.projectRoomManager.AllRooms.Select(r => r.Name));
            Assert.Equal(5, ((DataGridView)form.Controls.Find("gridIDUs", true).Single()).Rows.Count);
        }

        /// <summary>
        /// The config workbook (a sheet a table: B1 its name, row 3 the columns, row 4 their types)
        /// and the data workbook (a sheet a table: row 1 the columns, the rows below) of every table
        /// of the database, one value changed.
        /// </summary>
        static void DatabaseWorkbooks(string db, string config, string data, string table, string column, string from, string to)
        {
            MySQLiteDbHelper h = new MySQLiteDbHelper(db);
            IWorkbook cw = new XSSFWorkbook(), dw = new XSSFWorkbook();
            foreach (DataRow t in h.QuerySQL("select name from sqlite_master where type='table'").Tables[0].Rows)
            {
                string name = (string)t[0];
                DataTable cols = h.QuerySQL("pragma table_info([" + name + "])").Tables[0], rows = h.QuerySQL("select * from [" + name + "]").Tables[0];
                ISheet cs = cw.CreateSheet(name), ds = dw.CreateSheet(name);
                // NPOI rows and cells count from 0. Cell 1 of row 0 is B1, and rows 2 and 3 are
                // the sheet's third and fourth rows.
                cs.CreateRow(0).CreateCell(1).SetCellValue(name);
                IRow names = cs.CreateRow(2), types = cs.CreateRow(3), head = ds.CreateRow(0);
                for (int c = 0; c < cols.Rows.Count; c++)
                {
                    names.CreateCell(c).SetCellValue((string)cols.Rows[c]["name"]);
                    types.CreateCell(c).SetCellValue((string)cols.Rows[c]["type"]);
                    head.CreateCell(c).SetCellValue((string)cols.Rows[c]["name"]);
                }
                for (int r = 0; r < rows.Rows.Count; r++)
                {
                    IRow line = ds.CreateRow(r + 1);
                    for (int c = 0; c < rows.Columns.Count; c++)
                    {
                        // Only cells in the given table and column whose value equals from are
                        // replaced. string.Equals returns false for a non-string value, so a
                        // numeric cell is never matched.
                        object v = name == table && rows.Columns[c].ColumnName == column && from.Equals(rows.Rows[r][c]) ? to : rows.Rows[r][c];
                        if (v is string) line.CreateCell(c).SetCellValue((string)v);
                        else if (v != DBNull.Value) line.CreateCell(c).SetCellValue(Convert.ToDouble(v));
                    }
                }
            }
            h.CloseDatabase();
            using (FileStream f = File.Create(config)) cw.Write(f);
            using (FileStream f = File.Create(data)) dw.Write(f);
        }

        [Fact]
        public void TheDeviceDatabaseRebuiltFromAWorkbookLoadsWithTheCataloguesOwnLoader()
        {
            // Device.db is copied aside first, and the finally block puts it back so that later
            // tests see the catalogue as it was.
            string dir = Application.StartupPath + "/Database/", saved = Path.GetTempFileName();
            File.Copy(dir + "Device.db", saved, true);
            // Unit counts taken before the rebuild, compared afterwards to show that no rows were
            // lost.
            int indoor = Dev.IndoorUnits.DataLists.Count, outdoor = Dev.OutdoorUnits.DataLists.Count;
            Form admin = null;
            List<string> messages = new List<string>();
            try
            {
                // The two workbooks are written into the Database folder with the Wall family's
                // NickName changed to Wall-X.
                DatabaseWorkbooks(dir + "Device.db", dir + "DatabaseConfig.xlsx", dir + "DeviceData.xlsx", "IndFamily", "NickName", "Wall", "Wall-X");
                using (ModalWatcher w = new ModalWatcher())
                {
                    w.Before = f =>
                    {
                        if (f == form)
                        {
                            return false;
                        }
                        if (f is AdminForm)
                        {
                            admin = f;
                            // The generate button is clicked from the admin form's own message
                            // loop, and the form is left running.
                            f.BeginInvoke((Action)((Button)f.Controls["btnGenDevDatabase"]).PerformClick);
                            return false;
                        }
                        // Any other form is the result message. Its text is kept, and the admin
                        // form is closed so that the menu click returns.
                        messages.Add((string)Field(f, f.GetType(), "msgbox_text"));
                        admin.BeginInvoke((Action)admin.Close);
                        return true;
                    };
                    form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == "adminMenuItem").PerformClick();
                }
                Assert.Equal(new[] { "OK!" }, messages);
                // The catalogue's own loader reads the rebuilt database: the nickname must show
                // the change and both unit counts must be unchanged.
                Assert.True(Dev.InitData());
                Assert.Equal("Wall-X", Dev.IDUsFamily["IndFamily_Wall"].NickName);
                Assert.Equal(indoor, Dev.IndoorUnits.DataLists.Count);
                Assert.Equal(outdoor, Dev.OutdoorUnits.DataLists.Count);
            }
            finally
            {
                // The catalogue is closed before its file is overwritten, then reopened and
                // reloaded from the restored copy. The generated workbooks are deleted.
                Dev.CloseDatabase();
                File.Copy(saved, dir + "Device.db", true);
                Dev.OpenDatabase();
                Dev.InitData();
                File.Delete(dir + "DatabaseConfig.xlsx");
                File.Delete(dir + "DeviceData.xlsx");
            }
        }
    }
}
