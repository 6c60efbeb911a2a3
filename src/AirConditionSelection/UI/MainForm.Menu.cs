/*
 * Sets up the main window and puts the text of its title, tabs, menus, labels and grid headers
 * into the language read from the language data, with unit names added to the captions that show
 * quantities. The constructor prepares the window's parts and only then gives it an empty project.
 * The Load handler sets the captions once. The menu handlers close the window or open the language
 * and about dialogs modally. Closing the window passes through the FormClosing handler, which can
 * keep it open.
 */
using System;
using System.Windows.Forms;
using MyCommonTools;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The main window: the nine tabs of TabPageIndex and the menu. Its project, one partial
    /// file a tab: MainForm.Project, .Info, .Rooms, .Indoor, .Outdoor, .Chiller.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// The window starts with an empty project whose history holds that one state, so undo
        /// stays disabled until the first recorded edit.
        /// </summary>
        public MainForm()
        {
            // The designer's controls must exist before anything below touches the tabs, grids or
            // text boxes.
            InitializeComponent();
            InitializeReport();
            InitializeDiagrams();
            InitializeExcel();
            FillInfoChoices();
            // 7 degC: the leaving water temperature the chillers are rated at.
            textBoxLeavingWater.Text = MyAppConfig.UnitConverter.ToCurrentTemperature(7).ToString();
            // This comes last because SetProject fills every tab through ShowProject, which needs
            // the choices and controls set up above. Passing true clears the undo history and
            // records this empty project as its first state.
            SetProject(new SelectionCode.MyProject(), true);
        }

        /// <summary>
        /// Captions come from the language data; a changed language shows at the next start.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Only the language and unit settings as they are at load time are used, because
            // nothing here runs again when they change.
            MultiLanguageManager lang = MyAppConfig.LanguagesManager;
            // The version from the configuration follows a " V" prefix, so a version string "2.1"
            // gives the software name followed by " V2.1".
            this.Text = lang.GetLanguageString("MajorInformation.SoftwareName") + " V" + MyAppConfig.MyConfig.Version;
            this.tabPageProjectInformation.Text = lang.GetLanguageString("UI.Main.TabPageName.ProjectInformation");
            this.tabPageRoomList.Text = lang.GetLanguageString("UI.Main.TabPageName.Room");
            this.tabPageIDUsList.Text = lang.GetLanguageString("UI.Main.TabPageName.IDUs");
            this.tabPageODUsList.Text = lang.GetLanguageString("UI.Main.TabPageName.ODUs");
            this.tabPageChillerODU.Text = lang.GetLanguageString("UI.Main.TabPageName.Chiller");
            this.tabPagePiping.Text = lang.GetLanguageString("UI.Main.TabPageName.Piping");
            this.tabPageWiring.Text = lang.GetLanguageString("UI.Main.TabPageName.Wiring");
            this.tabPageCentralCtrl.Text = lang.GetLanguageString("UI.Main.TabPageName.CentralCtrl");
            this.tabPageReport.Text = lang.GetLanguageString("UI.Main.TabPageName.Report");
            this.fileMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.File");
            this.exitMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.Exit");
            this.optionMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.Option");
            this.languageMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.Language");
            this.helpMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.Help");
            this.aboutMenuItem.Text = lang.GetLanguageString("AboutForm.Title");
            this.newMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.New");
            this.openMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.Open");
            this.saveMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.Save");
            this.saveAsMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.SaveAs");
            this.editMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.Edit");
            this.undoMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.Undo");
            this.redoMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.Redo");

            UnitProcess unit = MyAppConfig.UnitConverter;
            this.labelProjectName.Text = lang.GetLanguageString("UI.Main.ProjectInfo.ProjectName");
            this.labelProjectAddress.Text = lang.GetLanguageString("UI.Main.ProjectInfo.ProjectAddress");
            this.labelClientName.Text = lang.GetLanguageString("UI.Main.ProjectInfo.ClientName");
            this.labelClientAddress.Text = lang.GetLanguageString("UI.Main.ProjectInfo.ClientAddress");
            this.labelClientTel.Text = lang.GetLanguageString("UI.Main.ProjectInfo.ClientTel");
            this.labelClientFax.Text = lang.GetLanguageString("UI.Main.ProjectInfo.ClientFax");
            this.labelClientEmail.Text = lang.GetLanguageString("UI.Main.ProjectInfo.ClientEmail");
            this.labelEngineerName.Text = lang.GetLanguageString("UI.Main.ProjectInfo.EngineerName");
            this.labelMemo.Text = lang.GetLanguageString("UI.Main.ProjectInfo.Memo");
            this.labelVoltage.Text = lang.GetLanguageString("UI.Main.ProjectInfo.PowerVoltage");
            this.labelPhase.Text = lang.GetLanguageString("UI.Main.ProjectInfo.PowerPhase");
            this.labelRefrigerant.Text = lang.GetLanguageString("UI.Main.ProjectInfo.Refrigerant");
            this.labelRegion.Text = lang.GetLanguageString("UI.Main.ProjectInfo.Region");
            this.labelCountry.Text = lang.GetLanguageString("UI.Main.ProjectInfo.Country");
            this.labelCity.Text = lang.GetLanguageString("UI.Main.ProjectInfo.City");
            // Caption adds the unit in brackets after the translated text. With a Celsius unit
            // string the label reads as the translated outdoor dry-bulb text followed by " (°C)"
            // or whatever GetTemperatureStr returns.
            this.labelCoolingOutdoorDB.Text = Caption("UI.Main.ProjectInfo.CoolingOutdoorDB", unit.GetTemperatureStr());
            this.labelCoolingOutdoorWB.Text = Caption("UI.Main.ProjectInfo.CoolingOutdoorWB", unit.GetTemperatureStr());
            this.labelHeatingOutdoorDB.Text = Caption("UI.Main.ProjectInfo.HeatingOutdoorDB", unit.GetTemperatureStr());
            this.labelHeatingOutdoorWB.Text = Caption("UI.Main.ProjectInfo.HeatingOutdoorWB", unit.GetTemperatureStr());
            this.labelClimate.Text = lang.GetLanguageString("UI.Main.ProjectInfo.Climate");
            this.labelFirstSeries.Text = lang.GetLanguageString("UI.Main.ProjectInfo.FirstSeries");
            this.labelPowerHz.Text = lang.GetLanguageString("UI.Main.ProjectInfo.PowerHz");
            this.labelCondition.Text = lang.GetLanguageString("UI.Main.ProjectInfo.Condition");
            this.labelCooledType.Text = lang.GetLanguageString("UI.Main.ProjectInfo.CooledType");
            this.labelWaterUnitType.Text = lang.GetLanguageString("UI.Main.ProjectInfo.WaterUnitType");
            this.labelWaterRefrigerant.Text = lang.GetLanguageString("UI.Main.ProjectInfo.WaterRefrigerant");
            this.labelWaterVoltage.Text = lang.GetLanguageString("UI.Main.ProjectInfo.WaterPowerVoltage");
            this.labelWaterPowerHz.Text = lang.GetLanguageString("UI.Main.ProjectInfo.WaterPowerHz");

            this.buttonAddRoom.Text = lang.GetLanguageString("UI.Main.Room.Add");
            // The room, outdoor and chiller delete buttons all share this one caption key.
            this.buttonDeleteRoom.Text = lang.GetLanguageString("MenuItem.CentralCtrlDraw.Delete");
            this.colRoomName.HeaderText = lang.GetLanguageString("Report.Tip.TableTitle.RoomName");
            this.colRoomArea.HeaderText = Caption("Report.Tip.TableTitle.RoomArea", unit.GetAreaUnitStr());
            this.colRoomCooling.HeaderText = Caption("Report.Tip.TableTitle.RoomCoolingDesignedLoad", unit.GetCapacityStr());
            this.colRoomHeating.HeaderText = Caption("Report.Tip.TableTitle.RoomHeatingDesignedLoad", unit.GetCapacityStr());

            // These headers copy text set earlier in this method, so they must stay below the
            // lines they copy. If moved above, they would take the designer's default header text
            // instead.
            this.colIDURoom.HeaderText = this.colRoomName.HeaderText;
            this.colIDURoomCooling.HeaderText = this.colRoomCooling.HeaderText;
            this.colIDURoomHeating.HeaderText = this.colRoomHeating.HeaderText;
            this.colIDUFamily.HeaderText = lang.GetLanguageString("UI.Main.IDUs.Family");
            this.colIDUQty.HeaderText = lang.GetLanguageString("Report.Tip.TableTitle.Qty");
            this.colIDUModels.HeaderText = lang.GetLanguageString("Report.Tip.TableTitle.Connection.Indoor");
            // The image is loaded from the Picture folder under the program's start folder. This
            // grid's combo-box cells then show that icon.
            this.gridRoomIDUs.SetComboBoxIcon(ShowPicture.LoadImage(Application.StartupPath + @"\Picture\System\GridView\DataGirdViewCombox.JPG"));
            this.buttonIDUDetails.Text = lang.GetLanguageString("UI.DetailDataOfIDU.Title");
            this.colIDUName.HeaderText = lang.GetLanguageString("Report.Tip.TableTitle.Name");
            this.colIDUModel.HeaderText = lang.GetLanguageString("Report.Tip.TableTitle.Model");
            this.colIDURoomName.HeaderText = this.colRoomName.HeaderText;
            this.colIDUODU.HeaderText = lang.GetLanguageString("Report.Tip.TableTitle.Connection.Outdoor");
            this.colIDUCooling.HeaderText = Caption("UI.Main.CoolingCapacity", unit.GetCapacityStr());
            this.colIDUHeating.HeaderText = Caption("UI.Main.HeatingCapacity", unit.GetCapacityStr());

            this.labelFreeIDUs.Text = lang.GetLanguageString("UI.Main.ODUs.FreeIDUs");
            this.labelODUSeries.Text = lang.GetLanguageString("UI.Main.ODUs.Series");
            // The combination is a percentage, so its caption gets "%" as its unit instead of a
            // converted unit.
            this.labelMaxCombination.Text = Caption("Report.Tip.DesignOfSystem.MaxCombination", "%");
            this.buttonSelectODU.Text = lang.GetLanguageString("UI.Main.ODUs.Select");
            this.buttonDeleteODU.Text = lang.GetLanguageString("MenuItem.CentralCtrlDraw.Delete");
            // The outdoor grid takes its name, model and connected-units headers from the indoor
            // grids, so a translation change there is seen here too.
            this.colODUName.HeaderText = this.colIDUName.HeaderText;
            this.colODUModel.HeaderText = this.colIDUModel.HeaderText;
            this.colODUIDUs.HeaderText = this.colIDUModels.HeaderText;
            this.colODUCombination.HeaderText = Caption("Report.Tip.DesignOfSystem.ActualCombination", "%");
            this.colODUCooling.HeaderText = this.colIDUCooling.HeaderText;
            this.colODUHeating.HeaderText = this.colIDUHeating.HeaderText;

            this.labelChillerRooms.Text = lang.GetLanguageString("UI.Main.Chiller.Rooms");
            this.colChillerSeries.HeaderText = lang.GetLanguageString("UI.Main.Chiller.Series");
            // The chiller quantity header copies the indoor quantity header, which is set a few
            // lines above.
            this.colChillerQty.HeaderText = this.colIDUQty.HeaderText;
            this.labelLeavingWater.Text = Caption("UI.Main.Chiller.LeavingWater", unit.GetTemperatureStr());
            this.buttonSelectChiller.Text = lang.GetLanguageString("UI.Main.Chiller.Select");
            this.buttonDeleteChiller.Text = lang.GetLanguageString("MenuItem.CentralCtrlDraw.Delete");
            this.colChillerName.HeaderText = this.colIDUName.HeaderText;
            this.colChillerRooms.HeaderText = lang.GetLanguageString("Report.Tip.TableTitle.Connection.Room");
            this.colChillerModels.HeaderText = this.colIDUModel.HeaderText;
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, whose handler asks about an unsaved project and can cancel
            // the closing, so exiting never drops unsaved work without the user's choice.
            this.Close();
        }

        private void languageMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is modal over this window. Because captions are set only in the Load
            // handler, nothing on this window changes after the dialog closes.
            new LanguageSelection().ShowDialog(this);
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            // The about dialog is modal and owned by this window.
            new AboutForm().ShowDialog(this);
        }
    }
}
