/*
 * Drives MainForm the way a user would, through tab pages, grid cells, menu items and buttons.
 * Each test checks both the project the form holds and what its controls show. Every test gets a
 * fresh configuration, freshly loaded strings and a newly shown window. Rooms are added through
 * the room grid, families are picked in the indoor grid, and systems are chosen by ticking free
 * units before pressing the outdoor button. Describe turns a project into one string, so saved,
 * reopened and undone projects can be compared whole.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AirConditionSelection.UI;
using MyCommonTools;
using MyControls;
using SelectionCode;
using Xunit;

namespace AirConditionSelection.Tests
{
    /// <summary>
    /// The main window behind the licence gate (created directly, as README says): each job
    /// through its controls and the managers it drives, then the rules they rest on.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        static DeviceDataManager Dev { get { return MyAppConfig.deviceDataManager; } }
        readonly MainForm form;
        /// <summary>
        /// Read from form.CurrentProject on each use, so after New, Open or Undo it names the
        /// project the window holds.
        /// </summary>
        MyProject P { get { return form.CurrentProject; } }

        public MainFormTests()
        {
            Fresh.Config();
            MyAppConfig.LanguagesManager.LoadStrings();
            form = new MainForm();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        ToolStripItem Menu(string name)
        {
            // Looks only one level into each top menu's drop-down. Cast throws if a top-level item
            // is not a ToolStripMenuItem, and Single throws if the name is missing or repeated.
            return form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == name);
        }

        /// <summary>A button works on its own tab only, as for a user.</summary>
        void Click(int tab, string button)
        {
            Find<TabControl>("tabControlMain").SelectedIndex = tab;
            Find<Button>(button).PerformClick();
        }

        /// <summary>The dialogs that act opened, each closed (or answered by answer).</summary>
        List<Form> Dialogs(Action act, Func<Form, bool> answer = null)
        {
            using (ModalWatcher w = new ModalWatcher())
            {
                // Every form other than the main window reaches answer and the result.
                w.Before = f => f != form && (answer == null || answer(f));
                act();
                return w.Seen.Where(f => f != form).ToList();
            }
        }

        /// <summary>The text of a message box (Mono's MessageBoxForm keeps it in msgbox_text).</summary>
        static string MessageOf(Form f)
        {
            return (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        ProjectRoomData AddRoom(double cooling, double heating)
        {
            Click(TabPageIndex.RoomList, "buttonAddRoom");
            // The new room is the grid's last row. The loads are written as text, as a user types
            // them, and the row's Tag gives the project room behind it.
            DataGridViewRow row = Find<DataGridView>("gridRooms").Rows.Cast<DataGridViewRow>().Last();
            row.Cells["colRoomCooling"].Value = cooling.ToString();
            row.Cells["colRoomHeating"].Value = heating.ToString();
            return (ProjectRoomData)row.Tag;
        }

        /// <summary>What a click on the family's item of the grid's MyListBox does.</summary>
        DataGridViewRow PickFamily(ProjectRoomData room, string familyID)
        {
            MyDataGridView grid = Find<MyDataGridView>("gridRoomIDUs");
            // The family item is the one whose text ends in "-" plus the family's FamilyStr;
            // Single throws if no item or several items match.
            MyListBoxItem item = grid.Controls.OfType<MyListBox>().Single().Items.Cast<MyListBoxItem>()
                .Single(i => i.ToString().EndsWith("-" + Dev.IDUsFamily[familyID].FamilyStr));
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == room);
            // The family cell of the room's own row is set to that item's Title through
            // SetCellValue.
            grid.SetCellValue(row.Index, "colIDUFamily", item.Title);
            return row;
        }

        List<Form> SelectODU(IEnumerable<ProjectIDUsData> idus)
        {
            CheckedListBox free = Find<CheckedListBox>("checkedListBoxFreeIDUs");
            // Each free unit is ticked when it is in idus and unticked otherwise, so exactly the
            // given units are selected; the list items are the unit objects themselves.
            for (int i = 0; i < free.Items.Count; i++)
                free.SetItemChecked(i, idus.Contains(free.Items[i]));
            // An empty result means the selection raised no message.
            return Dialogs(() => Click(TabPageIndex.ODUsList, "buttonSelectODU"));
        }

        /// <summary>The project's content as text, for comparing projects.</summary>
        static string Describe(MyProject p)
        {
            // Fields within an entry are concatenated without separators, and entries are joined
            // with "|". The string covers project data, rooms with their loads and units, indoor
            // units, outdoor systems with their units, and chiller systems.
            return string.Join("|", new[] { p.ProjectName, p.ClientName, p.CityID, p.FirstSeries }
                .Concat(p.projectRoomManager.AllRooms.Select(r => r.ID + r.Name + r.Area + "," + r.DesignLoadCooling + "," + r.DesignLoadHeating + string.Join(",", r.IDUsIDsList)))
                .Concat(Enumerable.Range(0, p.projectIDUsManager.IDUsCount).Select(i => p.projectIDUsManager.GetProjectIndoorByIndex(i)).Select(u => u.ID + u.Name + u.ModelID))
                .Concat(p.projectODUsManager.ODUsList.Select(o => o.ID + o.Name + o.ModelID + string.Join(",", o.IndoorUnitIDs)))
                .Concat(Enumerable.Range(0, p.projectChillerSystemManager.ChillerSystemCount()).Select(i => p.projectChillerSystemManager.GetChillerSystemByIndex(i))
                    .Select(c => c.Name + string.Join(",", c.RoomIDs) + string.Join(",", c.ODUmodels))));
        }

        [Fact]
        public void NewAndOpenShowTheProjectAfterTheNotSavedQuestionAndAFileThatIsNoProjectIsRefused()
        {
            ProjectRoomData room = AddRoom(3, 3);
            PickFamily(room, "IndFamily_Wall");
            string file = Path.GetTempFileName(), bad = Path.GetTempFileName(), err = "";
            Assert.True(P.SaveTo(file, ref err), err);
            // A second room makes the project differ from the saved file, so New asks the
            // not-saved question.
            AddRoom(0, 0);

            // The question is answered No, and the project is replaced by an empty one without
            // saving.
            List<Form> asked = Dialogs(() => Menu("newMenuItem").PerformClick(), f => { f.DialogResult = DialogResult.No; return false; });
            Assert.Equal(MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.MainForm.NotSaved"), MessageOf(asked.Single()));
            Assert.Equal(0, P.projectRoomManager.RoomsCount);
            Assert.Empty(Find<DataGridView>("gridRooms").Rows);

            // Reopening brings back the single room, its wall unit and one free indoor unit, since
            // no outdoor system was chosen before saving.
            Assert.True(form.OpenProject(file));
            Assert.Equal(room.Name, Find<DataGridView>("gridRooms").Rows[0].Cells["colRoomName"].Value);
            Assert.Equal("VW-036", Find<DataGridView>("gridIDUs").Rows[0].Cells["colIDUModel"].Value);
            Assert.Single(Find<CheckedListBox>("checkedListBoxFreeIDUs").Items);

            File.WriteAllText(bad, "not a project");
            // A file that is not a project raises exactly one message and OpenProject returns
            // false; the project already open, with its file name, stays.
            Assert.Single(Dialogs(() => Assert.False(form.OpenProject(bad))));
            Assert.Equal(file, P.FileName);
        }

        [Fact]
        public void ProjectSavedAndOpenedEqualsTheOriginal()
        {
            Find<TextBox>("textBoxProjectName").Text = "Office block";
            ProjectRoomData room = AddRoom(20, 20);
            PickFamily(room, "IndFamily_Cassette");
            SelectODU(P.projectIDUsManager.GetFreeIDUs());
            // The description is taken before saving. The reopened project must match it and count
            // as saved.
            string original = Describe(P), file = Path.GetTempFileName(), err = "";
            Assert.True(P.SaveTo(file, ref err), err);
            Assert.True(form.OpenProject(file));
            Assert.Equal(original, Describe(P));
            Assert.True(P.Saved);
        }

        [Fact]
        public void ProjectInformationIsKeptInTheProject()
        {
            Find<TextBox>("textBoxClientName").Text = "Client A";
            // Region and country are chosen first, then the last city offered for them. The city's
            // data reach the project, with the heating wet bulb shown in the current temperature
            // unit.
            Find<ComboBox>("comboBoxRegion").SelectedIndex = 0;
            Find<ComboBox>("comboBoxCountry").SelectedIndex = 0;
            ComboBox city = Find<ComboBox>("comboBoxCity");
            city.SelectedIndex = city.Items.Count - 1;
            // The condition combo's index is the ConditionType value minus one.
            Find<ComboBox>("comboBoxCondition").SelectedIndex = ConditionType.cooling440 - 1;
            CheckedListBox voltage = Find<CheckedListBox>("checkedListBoxVoltage");
            // Ticking 220V adds it to the voltage already chosen, so the project holds both,
            // compared in descending order.
            voltage.SetItemChecked(voltage.Items.IndexOf("220V"), true);

            CityData chosen = (CityData)city.SelectedItem;
            Assert.Equal("Client A", P.ClientName);
            Assert.Equal(chosen.CityID, P.CityID);
            Assert.Equal(chosen.CoolingOutdoorDB, P.CoolingOutdoorDB);
            Assert.Equal(MyAppConfig.UnitConverter.ToCurrentTemperature(chosen.HeatingOutdoorWB).ToString(), Find<TextBox>("textBoxHeatingOutdoorWB").Text);
            Assert.Equal(ConditionType.cooling440, P.SelectingCondition);
            Assert.Equal(new[] { "380V", "220V" }, P.PowerVoltage.OrderByDescending(v => v));
            Assert.False(P.Saved);
        }

        [Fact]
        public void RoomsAreAddedEditedAndDeletedWithLoadsInTheConfiguredUnit()
        {
            MyAppConfig.MyConfig.CapacityUnit = 3; // W
            // With capacity unit 3, typed loads are stored divided by 1000, so 3500 becomes 3.5
            // and 4000 becomes 4.0, while the grid keeps showing 3500.
            ProjectRoomData first = AddRoom(3500, 4000);
            ProjectRoomData second = AddRoom(0, 0);
            // Room names come from a counter: Room001, then Room002.
            Assert.Equal(new[] { "Room001", "Room002" }, P.projectRoomManager.GetProjectRoomName());
            Assert.Equal(3.5, first.DesignLoadCooling);
            Assert.Equal(4.0, first.DesignLoadHeating);
            DataGridView grid = Find<DataGridView>("gridRooms");
            grid.Rows[0].Cells["colRoomArea"].Value = "25";
            Assert.Equal(25, first.Area);
            Assert.Equal("3500", grid.Rows[0].Cells["colRoomCooling"].Value);

            // The current cell decides which row buttonDeleteRoom removes: here the second room.
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Click(TabPageIndex.RoomList, "buttonDeleteRoom");
            Assert.Equal(new[] { first }, P.projectRoomManager.AllRooms);
            Assert.Single(grid.Rows);
        }

        [Fact]
        public void IndoorUnitsOfThePickedFamilyCoverTheRoomAndShowTheirData()
        {
            ProjectRoomData room = AddRoom(3, 3);
            PickFamily(room, "IndFamily_Wall");
            // the smallest wall unit that covers 3 kW
            Assert.Equal("IDU-Wall-036", room.GetIndoorByIndex(0).ModelID);
            Assert.Equal(1, room.IDUsCount);

            DataGridView idus = Find<DataGridView>("gridIDUs");
            idus.CurrentCell = idus.Rows[0].Cells[0];
            Form details = Dialogs(() => Click(TabPageIndex.IDUsList, "buttonIDUDetails")).Single();
            Assert.IsType<DetailDataOfIDU>(details);

            // a city whose indoor wet bulb is not the configured one: the room's units, at its
            // temperatures, together cover its load
            Find<ComboBox>("comboBoxRegion").SelectedIndex = 0;
            Find<ComboBox>("comboBoxCountry").SelectedIndex = 0;
            Find<ComboBox>("comboBoxCity").SelectedItem = MyAppConfig.environmentManager.Cities["City-Guangzhou"];
            Assert.NotEqual(MyAppConfig.MyConfig.CoolingIndoorWB, MyAppConfig.environmentManager.Cities[P.CityID].CoolingIndoorWB);
            ProjectRoomData warm = AddRoom(4.5, 0);
            PickFamily(warm, "IndFamily_Wall");
            // The actual cooling capacities of all the room's units add up to at least its 4.5 kW
            // load.
            Assert.True(Enumerable.Range(0, warm.IDUsCount).Sum(i => warm.GetIndoorByIndex(i).ActualCoolingCapacity) >= 4.5);
        }

        [Fact]
        public void ALoadTooBigForOneUnitTakesTheQuantityTheCatalogueComputes()
        {
            ProjectRoomData room = AddRoom(20, 20);
            DataGridViewRow row = PickFamily(room, "IndFamily_Wall");
            // The family cell holds the title PickFamily wrote. It goes to the catalogue with both
            // loads of 20, and the room's unit count and its quantity cell must equal the result.
            int qty = Dev.IndoorUnits.GetMinQtyOfIDUs(P, (string)row.Cells["colIDUFamily"].Value, 20, 20, 0);
            Assert.True(qty > 1);
            Assert.Equal(qty, room.IDUsCount);
            Assert.Equal(qty, row.Cells["colIDUQty"].Value);
        }

        [Fact]
        public void OutdoorSystemsAreSelectedSwitchedAndDeleted()
        {
            ProjectRoomData a = AddRoom(20, 20), b = AddRoom(20, 20);
            PickFamily(a, "IndFamily_Cassette");
            PickFamily(b, "IndFamily_Wall");
            List<ProjectIDUsData> first = a.IDUsIDsList.Select(P.projectIDUsManager.GetProjectIndoorByID).ToList();
            // The expected model is computed from the first room's units alone, with the same
            // series and "130", before any selection is made.
            string model = P.SelectOutdoorForIDUs("ODU-Series-MRVIII-C-380V", "130", first);
            // Neither selection raises a window: first the cassette room's units, then every unit
            // still free.
            Assert.Empty(SelectODU(first));
            Assert.Empty(SelectODU(P.projectIDUsManager.GetFreeIDUs()));
            Assert.Equal(2, P.projectODUsManager.ODUsCount);
            ProjectODUsData odu1 = P.projectODUsManager.GetProjectOutdoorByIndex(0), odu2 = P.projectODUsManager.GetProjectOutdoorByIndex(1);
            Assert.Equal(model, odu1.Model);
            Assert.Same(odu1, first[0].ConnectedODU);

            // The switch dialog is answered by setting ODUnamesList.SelectedODU to the second
            // system. The button then shows its name, and buttonDeleteODU removes that system.
            Dialogs(() => Click(TabPageIndex.ODUsList, "buttonSwitchODU"), f => { ODUnamesList.SelectedODU = odu2; return true; });
            Assert.Equal(odu2.Name, Find<Button>("buttonSwitchODU").Text);
            Click(TabPageIndex.ODUsList, "buttonDeleteODU");
            Assert.Equal(new[] { odu1 }, P.projectODUsManager.ODUsList);
            // The deleted system's units, those of room b, return to the free list.
            Assert.Equal(b.IDUsCount, Find<CheckedListBox>("checkedListBoxFreeIDUs").Items.Count);
        }

        [Fact]
        public void AConnectionThatBreaksARuleIsRefusedWithItsMessage()
        {
            ProjectRoomData room = AddRoom(3, 3);
            PickFamily(room, "IndFamily_Wall");
            List<ProjectIDUsData> idus = P.projectIDUsManager.GetFreeIDUs();
            OutdoorUnitData od = Dev.OutdoorUnits.GetDataByModel(P.SelectOutdoorForIDUs("ODU-Series-MRVIII-C-380V", "130", idus));
            string expected = "";
            // The expected message comes from running the connection rule directly on the same
            // outdoor model and units, with an empty list of doubles; the rule refuses the
            // pairing.
            Assert.False(new AbstractIDUconnODU(od, idus, new List<double>()).CheckConnIsOK(ref expected, 130, P.SelectingCondition));

            // Selecting through the form raises exactly one message with that text, and no system
            // is added.
            Form refused = SelectODU(idus).Single();
            Assert.Equal(expected, MessageOf(refused));
            Assert.Contains(MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.CoolingCombination.Invalid"), expected);
            Assert.Equal(0, P.projectODUsManager.ODUsCount);
        }

        [Fact]
        public void ChillerSystemsAreChosenBySeriesAndQuantity()
        {
            Find<ComboBox>("comboBoxFirstSeries").SelectedItem = FirstSeries.Chiller;
            ProjectRoomData room = AddRoom(300, 0);
            Find<CheckedListBox>("checkedListBoxChillerRooms").SetItemChecked(0, true);
            DataGridView series = Find<DataGridView>("gridChillerSeries");
            // The first chiller series row gets a quantity of 1 for the single ticked 300 kW room.
            series.Rows[0].Cells["colChillerQty"].Value = "1";
            Click(TabPageIndex.ChillerODU, "buttonSelectChiller");

            ProjectChillerSystemData system = P.projectChillerSystemManager.GetChillerSystemByIndex(0);
            Assert.Equal("Air-cooled.Screw", ((SelectingODUTypeQtyData)series.Rows[0].Tag).Series.SeriesID);
            // The room leaves the chiller room list once its system is made and returns when the
            // system is deleted.
            Assert.Equal(new[] { "CHS-350" }, system.ODUmodels);
            Assert.Equal(new[] { room.ID }, system.RoomIDs);
            Assert.Empty(Find<CheckedListBox>("checkedListBoxChillerRooms").Items);

            Click(TabPageIndex.ChillerODU, "buttonDeleteChiller");
            Assert.Equal(0, P.projectChillerSystemManager.ChillerSystemCount());
            Assert.Single(Find<CheckedListBox>("checkedListBoxChillerRooms").Items);
        }

        [Fact]
        public void AHeatPumpChoiceMakesTheHeatPumpChillerSeriesSelectable()
        {
            Find<ComboBox>("comboBoxFirstSeries").SelectedItem = FirstSeries.Chiller;
            DataGridView series = Find<DataGridView>("gridChillerSeries");
            Func<IEnumerable<string>> offered = () => series.Rows.Cast<DataGridViewRow>().Select(r => ((SelectingODUTypeQtyData)r.Tag).Series.SeriesID);
            Assert.DoesNotContain("Air-cooled.Modular.R410A", offered());
            // The heat-pump tick sits at index HeatPump - 1; ticking it adds heat pump to
            // cooling-only in the project and brings the heat-pump modular series into the grid.
            Find<CheckedListBox>("checkedListBoxWaterUnitType").SetItemChecked(WaterUnitType.HeatPump - 1, true);
            Assert.Equal(new[] { WaterUnitType.CoolingOnly, WaterUnitType.HeatPump }, P.WaterUnitType);
            Assert.Contains("Air-cooled.Modular.R410A", offered());
        }

        [Fact]
        public void UndoRestoresTheEarlierProjectWithItsFileAndRedoTheLater()
        {
            AddRoom(0, 0);
            // The project is saved before the edit, so the undo must restore both its content and
            // its file name.
            string before = Describe(P), file = Path.GetTempFileName(), err = "";
            Assert.True(P.SaveTo(file, ref err), err);
            // Editing the cooling cell is one undoable step. Undo returns the description, file
            // name and cell text to their earlier state and enables redo, which brings the edit
            // back.
            Find<DataGridView>("gridRooms").Rows[0].Cells["colRoomCooling"].Value = "5";
            string after = Describe(P);

            Menu("undoMenuItem").PerformClick();
            Assert.Equal(before, Describe(P));
            Assert.Equal(file, P.FileName);
            Assert.Equal("0", Find<DataGridView>("gridRooms").Rows[0].Cells["colRoomCooling"].Value);
            Assert.True(Menu("redoMenuItem").Enabled);
            Menu("redoMenuItem").PerformClick();
            Assert.Equal(after, Describe(P));
        }
    }
}
