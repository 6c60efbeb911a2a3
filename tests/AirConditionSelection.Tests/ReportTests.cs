using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AirConditionSelection.UI;
using iTextSharp.text.pdf;
using MyCommonTools;
using MyControls;
using netDxf;
using netDxf.Entities;
using SelectionCode;
using Xunit;

namespace AirConditionSelection.Tests
{
    /// <summary>
    /// The report tab of the main window on a project made in it (rooms, indoor units, two outdoor
    /// systems, a chiller system, the diagrams with their lengths and a central controller): the
    /// files each job writes, read back, then the rules they rest on.
    /// </summary>
    public class ReportTests : IDisposable
    {
        static UnitProcess Unit { get { return MyAppConfig.UnitConverter; } }
        readonly MainForm form;
        readonly string dir = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
        MyProject P { get { return form.CurrentProject; } }
        ProjectODUsData Odu(int i) { return P.projectODUsManager.GetProjectOutdoorByIndex(i); }

        public ReportTests()
        {
            Fresh.Config();
            // As a change of language does: the strings and the catalogue's names in the fresh
            // INI's language, whatever language an earlier test left them in.
            MyAppConfig.LanguagesManager.LanguageChangedListener();
            Directory.CreateDirectory(dir);
            form = new MainForm();
            form.Show();
            MakeProject();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        void Click(int tab, string button)
        {
            Find<TabControl>("tabControlMain").SelectedIndex = tab;
            Find<Button>(button).PerformClick();
        }

        ProjectRoomData AddRoom(double load, string familyID)
        {
            Click(TabPageIndex.RoomList, "buttonAddRoom");
            DataGridViewRow row = Find<DataGridView>("gridRooms").Rows.Cast<DataGridViewRow>().Last();
            row.Cells["colRoomArea"].Value = (load * 8).ToString();
            row.Cells["colRoomCooling"].Value = load.ToString();
            row.Cells["colRoomHeating"].Value = (familyID == null) ? "0" : load.ToString();
            ProjectRoomData room = (ProjectRoomData)row.Tag;
            if (familyID != null)
            {
                MyDataGridView grid = Find<MyDataGridView>("gridRoomIDUs");
                MyListBoxItem item = grid.Controls.OfType<MyListBox>().Single().Items.Cast<MyListBoxItem>()
                    .Single(i => i.ToString().EndsWith("-" + MyAppConfig.deviceDataManager.IDUsFamily[familyID].FamilyStr));
                grid.SetCellValue(grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == room).Index, "colIDUFamily", item.Title);
                CheckedListBox free = Find<CheckedListBox>("checkedListBoxFreeIDUs");
                for (int i = 0; i < free.Items.Count; i++)
                    free.SetItemChecked(i, true);
                Click(TabPageIndex.ODUsList, "buttonSelectODU");
            }
            return room;
        }

        /// <summary>
        /// Two rooms with an outdoor system each, a room served by an oil-free centrifugal
        /// chiller; the pipe and wired controller cable lengths the piping and wiring tabs take;
        /// a central controller for both systems.
        /// </summary>
        void MakeProject()
        {
            Find<TextBox>("textBoxProjectName").Text = "Office block";
            Find<TextBox>("textBoxClientName").Text = "Client A";
            AddRoom(20, "IndFamily_Cassette");
            AddRoom(12, "IndFamily_Wall");
            ProjectRoomData hall = AddRoom(600, null);
            Find<ComboBox>("comboBoxFirstSeries").SelectedItem = FirstSeries.Chiller;
            CheckedListBox rooms = Find<CheckedListBox>("checkedListBoxChillerRooms");
            rooms.SetItemChecked(rooms.Items.IndexOf(hall), true);
            Find<DataGridView>("gridChillerSeries").Rows.Cast<DataGridViewRow>()
                .Single(r => ((SelectingODUTypeQtyData)r.Tag).Series.SeriesID == "Air-cooled.OilFreeCentrifugal").Cells["colChillerQty"].Value = "1";
            Click(TabPageIndex.ChillerODU, "buttonSelectChiller");

            foreach (ProjectODUsData odu in P.projectODUsManager.ODUsList)
            {
                foreach (PipingNode n in odu.pipingGraph.GetAllNodes(odu.pipingGraph.IndoorTree))
                    n.Pipe.Length = 5;
                foreach (WiringNode n in odu.wiringGraph.IndoorList)
                    n.WiredCableLen = 8;
                odu.wiringGraph.DrawWiringImage().Dispose();
            }
            CentralCtrlGraph ctrl = new CentralCtrlGraph(null, P, CentralCtrlGraph.CentralControlMode, "CC001", "CentralCtrl-CC64");
            P.CentralCtrls.Add(ctrl);
            ctrl.AddConverter();
            string err = "";
            foreach (ProjectODUsData odu in P.projectODUsManager.ODUsList)
                Assert.True(ctrl.Converters[0].AddODU(odu, ref err), err);
            ctrl.CreateGraph();
        }

        /// <summary>
        /// The PDF's text by pdftotext, spaces collapsed: laid out, one line a row; or in reading
        /// order (a table row's cells one after another) as one string.
        /// </summary>
        static List<string> PdfLines(string file, bool layout = true)
        {
            ProcessStartInfo start = new ProcessStartInfo("pdftotext", (layout ? "-layout \"" : "\"") + file + "\" -");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process p = Process.Start(start))
            {
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (!layout)
                {
                    return new List<string> { Regex.Replace(text, @"\s+", " ") };
                }
                return text.Split('\n').Select(l => Regex.Replace(l, @"\s+", " ").Trim()).Where(l => l.Length > 0).ToList();
            }
        }

        /// <summary>
        /// A report the tab makes; a message box (a failure the report classes report) fails the
        /// test instead of waiting.
        /// </summary>
        void Make(Func<bool> make)
        {
            using (ModalWatcher w = new ModalWatcher())
            {
                w.Before = f => f != form && !(f is TipForm);
                bool made = make();
                Assert.Empty(w.Seen.Where(f => f != form && !(f is TipForm)).Select(f => f.Text + ": " + f.GetType()
                    .GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)));
                Assert.True(made);
            }
        }

        /// <summary>Read from its bytes, so that the file is not held open.</summary>
        static PdfReader Pdf(string file)
        {
            return new PdfReader(File.ReadAllBytes(file));
        }

        /// <summary>As GetExtralRefCharge gives it, to the hundredth.</summary>
        static void Near(double expected, double actual)
        {
            Assert.InRange(actual, expected - 0.0051, expected + 0.0051);
        }

        string Weight(double kg)
        {
            return Unit.ToCurrentWeight(kg) + " " + Unit.GetWeightStr();
        }

        [Fact]
        public void PdfReportHoldsTheChosenSectionsOfTheChosenSystemsOnThePaperChosen()
        {
            string file = Path.Combine(dir, "report.pdf");
            Make(() => form.MakeReport(file));
            List<string> lines = PdfLines(file);
            Assert.Equal(iTextSharp.text.PageSize.A4.Width, Pdf(file).GetPageSize(1).Width);
            Assert.Contains("Office block", lines);
            Assert.Contains("Client A", lines);
            foreach (string title in new[] { "1. Material list", "2. Room list", "3. System design", "3.1 System 1--ODU001", "3.1.1 Outdoor unit",
                "3.1.2 Indoor units", "3.1.3 Piping diagram", "Piping limits check", "3.1.4 Wiring diagram", "3.1.5 Dip switch settings", "3.2 System 2--ODU002", "4. Central control" })
                Assert.Contains(title, lines);
            ProjectRoomData room = P.projectRoomManager.GetProjectRoomByIndex(0);
            Assert.Contains(string.Join(" ", room.Name, Unit.ToCurrentArea(room.Area), Unit.ToCurrentCapacity(room.DesignLoadCooling), Unit.ToCurrentCapacity(room.ActualLoadCooling),
                Unit.ToCurrentCapacity(room.DesignLoadHeating), Unit.ToCurrentCapacity(room.ActualLoadHeating), room.IDUsCount), lines);
            foreach (ProjectIDUsData idu in Odu(1).GetIndoorList())
                Assert.Contains(lines, l => l.StartsWith(idu.Name + " " + idu.Model + " "));
            Assert.Contains("Additional charge on site " + Weight(Odu(0).GetExtralRefCharge()), lines);
            Assert.Contains("Additional charge on site " + Weight(Odu(1).GetExtralRefCharge()), lines);
            Assert.Contains(lines, l => l.StartsWith("ODU002 " + Odu(1).GetIndoorList()[0].Name + " " + Odu(1).GetIndoorList()[0].Model));
            Assert.Contains("GW2 CIF-10 ---00001", lines);

            Find<TabControl>("tabControlMain").SelectedIndex = TabPageIndex.Report;
            Find<CheckedListBox>("checkedListBoxReportSystems").SetItemChecked(0, false);
            Find<RadioButton>("radioButtonReportA3").Checked = true;
            Make(() => form.MakeReport(file));
            lines = PdfLines(file);
            Assert.Equal(iTextSharp.text.PageSize.A3.Width, Pdf(file).GetPageSize(1).Width);
            Assert.DoesNotContain("3.1 System 1--ODU001", lines);
            Assert.Contains("3.2 System 2--ODU002", lines);
        }

        [Fact]
        public void RtfReportHoldsTheSameSectionsAndFigures()
        {
            string file = Path.Combine(dir, "report.rtf");
            Find<RadioButton>("radioButtonReportRTF").Checked = true;
            Make(() => form.MakeReport(file));
            string rtf = File.ReadAllText(file, System.Text.Encoding.GetEncoding(1252));
            Assert.StartsWith("{\\rtf1", rtf);
            Assert.Contains("\\paperw11907\\paperh16840", rtf);
            foreach (string s in new[] { "Office block", "Client A", "3.2 System 2--ODU002", "Piping limits check", "Central control",
                Odu(1).GetIndoorList()[2].Name, Odu(1).Model, "Additional charge on site", Weight(Odu(1).GetExtralRefCharge()) })
                Assert.Contains(s, rtf);
        }

        [Fact]
        public void DxfFilesOfTheDiagramsLieBesideTheReport()
        {
            Find<CheckBox>("checkBoxReportDXF").Checked = true;
            Make(() => form.MakeReport(Path.Combine(dir, "report.pdf")));
            string cad = Path.Combine(dir, "report-CADfiles");
            Assert.Equal(new[] { "CC001-CentralCtrl.dxf", "ODU001-Piping.dxf", "ODU001-Wiring.dxf", "ODU002-Piping.dxf", "ODU002-Wiring.dxf" },
                Directory.GetFiles(cad).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));

            DxfDocument piping = DxfDocument.Load(Path.Combine(cad, "ODU002-Piping.dxf"));
            Assert.NotEmpty(piping.Lines);
            Assert.Contains("\nELLIPSE\r\n", File.ReadAllText(Path.Combine(cad, "ODU002-Piping.dxf")));
            List<string> texts = piping.MTexts.Select(t => t.Value).ToList();
            Assert.Contains(Odu(1).GetIndoorList()[0].Name, texts);
            Assert.Contains(Odu(1).pipingGraph.IndoorTree.Pipe.PipeDia, texts);
            // the outdoor unit's drawing as a block
            Insert odu = piping.Inserts.Single();
            Assert.Equal("ODU", odu.Block.Name);
            Assert.Equal(new[] { "Arc", "Arc", "Circle", "Line", "Line", "Line", "Line" }, odu.Block.Entities.Select(e => e.GetType().Name).OrderBy(n => n));

            DxfDocument wiring = DxfDocument.Load(Path.Combine(cad, "ODU001-Wiring.dxf"));
            Assert.Contains(Odu(0).GetIndoorList()[0].ControllerModel, wiring.MTexts.Select(t => t.Value));
            Assert.Single(wiring.Inserts);
            Assert.Contains("CC001", DxfDocument.Load(Path.Combine(cad, "CC001-CentralCtrl.dxf")).MTexts.Select(t => t.Value));
        }

        [Fact]
        public void ChillerReportAddsTheSeriesDocumentsForEachSystem()
        {
            string file = Path.Combine(dir, "chiller.pdf");
            Make(() => form.MakeChillerReport(file));
            ProjectChillerSystemData system = P.projectChillerSystemManager.GetChillerSystemByIndex(0);
            Assert.Equal(new[] { "CHF-700" }, system.ODUmodels);
            // the series page and the series' eight documents, then the model's three
            Assert.Equal(12, Pdf(file).NumberOfPages);
            string text = string.Join(" ", PdfLines(file));
            string[] inOrder = { MyAppConfig.deviceDataManager.ChillerOutdoorUnits.GetDataByModel("CHF-700").Series, "System: " + system.Name, "Air Cooled", "R410A", "Cooling Only",
                "Selling points", "Power curve", "Water system", "Size and installation room", "Wiring diagram", "Installation directions", "Commissioning",
                "Running and protection", "CHF-700 parameters", "CHF-700 capacity and efficiency", "CHF-700 exploded diagram" };
            int at = 0;
            foreach (string s in inOrder)
            {
                int next = text.IndexOf(s, at, StringComparison.Ordinal);
                Assert.True(next >= at, s);
                at = next + s.Length;
            }
        }

        [Fact]
        public void MaterialListTotalsAreInTheReportAndTheExcelList()
        {
            Find<CheckBox>("checkBoxReportExcel").Checked = true;
            Make(() => form.MakeReport(Path.Combine(dir, "report.pdf")));
            double charge = Unit.ToCurrentWeight(Odu(0).GetExtralRefCharge()) + Unit.ToCurrentWeight(Odu(1).GetExtralRefCharge());
            // model, unit, quantity: units of both systems, branch joints (one and two), wired
            // controllers of the first system with 8 m of cable each, the wireless ones of the
            // second, the central controller with an interface a system, pipes, refrigerant
            string[][] totals = {
                new[] { "VHP-080", "set", "2" }, new[] { "VC-112", "set", "2" }, new[] { "VW-045", "set", "3" }, new[] { "BRP-22", "set", "3" },
                new[] { "WRC-100", "set", "2" }, new[] { "Shielded cable, 3 x 0.75 mm²", "m", "16" }, new[] { "RMC-10", "set", "3" },
                new[] { "CCM-64", "set", "1" }, new[] { "CIF-10", "set", "2" }, new[] { "15.88x9.52 " + Unit.GetPipeDiaStr(), "m", "15" },
                new[] { "R410A", Unit.GetWeightStr(), charge.ToString() } };

            ExcelCommonOpt book = new ExcelCommonOpt(Path.Combine(dir, "report.xls"));
            int count = P.GetMaterialList().Count;
            Dictionary<string, string> rows = new Dictionary<string, string>();
            for (int r = 2; r < count + 2; r++)
                rows[book.GetCellContent(1, r, 1).ToString()] = book.GetCellContent(1, r, 2) + " " + book.GetCellContent(1, r, 3);
            Assert.Equal(MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Table.Content.Total"), book.GetCellContent(1, count + 2, 1));
            book.ExitExcel();
            string text = PdfLines(Path.Combine(dir, "report.pdf"), false).Single();
            foreach (string[] t in totals)
            {
                Assert.Equal(t[1] + " " + t[2], rows[t[0]]);
                Assert.Matches(Regex.Escape(t[0]) + ".{0,60}?" + Regex.Escape(" " + t[1] + " " + t[2] + " "), text);
            }
            // rated cooling capacity of the indoor units (2 x 11.2 + 3 x 4.5 kW) and outdoor units
            Assert.Contains("IDU: 35.9 ODU: 50.4", text);
        }

        /// <summary>
        /// Every rule charges the liquid pipes (per metre: 12.7 mm 0.11 kg, 9.52 mm 0.057 kg,
        /// 6.35 mm 0.022 kg); a table rule adds its amount for a module of its own series only, so
        /// a 16 HP module of the 380 V heat pump series is charged 4.5 kg by that rule alone.
        /// </summary>
        [Theory]
        [InlineData("RefChargeMRVIII380", 4.5)]
        [InlineData("RefChargeMRVIII220", 0)]
        [InlineData("RefChargeSII", 0)]
        [InlineData("RefChargeMRVIIIS", 0)]
        [InlineData("RefChargeMRVS", 0)]
        public void EachSeriesChargesTheLiquidPipesAndItsAmountForTheModule(string rule, double moduleAmount)
        {
            ProjectODUsData odu = Odu(1);
            odu.ModelID = "ODU-MRVIIIC380V-16";
            PipingNode main = odu.pipingGraph.IndoorTree;
            Assert.Equal("28.58x12.7", main.Pipe.PipeDia);
            main.Pipe.Length = 10;
            // main pipe 10 m of 12.7 mm; 5 m of 9.52 mm after the first branch; three 5 m of 6.35 mm
            double w3 = 10 * 0.11 + 5 * 0.057 + 3 * 5 * 0.022;
            RefChargeCompute charge = (RefChargeCompute)Activator.CreateInstance(typeof(RefChargeCompute).Assembly.GetType("SelectionCode." + rule), odu);
            Assert.Equal(w3 + moduleAmount, charge.GetExtraRefrigerant(), 6);
        }

        [Fact]
        public void TheOutdoorSeriesChoosesItsRuleAndACombinationIsChargedPerModule()
        {
            // an 8 HP module of the 380 V heat pump series adds nothing to the pipes
            ProjectODUsData odu = Odu(1);
            Near(2 * 5 * 0.057 + 3 * 5 * 0.022, odu.GetExtralRefCharge());
            odu.ModelID = "ODU-MRVIIIC380V-14";
            // a 14 HP module: 2 kg, and a main pipe of 12.7 mm
            Near(5 * 0.11 + 5 * 0.057 + 3 * 5 * 0.022 + 2, odu.GetExtralRefCharge());
            // two 12 HP modules of 2 kg each
            odu.ModelID = "ODU-MRVIIIC380V-24";
            Assert.Equal(new[] { "ODU-MRVIIIC380V-12", "ODU-MRVIIIC380V-12" }, odu.SubUnitsIDs);
            Near(new RefChargeSII(odu).GetExtraRefrigerant() + 4, odu.GetExtralRefCharge());
        }

        [Fact]
        public void ASectionWhoseChoiceIsOffIsLeftOutAndTheOthersAreNumberedOn()
        {
            Find<CheckBox>("checkBoxReportRooms").Checked = false;
            Find<CheckBox>("checkBoxReportCentralCtrl").Checked = false;
            Find<CheckBox>("checkBoxReportDipSwitch").Checked = false;
            string file = Path.Combine(dir, "report.pdf");
            Make(() => form.MakeReport(file));
            List<string> lines = PdfLines(file);
            Assert.Contains("2. System design", lines);
            Assert.DoesNotContain("Room list", string.Join("\n", lines));
            Assert.DoesNotContain(lines, l => l.Contains("Central control") || l.Contains("Dip switch settings"));
            Assert.Contains("2.1.4 Wiring diagram", lines);
        }
    }
}
