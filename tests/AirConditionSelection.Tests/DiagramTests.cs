/*
 * Builds a two-system project in memory for each test, saves it to a temporary file and opens it
 * through MainForm, so every test starts from a project the form loaded itself. Points on a
 * drawing are found by sweeping a graph's own hit test over a grid of pixels. Clicks and drags are
 * delivered by invoking Control's protected mouse handlers through reflection. Dialogs raised
 * along the way are seen by a ModalWatcher, answered by a callback and kept in a list that Dispose
 * empties. P, HeatPump and ThreePipe are read from form.CurrentProject on each use, so after
 * reopening they name the newly loaded objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AirConditionSelection.UI;
using MyCommonTools;
using SelectionCode;
using Xunit;

namespace AirConditionSelection.Tests
{
    /// <summary>
    /// The piping, wiring and central-control tabs of the main window on a project of two
    /// systems (cassettes on a heat pump, walls on a three-pipe system), through the graphs' own
    /// mouse handlers and dialogs; then the rules they rest on.
    /// </summary>
    public class DiagramTests : IDisposable
    {
        static DeviceDataManager Dev { get { return MyAppConfig.deviceDataManager; } }
        readonly MainForm form;
        /// <summary>
        /// Holds every top-level window that Dialogs recorded, plus the central-control editor the
        /// last test creates itself; each is disposed along with the main window.
        /// </summary>
        readonly List<Form> dialogs = new List<Form>();
        MyProject P { get { return form.CurrentProject; } }
        /// <summary>
        /// Indexes 0 and 1 follow the order of the constructor's two AddSystem calls; the tests
        /// rely on the saved and reopened project keeping that order.
        /// </summary>
        ProjectODUsData HeatPump { get { return P.projectODUsManager.ODUsList[0]; } }
        ProjectODUsData ThreePipe { get { return P.projectODUsManager.ODUsList[1]; } }

        public DiagramTests()
        {
            Fresh.Config();
            MyAppConfig.LanguagesManager.LoadStrings();
            form = new MainForm();
            form.Show();
            // Each AddSystem call makes one room and one outdoor system: a 20 kW room with two
            // cassettes first, then a 12 kW room with three wall units.
            MyProject p = new MyProject();
            AddSystem(p, 20, "IndFamily_Cassette", 2, "ODU-Series-MRVIII-C-380V");
            AddSystem(p, 12, "IndFamily_Wall", 3, "ODU-Series-MRVIII-RC");
            Assert.True(form.OpenProject(Save(p)));
        }

        public void Dispose()
        {
            // the graphs leave the dialogs they open to the finalizer
            foreach (Form f in dialogs)
                f.Dispose();
            form.Dispose();
        }

        /// <summary>
        /// Gives one room equal cooling and heating loads and asks the catalogue for indoor model
        /// IDs of the family and quantity that cover that load. Each model becomes a project unit
        /// placed in the room. An outdoor unit of the series is then chosen for those units, and
        /// each unit is connected to it. A refused add fails the assertion and stops the fixture,
        /// so the project is never left with loose units.
        /// </summary>
        static void AddSystem(MyProject p, double load, string family, int qty, string series)
        {
            ProjectRoomData room = new ProjectRoomData(p, NewNameGen.GetNewName(p, PrefixNameType.Room));
            room.DesignLoadCooling = room.DesignLoadHeating = load;
            p.projectRoomManager.AddProjectRoom(room);
            List<ProjectIDUsData> idus = new List<ProjectIDUsData>();
            SelectingFamilyQtyData f = new SelectingFamilyQtyData { Family = Dev.IDUsFamily[family], Qty = qty };
            foreach (string m in Dev.IndoorUnits.GetIDUsIDbyFamilyAndQty(p, new List<SelectingFamilyQtyData> { f }, load, load, 0))
            {
                ProjectIDUsData idu = new ProjectIDUsData(p) { Name = NewNameGen.GetNewName(p, PrefixNameType.Indoor), ModelID = m };
                p.projectIDUsManager.AddProjectIndoor(idu);
                room.AddIndoorUnit(idu);
                idus.Add(idu);
            }
            ProjectODUsData odu = new ProjectODUsData(p) { Name = NewNameGen.GetNewName(p, PrefixNameType.Outdoor) };
            // SelectOutdoorForIDUs returns a model, which GetDataByModel resolves to the catalogue
            // entry; the project unit stores that entry's ModelID.
            odu.ModelID = Dev.OutdoorUnits.GetDataByModel(p.SelectOutdoorForIDUs(series, "130", idus)).ModelID;
            Assert.True(p.projectODUsManager.AddProjectOutdoor(odu));
            foreach (ProjectIDUsData idu in idus)
                Assert.True(odu.AddIndoorUnit(idu));
        }

        static string Save(MyProject p)
        {
            string file = Path.GetTempFileName(), err = "";
            // SaveTo reports a failure through err, which becomes the assertion's message.
            Assert.True(p.SaveTo(file, ref err), err);
            return file;
        }

        static T Find<T>(Control c, string name) where T : Control
        {
            // Searches all descendants; Single throws when the name is missing or used twice, so a
            // name must be unique within the window or dialog searched.
            return (T)c.Controls.Find(name, true).Single();
        }

        T Find<T>(string name) where T : Control
        {
            return Find<T>(form, name);
        }

        /// <summary>The label the graph draws on, in the host form shown on the page.</summary>
        Label ShowDiagram(int tab, string odus, int index)
        {
            Find<TabControl>("tabControlMain").SelectedIndex = tab;
            Find<ComboBox>(odus).SelectedIndex = index;
            TabPage page = Find<TabControl>("tabControlMain").SelectedTab;
            // Single demands that exactly one of the page's embedded forms is visible. The Label
            // is reached as the first child of that form's first control, so this path depends on
            // the host layout keeping that order.
            return (Label)page.Controls.OfType<Form>().Single(f => f.Visible).Controls[0].Controls[0];
        }

        /// <summary>The windows that act opened (host forms aside), each closed unless answer keeps it.</summary>
        List<Form> Dialogs(Action act, Func<Form, bool> answer = null)
        {
            // Windows already visible before act runs, such as the main window and a shown host
            // form, are left out of both the callback and the result.
            List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
            using (ModalWatcher w = new ModalWatcher())
            {
                // The TopLevel test drops forms embedded in tab pages, because a Form placed
                // inside another control must have TopLevel false. answer only runs for windows
                // that pass both tests.
                w.Before = f => f.TopLevel && !open.Contains(f) && (answer == null || answer(f));
                act();
                // Seen is filtered the same way, so the returned list holds only top-level windows
                // that are new to this call.
                List<Form> seen = w.Seen.Where(f => f.TopLevel && !open.Contains(f)).ToList();
                dialogs.AddRange(seen);
                return seen;
            }
        }

        static string MessageOf(Form f)
        {
            // GetField returns null when the form type has no such private field, so using this on
            // anything but a message box throws and fails the test.
            return (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        static void Mouse(Control c, string what, MouseButtons button, Point at)
        {
            // Invoking Control's protected On<what> method runs the control's own handlers and
            // subscribed events without real input. The event carries a click count of 2 and a
            // wheel delta of 0.
            typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(button, 2, at.X, at.Y, 0) });
        }

        static void Click(Control c, MouseButtons button, Point at)
        {
            Mouse(c, "MouseDown", button, at);
            Mouse(c, "MouseUp", button, at);
        }

        /// <summary>The first point of the drawing where hit holds.</summary>
        static Point Where(Func<int, int, bool> hit)
        {
            // Rows are swept top to bottom, each row left to right, in 3-pixel steps over 1400 by
            // 1200 pixels: (0,0), (3,0) … (1398,0), then (0,3). The first sampled point where hit
            // holds is returned. Only a target that covers a sampled point can be found, and a
            // match higher up wins.
            for (int y = 0; y < 1200; y += 3)
                for (int x = 0; x < 1400; x += 3)
                    if (hit(x, y))
                        return new Point(x, y);
            throw new InvalidOperationException("nothing there");
        }

        static Point Where(PipingGraph g, Func<ClickResult, PipingNode, bool> hit)
        {
            // ItsMe is checked first, so the predicate only ever sees real hits, together with the
            // node LocateNode found there.
            return Where((x, y) => { PipingNode n; ClickResult r = g.LocateNode(x, y, out n); return r.ItsMe && hit(r, n); });
        }

        static Point Where(CentralCtrlGraph g, int what)
        {
            // The node variable is shared by every probe and never read; only the returned hit
            // code is compared with what.
            CentralCtrlNode node = null;
            return Where((x, y) => g.LocateCtrlNode(x, y, ref node) == what);
        }

        static ClickResult WiringHit(WiringGraph g, int x, int y, out WiringNode node)
        {
            // The out parameter comes back through the argument array: Invoke writes its final
            // value into args[2], which is read after the call.
            object[] args = { x, y, null };
            ClickResult r = (ClickResult)typeof(WiringGraph).GetMethod("LocateWiringNode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, args);
            node = (WiringNode)args[2];
            return r;
        }

        static CentralCtrlGraph Work(Form edit)
        {
            // Reads the editor's private WorkGraph afresh on each call; the tests read it again
            // after switching the editor to BMS mode.
            return (CentralCtrlGraph)typeof(CentralCtrlForm).GetField("WorkGraph", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(edit);
        }

        /// <summary>Drags a picture of CentralCtrlForm onto a point of its diagram, the pointer going along.</summary>
        static void Drag(Form edit, PictureBox from, Point onDiagram)
        {
            // The pointer is placed first, so Cursor.Position and the point sent with the events
            // name the same spot on panelDraw.
            Cursor.Position = Find<Panel>(edit, "panelDraw").PointToScreen(onDiagram);
            // The move and up events are raised on the picture box, so the drop point is converted
            // into its coordinates; the press itself happens at (5, 5), inside the picture.
            Point at = from.PointToClient(Cursor.Position);
            Mouse(from, "MouseDown", MouseButtons.Left, new Point(5, 5));
            Mouse(from, "MouseMove", MouseButtons.Left, at);
            Mouse(from, "MouseUp", MouseButtons.Left, at);
        }

        static void DragFreeODUs(Form edit, Point onDiagram)
        {
            ListBox free = Find<ListBox>(edit, "listBoxODUs");
            // Every listed system is selected, so one drag carries all the free ones.
            for (int i = 0; i < free.Items.Count; i++)
                free.SetSelected(i, true);
            Drag(edit, Find<PictureBox>(edit, "pictureBoxODUs"), onDiagram);
        }

        static string Dia(string dia)
        {
            // Converts a catalogue diameter into the current unit, so it compares with the sizes
            // the graph stores.
            return MyAppConfig.UnitConverter.ToCurrentDia(dia);
        }

        [Fact]
        public void PipingOfTheChosenSystemIsDrawnWithItsSizesAndEdited()
        {
            // Combo index 1 is taken to be the second system, the three-pipe one that the
            // assertions read.
            Label diagram = ShowDiagram(TabPageIndex.Piping, "comboBoxPipingODU", 1);
            PipingGraph g = ThreePipe.pipingGraph;
            OutdoorUnitData od = Dev.OutdoorUnits[ThreePipe.ModelID];
            Assert.NotNull(diagram.Image);
            Assert.Equal(ThreePipe.IndoorUnitIDs.OrderBy(i => i), g.GetIndoorNodes().Select(n => n.ID).OrderBy(i => i));
            Assert.All(g.GetAllNodes(g.IndoorTree), n => Assert.NotEmpty(n.Pipe.PipeDia));
            Assert.Equal(Dia(od.GasLiquidPipe), g.IndoorTree.Pipe.PipeDia);

            // a main pipe longer than the critical length takes the larger size
            Point main = Where(g, (r, n) => n == g.IndoorTree && r.ComponentsType == ClickResult.MasterPipe);
            // The length dialog gets the critical length plus 5, for example 35 when the critical
            // length is 30. The OK press inside the callback applies the value.
            Dialogs(() => Click(diagram, MouseButtons.Left, main), f =>
            {
                Find<TextBox>(f, "textBoxValue").Text = (od.CriticalPipeLength + 5).ToString();
                Find<Button>(f, "BtnOK").PerformClick();
                return false;
            });
            Assert.Equal(od.CriticalPipeLength + 5, g.IndoorTree.Pipe.Length);
            Assert.Equal(Dia(od.LargerGasLiquidPipe), g.IndoorTree.Pipe.PipeDia);

            // a valve box on a unit, and undo takes it away again
            Click(diagram, MouseButtons.Right, Where(g, (r, n) => r.ComponentsType == ClickResult.PipingIndoor && n.Parent != null));
            Assert.Single(g.GetVBnames(false));
            // The zoom-out falls between the edit and the undo and leaves the scale at 0.75.
            Find<Button>("buttonPipingZoomOut").PerformClick();
            Assert.Equal(0.75, g.Scale);
            form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Single(i => i.Name == "undoMenuItem").PerformClick();
            // The graph is read again from ThreePipe after the undo instead of through g. Only the
            // valve box is undone; the earlier length change remains.
            Assert.Empty(ThreePipe.pipingGraph.GetVBnames(false));
            Assert.Equal(od.CriticalPipeLength + 5, ThreePipe.pipingGraph.IndoorTree.Pipe.Length);
        }

        [Fact]
        public void WiringOfTheChosenSystemIsDrawnAndItsControllersSet()
        {
            Label diagram = ShowDiagram(TabPageIndex.Wiring, "comboBoxWiringODU", 0);
            WiringGraph g = HeatPump.wiringGraph;
            Assert.NotNull(diagram.Image);
            Assert.Equal(HeatPump.IndoorUnitIDs.OrderBy(i => i), g.IndoorList.Select(n => n.ID).OrderBy(i => i));

            // the communication chain runs along rows and columns only
            CableUnit chain = (CableUnit)typeof(WiringGraph).GetField("ComCableWithIndoorAndOutdoor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g);
            // The chain is a private field read by reflection, and each segment is reached through
            // its indexer. A segment passes when its two ends share X or share Y.
            for (int i = 0; i < chain.GetLinesCount(); i++)
                Assert.True(chain[i].StartX == chain[i].EndX || chain[i].StartY == chain[i].EndY);

            ProjectIDUsData idu = g.IndoorList[0].CurrentIDU;
            string controller = idu.ControllerID;
            WiringNode node;
            // Finds the point where the wiring hit test returns code 31 on the graph's first
            // indoor node. node is written by every probe, so the comparison always uses the node
            // from that same probe.
            Point unit = Where((x, y) => WiringHit(g, x, y, out node).ComponentsType == 31 && node == g.IndoorList[0]);
            // The right click opens the controller dialog, which is answered by picking the last
            // model in comboBoxController and pressing OK.
            Form set = Dialogs(() => Click(diagram, MouseButtons.Right, unit), f =>
            {
                ComboBox models = Find<ComboBox>(f, "comboBoxController");
                models.SelectedIndex = models.Items.Count - 1;
                Find<Button>(f, "buttonOK").PerformClick();
                return false;
            }).Single();
            Assert.IsType<WiringCtrlForm>(set);
            Assert.NotEqual(controller, idu.ControllerID);
            // The last model offered is the last entry of the unit's WirelessCtrlModelID, and it
            // replaces the controller the unit had before.
            Assert.Equal(Dev.IndoorUnits[idu.ModelID].WirelessCtrlModelID.Last(), idu.ControllerID);
        }

        [Fact]
        public void CentralControlDiagramIsMadeByDraggingAndItsGatewayShowsItsData()
        {
            Find<TabControl>("tabControlMain").SelectedIndex = TabPageIndex.CentralCtrl;
            Dialogs(() => Find<Button>("buttonNewCentralCtrl").PerformClick(), f =>
            {
                Find<RadioButton>(f, "radioButtonBMS").Checked = true;
                // The graph is read after BMS mode is checked, so the drop points come from the
                // BMS diagram.
                CentralCtrlGraph g = Work(f);
                // Dropping the first device picture on the server adds a gateway; the free systems
                // are then dropped on that gateway.
                Drag(f, Find<FlowLayoutPanel>(f, "flowLayoutPanelDevices").Controls.OfType<PictureBox>().First(), Where(g, ClickResult.BMSCtrlServer));
                DragFreeODUs(f, Where(g, ClickResult.CentralCtrlConverter));
                Find<Button>(f, "buttonOK").PerformClick();
                return false;
            });
            // After OK the project holds exactly one central control, with one gateway carrying
            // both systems in list order.
            CentralCtrlGraph bms = P.CentralCtrls.Single();
            Assert.Equal(new[] { HeatPump.ID, ThreePipe.ID }, bms.Converters.Single().ODUsIDsConnected);
            Assert.Equal(bms.Name, Find<ComboBox>("comboBoxCentralCtrl").Text);
            PictureBox picture = Find<PictureBox>("pictureBoxCentralCtrl");
            Assert.NotNull(picture.Image);

            string model = null;
            // A double click on the gateway in the tab's picture opens its info dialog. The answer
            // reads textBoxModel while the dialog is up and returns true.
            Form info = Dialogs(() => Mouse(picture, "MouseDoubleClick", MouseButtons.Left, Where(bms, ClickResult.CentralCtrlConverter)),
                f => { model = Find<TextBox>(f, "textBoxModel").Text; return true; }).Single();
            Assert.IsType<BMSconverterInfo>(info);
            Assert.Equal(Dev.BMSconverters[bms.Converters[0].ID].Model, model);
        }

        [Fact]
        public void DiagramsComeBackWhenTheProjectIsOpened()
        {
            PipingGraph piping = ThreePipe.pipingGraph;
            // Every edit is made before saving: a main pipe of 42, a valve box added by right
            // click, a wired cable of 15, and two central-control graphs built directly with null
            // as their first argument.
            piping.IndoorTree.Pipe.Length = 42;
            Label diagram = ShowDiagram(TabPageIndex.Piping, "comboBoxPipingODU", 1);
            Click(diagram, MouseButtons.Right, Where(piping, (r, n) => r.ComponentsType == ClickResult.PipingIndoor && n.Parent != null));
            HeatPump.wiringGraph.IndoorList[0].WiredCableLen = 15;
            CentralCtrlGraph central = new CentralCtrlGraph(null, P, CentralCtrlGraph.CentralControlMode, "CC001", "CentralCtrl-CC64");
            string err = "";
            central.AddConverter();
            // When AddODU refuses, it returns false with err set, and err becomes the assertion
            // message.
            Assert.True(central.Converters[0].AddODU(HeatPump, ref err), err);
            central.LanCableLength = 40;
            P.CentralCtrls.Add(central);
            CentralCtrlGraph bms = new CentralCtrlGraph(null, P, CentralCtrlGraph.BMScontrolMode, "BMS001");
            bms.AddConverter("BMSconverter-BAC64");
            Assert.True(bms.Converters[0].AddODU(ThreePipe, ref err), err);
            P.CentralCtrls.Add(bms);

            // Every check below runs against the reopened project.
            Assert.True(form.OpenProject(Save(P)));
            // before a diagram is shown again: the material list holds the wired-controller
            // cable, and a report of DXF files only writes the central controls'
            Assert.Contains(P.GetMaterialList(), m => m.Category == MaterialCategory.WiredCable);
            foreach (string box in new[] { "MaterialList", "Rooms", "ODUs", "IDUs", "Piping", "Wiring", "DipSwitch", "CentralCtrl", "Excel" })
                Find<CheckBox>("checkBoxReport" + box).Checked = false;
            Find<CheckBox>("checkBoxReportDXF").Checked = true;
            // A fresh directory named by a GUID keeps this report apart from others and is deleted
            // once the files are checked.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            Dialogs(() => Assert.True(form.MakeReport(Path.Combine(dir, "report.pdf"))));
            // DXF files go into a report-CADfiles folder beside the report. Each file is named
            // after its central control with -CentralCtrl.dxf appended.
            Assert.True(File.Exists(Path.Combine(dir, "report-CADfiles", "CC001-CentralCtrl.dxf")));
            Assert.True(File.Exists(Path.Combine(dir, "report-CADfiles", "BMS001-CentralCtrl.dxf")));
            Directory.Delete(dir, true);
            // Once the diagrams are shown again, the main pipe length, the valve box and the cable
            // length come back as they were saved.
            Assert.NotNull(ShowDiagram(TabPageIndex.Piping, "comboBoxPipingODU", 1).Image);
            Assert.Equal(42, ThreePipe.pipingGraph.IndoorTree.Pipe.Length);
            Assert.Single(ThreePipe.pipingGraph.GetVBnames(false));
            Assert.NotNull(ShowDiagram(TabPageIndex.Wiring, "comboBoxWiringODU", 0).Image);
            Assert.Equal(15, HeatPump.wiringGraph.IndoorList[0].WiredCableLen);
            Find<TabControl>("tabControlMain").SelectedIndex = TabPageIndex.CentralCtrl;
            Assert.Equal("CC001", Find<ComboBox>("comboBoxCentralCtrl").Text);
            Assert.Equal(new[] { HeatPump.ID }, P.CentralCtrls[0].Converters[0].ODUsIDsConnected);
            Assert.Equal(40, P.CentralCtrls[0].LanCableLength);
        }

        [Fact]
        public void AMainPipeLongerThanItsLimitIsReported()
        {
            PipingGraph g = HeatPump.pipingGraph;
            VerifyPipingPipeLength verify = new VerifyPipingPipeLength(g);
            double min = 0, max = 0;
            string err = "";
            g.IndoorTree.Pipe.Length = 10;
            // A length of 10 passes with err left empty; the same call sets max to the allowed
            // main pipe length.
            verify.VerifyValueOfNode(ClickResult.MasterPipe, g.IndoorTree, ref min, ref max, ref err);
            Assert.Equal("", err);
            // One more than that limit, for example 51 when max came back as 50, produces the
            // master-pipe message from the language strings.
            g.IndoorTree.Pipe.Length = max + 1;
            verify.VerifyValueOfNode(ClickResult.MasterPipe, g.IndoorTree, ref min, ref max, ref err);
            Assert.Equal(MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.MasterPipe"), err);
        }

        [Fact]
        public void AWiringCableLongerThanItsCableTakesIsRefused()
        {
            Label diagram = ShowDiagram(TabPageIndex.Wiring, "comboBoxWiringODU", 0);
            WiringGraph g = HeatPump.wiringGraph;
            // The limit is the MaxLength of the power cable chosen for the system's indoor units.
            double max = HeatPump.GetPowerCableOfIDUs().MaxLength;
            WiringNode node;
            // Takes the first point where the wiring hit test returns code 36, whatever node it
            // lies on.
            Point cable = Where((x, y) => WiringHit(g, x, y, out node).ComponentsType == 36);
            List<string> refused = new List<string>();
            Dialogs(() => Click(diagram, MouseButtons.Left, cable), f =>
            {
                Assert.Equal(max.ToString(), Find<Label>(f, "labelRangeVal").Text);
                Find<TextBox>(f, "textBoxLength").Text = (max + 1).ToString();
                // The length dialog is already open, so the nested call leaves it out and returns
                // only the message box raised by OK, whose text is read.
                refused.AddRange(Dialogs(() => Find<Button>(f, "buttonOK").PerformClick(), m => m.GetType().Name == "MessageBoxForm").Select(MessageOf));
                Find<TextBox>(f, "textBoxLength").Text = max.ToString();
                Find<Button>(f, "buttonOK").PerformClick();
                return false;
            });
            Assert.Equal(new[] { "Out of length range!" }, refused);
            // The power cable lengths sum to the limit, so only the accepted length was stored.
            Assert.Equal(max, g.StatisticIDUpower().Sum(c => c.Length));
        }

        [Fact]
        public void ANodeDroppedOnTheCentralControlGraphJoinsTheNodeItLandsOn()
        {
            // The editor is built directly on the project rather than through the tab's New
            // button, and it is listed for disposal.
            CentralCtrlForm edit = new CentralCtrlForm(P);
            dialogs.Add(edit);
            edit.Show();
            CentralCtrlGraph g = Work(edit);
            CentralCtrlNode node = null;
            // systems dropped on empty space join nothing; on the controller they join its interface
            DragFreeODUs(edit, new Point(600, 5));
            Assert.Empty(g.Converters);
            DragFreeODUs(edit, Where(g, ClickResult.CentralController));
            // Dropped on the controller, both systems join one interface node in list order, and
            // the free list empties.
            Assert.Equal(new[] { HeatPump.ID, ThreePipe.ID }, g.Converters.Single().ODUsIDsConnected);
            Assert.Empty(Find<ListBox>(edit, "listBoxODUs").Items);

            // in a BMS diagram they join the gateway they land on, and the picture holds every gateway
            Find<RadioButton>(edit, "radioButtonBMS").Checked = true;
            // The graph is read again after the mode switch, and every later drop uses it.
            g = Work(edit);
            PictureBox gateway = Find<FlowLayoutPanel>(edit, "flowLayoutPanelDevices").Controls.OfType<PictureBox>().First();
            // Each drop of the gateway picture on the server adds one gateway: two drops give
            // Converters[0] and [1], and the later third drop gives [2].
            Drag(edit, gateway, Where(g, ClickResult.BMSCtrlServer));
            Drag(edit, gateway, Where(g, ClickResult.BMSCtrlServer));
            CentralCtrlNode second = g.Converters[1];
            // The probe needs both the gateway hit code and the second gateway's node, so the drop
            // cannot land on the first gateway.
            DragFreeODUs(edit, Where((x, y) => g.LocateCtrlNode(x, y, ref node) == ClickResult.CentralCtrlConverter && node == second));
            Assert.Empty(g.Converters[0].ODUsIDsConnected);
            Assert.Equal(new[] { HeatPump.ID, ThreePipe.ID }, second.ODUsIDsConnected);
            Drag(edit, gateway, Where(g, ClickResult.BMSCtrlServer));
            // The drawn image must reach at least the bottom of the third gateway's rectangle; the
            // Bitmap is disposed after the check.
            using (Bitmap picture = g.DrawCtrlImage())
                Assert.True(picture.Height >= g.Converters[2].GetNodeRect().Bottom);
        }
    }
}
