namespace AirConditionSelection.UI
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageProjectInformation = new System.Windows.Forms.TabPage();
            this.tabPageRoomList = new System.Windows.Forms.TabPage();
            this.tabPageIDUsList = new System.Windows.Forms.TabPage();
            this.tabPageODUsList = new System.Windows.Forms.TabPage();
            this.tabPageChillerODU = new System.Windows.Forms.TabPage();
            this.tabPagePiping = new System.Windows.Forms.TabPage();
            this.tabPageWiring = new System.Windows.Forms.TabPage();
            this.tabPageCentralCtrl = new System.Windows.Forms.TabPage();
            this.tabPageReport = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelInfo = new System.Windows.Forms.TableLayoutPanel();
            this.labelProjectName = new System.Windows.Forms.Label();
            this.labelProjectAddress = new System.Windows.Forms.Label();
            this.labelClientName = new System.Windows.Forms.Label();
            this.labelClientAddress = new System.Windows.Forms.Label();
            this.labelClientTel = new System.Windows.Forms.Label();
            this.labelClientFax = new System.Windows.Forms.Label();
            this.labelClientEmail = new System.Windows.Forms.Label();
            this.labelEngineerName = new System.Windows.Forms.Label();
            this.labelMemo = new System.Windows.Forms.Label();
            this.labelVoltage = new System.Windows.Forms.Label();
            this.labelPhase = new System.Windows.Forms.Label();
            this.labelRefrigerant = new System.Windows.Forms.Label();
            this.labelRegion = new System.Windows.Forms.Label();
            this.labelCountry = new System.Windows.Forms.Label();
            this.labelCity = new System.Windows.Forms.Label();
            this.labelCoolingOutdoorDB = new System.Windows.Forms.Label();
            this.labelCoolingOutdoorWB = new System.Windows.Forms.Label();
            this.labelHeatingOutdoorDB = new System.Windows.Forms.Label();
            this.labelHeatingOutdoorWB = new System.Windows.Forms.Label();
            this.labelClimate = new System.Windows.Forms.Label();
            this.labelFirstSeries = new System.Windows.Forms.Label();
            this.labelPowerHz = new System.Windows.Forms.Label();
            this.labelCondition = new System.Windows.Forms.Label();
            this.labelCooledType = new System.Windows.Forms.Label();
            this.labelWaterUnitType = new System.Windows.Forms.Label();
            this.labelWaterRefrigerant = new System.Windows.Forms.Label();
            this.labelWaterVoltage = new System.Windows.Forms.Label();
            this.labelWaterPowerHz = new System.Windows.Forms.Label();
            this.textBoxProjectName = new System.Windows.Forms.TextBox();
            this.textBoxProjectAddress = new System.Windows.Forms.TextBox();
            this.textBoxClientName = new System.Windows.Forms.TextBox();
            this.textBoxClientAddress = new System.Windows.Forms.TextBox();
            this.textBoxClientTel = new System.Windows.Forms.TextBox();
            this.textBoxClientFax = new System.Windows.Forms.TextBox();
            this.textBoxClientEmail = new System.Windows.Forms.TextBox();
            this.textBoxEngineerName = new System.Windows.Forms.TextBox();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.checkedListBoxVoltage = new System.Windows.Forms.CheckedListBox();
            this.checkedListBoxPhase = new System.Windows.Forms.CheckedListBox();
            this.checkedListBoxRefrigerant = new System.Windows.Forms.CheckedListBox();
            this.checkedListBoxCooledType = new System.Windows.Forms.CheckedListBox();
            this.checkedListBoxWaterUnitType = new System.Windows.Forms.CheckedListBox();
            this.checkedListBoxWaterRefrigerant = new System.Windows.Forms.CheckedListBox();
            this.checkedListBoxWaterVoltage = new System.Windows.Forms.CheckedListBox();
            this.comboBoxRegion = new System.Windows.Forms.ComboBox();
            this.comboBoxCountry = new System.Windows.Forms.ComboBox();
            this.comboBoxCity = new System.Windows.Forms.ComboBox();
            this.textBoxCoolingOutdoorDB = new System.Windows.Forms.TextBox();
            this.textBoxCoolingOutdoorWB = new System.Windows.Forms.TextBox();
            this.textBoxHeatingOutdoorDB = new System.Windows.Forms.TextBox();
            this.textBoxHeatingOutdoorWB = new System.Windows.Forms.TextBox();
            this.comboBoxClimate = new System.Windows.Forms.ComboBox();
            this.comboBoxFirstSeries = new System.Windows.Forms.ComboBox();
            this.comboBoxPowerHz = new System.Windows.Forms.ComboBox();
            this.comboBoxCondition = new System.Windows.Forms.ComboBox();
            this.comboBoxWaterPowerHz = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanelRooms = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonAddRoom = new System.Windows.Forms.Button();
            this.buttonDeleteRoom = new System.Windows.Forms.Button();
            this.gridRooms = new System.Windows.Forms.DataGridView();
            this.colRoomName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRoomArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRoomCooling = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRoomHeating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridRoomIDUs = new MyControls.MyDataGridView();
            this.colIDURoom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIDURoomCooling = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIDURoomHeating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIDUFamily = new MyControls.TextAndImageColumn();
            this.colIDUQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIDUModels = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanelIDUs = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonIDUDetails = new System.Windows.Forms.Button();
            this.gridIDUs = new System.Windows.Forms.DataGridView();
            this.colIDUName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIDUModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIDURoomName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIDUODU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIDUCooling = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIDUHeating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanelODUSelect = new System.Windows.Forms.FlowLayoutPanel();
            this.labelFreeIDUs = new System.Windows.Forms.Label();
            this.checkedListBoxFreeIDUs = new System.Windows.Forms.CheckedListBox();
            this.labelODUSeries = new System.Windows.Forms.Label();
            this.comboBoxODUSeries = new System.Windows.Forms.ComboBox();
            this.labelMaxCombination = new System.Windows.Forms.Label();
            this.comboBoxMaxCombination = new System.Windows.Forms.ComboBox();
            this.buttonSelectODU = new System.Windows.Forms.Button();
            this.flowLayoutPanelODUs = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonSwitchODU = new System.Windows.Forms.Button();
            this.buttonDeleteODU = new System.Windows.Forms.Button();
            this.textBoxODUCheck = new System.Windows.Forms.TextBox();
            this.gridODUs = new System.Windows.Forms.DataGridView();
            this.colODUName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colODUModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colODUIDUs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colODUCombination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colODUCooling = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colODUHeating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanelChillerSelect = new System.Windows.Forms.FlowLayoutPanel();
            this.labelChillerRooms = new System.Windows.Forms.Label();
            this.checkedListBoxChillerRooms = new System.Windows.Forms.CheckedListBox();
            this.gridChillerSeries = new System.Windows.Forms.DataGridView();
            this.colChillerSeries = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChillerQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelLeavingWater = new System.Windows.Forms.Label();
            this.textBoxLeavingWater = new System.Windows.Forms.TextBox();
            this.buttonSelectChiller = new System.Windows.Forms.Button();
            this.flowLayoutPanelChillers = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonDeleteChiller = new System.Windows.Forms.Button();
            this.gridChillers = new System.Windows.Forms.DataGridView();
            this.colChillerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChillerRooms = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChillerModels = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.editMenuItem,
            this.optionMenuItem,
            this.helpMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.openMenuItem,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.fileSeparator,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.newMenuItem.Name = "newMenuItem";
            this.newMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.newMenuItem.Click += new System.EventHandler(this.newMenuItem_Click);
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoMenuItem,
            this.redoMenuItem});
            this.editMenuItem.Name = "editMenuItem";
            this.undoMenuItem.Name = "undoMenuItem";
            this.undoMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.undoMenuItem.Click += new System.EventHandler(this.undoMenuItem_Click);
            this.redoMenuItem.Name = "redoMenuItem";
            this.redoMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
            this.redoMenuItem.Click += new System.EventHandler(this.redoMenuItem_Click);
            // 
            // optionMenuItem
            // 
            this.optionMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageMenuItem});
            this.optionMenuItem.Name = "optionMenuItem";
            // 
            // languageMenuItem
            // 
            this.languageMenuItem.Name = "languageMenuItem";
            this.languageMenuItem.Click += new System.EventHandler(this.languageMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // tabControlMain: the pages in the order of TabPageIndex
            // 
            this.tabControlMain.Controls.Add(this.tabPageProjectInformation);
            this.tabControlMain.Controls.Add(this.tabPageRoomList);
            this.tabControlMain.Controls.Add(this.tabPageIDUsList);
            this.tabControlMain.Controls.Add(this.tabPageODUsList);
            this.tabControlMain.Controls.Add(this.tabPageChillerODU);
            this.tabControlMain.Controls.Add(this.tabPagePiping);
            this.tabControlMain.Controls.Add(this.tabPageWiring);
            this.tabControlMain.Controls.Add(this.tabPageCentralCtrl);
            this.tabControlMain.Controls.Add(this.tabPageReport);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 24);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(1000, 676);
            this.tabControlMain.TabIndex = 1;
            this.tabPageProjectInformation.Name = "tabPageProjectInformation";
            this.tabPageProjectInformation.Controls.Add(this.tableLayoutPanelInfo);
            this.tabPageRoomList.Name = "tabPageRoomList";
            this.tabPageRoomList.Controls.Add(this.gridRooms);
            this.tabPageRoomList.Controls.Add(this.flowLayoutPanelRooms);
            this.tabPageIDUsList.Name = "tabPageIDUsList";
            this.tabPageIDUsList.Controls.Add(this.gridIDUs);
            this.tabPageIDUsList.Controls.Add(this.flowLayoutPanelIDUs);
            this.tabPageIDUsList.Controls.Add(this.gridRoomIDUs);
            this.tabPageODUsList.Name = "tabPageODUsList";
            this.tabPageODUsList.Controls.Add(this.gridODUs);
            this.tabPageODUsList.Controls.Add(this.textBoxODUCheck);
            this.tabPageODUsList.Controls.Add(this.flowLayoutPanelODUs);
            this.tabPageODUsList.Controls.Add(this.flowLayoutPanelODUSelect);
            this.tabPageChillerODU.Name = "tabPageChillerODU";
            this.tabPageChillerODU.Controls.Add(this.gridChillers);
            this.tabPageChillerODU.Controls.Add(this.flowLayoutPanelChillers);
            this.tabPageChillerODU.Controls.Add(this.flowLayoutPanelChillerSelect);
            this.tabPagePiping.Name = "tabPagePiping";
            this.tabPageWiring.Name = "tabPageWiring";
            this.tabPageCentralCtrl.Name = "tabPageCentralCtrl";
            this.tabPageReport.Name = "tabPageReport";
            // 
            // tableLayoutPanelInfo: project and client fields on the left, place, climate and
            // power on the right, the chiller options below them; captions in MainForm_Load
            // 
            this.tableLayoutPanelInfo.ColumnCount = 4;
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelInfo.Controls.Add(this.labelProjectName, 0, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxProjectName, 1, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.labelProjectAddress, 0, 1);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxProjectAddress, 1, 1);
            this.tableLayoutPanelInfo.Controls.Add(this.labelClientName, 0, 2);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxClientName, 1, 2);
            this.tableLayoutPanelInfo.Controls.Add(this.labelClientAddress, 0, 3);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxClientAddress, 1, 3);
            this.tableLayoutPanelInfo.Controls.Add(this.labelClientTel, 0, 4);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxClientTel, 1, 4);
            this.tableLayoutPanelInfo.Controls.Add(this.labelClientFax, 0, 5);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxClientFax, 1, 5);
            this.tableLayoutPanelInfo.Controls.Add(this.labelClientEmail, 0, 6);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxClientEmail, 1, 6);
            this.tableLayoutPanelInfo.Controls.Add(this.labelEngineerName, 0, 7);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxEngineerName, 1, 7);
            this.tableLayoutPanelInfo.Controls.Add(this.labelMemo, 0, 8);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxMemo, 1, 8);
            this.tableLayoutPanelInfo.Controls.Add(this.labelVoltage, 0, 9);
            this.tableLayoutPanelInfo.Controls.Add(this.checkedListBoxVoltage, 1, 9);
            this.tableLayoutPanelInfo.Controls.Add(this.labelPhase, 0, 10);
            this.tableLayoutPanelInfo.Controls.Add(this.checkedListBoxPhase, 1, 10);
            this.tableLayoutPanelInfo.Controls.Add(this.labelRefrigerant, 0, 11);
            this.tableLayoutPanelInfo.Controls.Add(this.checkedListBoxRefrigerant, 1, 11);
            this.tableLayoutPanelInfo.Controls.Add(this.labelRegion, 2, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.comboBoxRegion, 3, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.labelCountry, 2, 1);
            this.tableLayoutPanelInfo.Controls.Add(this.comboBoxCountry, 3, 1);
            this.tableLayoutPanelInfo.Controls.Add(this.labelCity, 2, 2);
            this.tableLayoutPanelInfo.Controls.Add(this.comboBoxCity, 3, 2);
            this.tableLayoutPanelInfo.Controls.Add(this.labelCoolingOutdoorDB, 2, 3);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxCoolingOutdoorDB, 3, 3);
            this.tableLayoutPanelInfo.Controls.Add(this.labelCoolingOutdoorWB, 2, 4);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxCoolingOutdoorWB, 3, 4);
            this.tableLayoutPanelInfo.Controls.Add(this.labelHeatingOutdoorDB, 2, 5);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxHeatingOutdoorDB, 3, 5);
            this.tableLayoutPanelInfo.Controls.Add(this.labelHeatingOutdoorWB, 2, 6);
            this.tableLayoutPanelInfo.Controls.Add(this.textBoxHeatingOutdoorWB, 3, 6);
            this.tableLayoutPanelInfo.Controls.Add(this.labelClimate, 2, 7);
            this.tableLayoutPanelInfo.Controls.Add(this.comboBoxClimate, 3, 7);
            this.tableLayoutPanelInfo.Controls.Add(this.labelFirstSeries, 2, 8);
            this.tableLayoutPanelInfo.Controls.Add(this.comboBoxFirstSeries, 3, 8);
            this.tableLayoutPanelInfo.Controls.Add(this.labelPowerHz, 2, 9);
            this.tableLayoutPanelInfo.Controls.Add(this.comboBoxPowerHz, 3, 9);
            this.tableLayoutPanelInfo.Controls.Add(this.labelCondition, 2, 10);
            this.tableLayoutPanelInfo.Controls.Add(this.comboBoxCondition, 3, 10);
            this.tableLayoutPanelInfo.Controls.Add(this.labelWaterVoltage, 2, 11);
            this.tableLayoutPanelInfo.Controls.Add(this.checkedListBoxWaterVoltage, 3, 11);
            this.tableLayoutPanelInfo.Controls.Add(this.labelWaterPowerHz, 2, 12);
            this.tableLayoutPanelInfo.Controls.Add(this.comboBoxWaterPowerHz, 3, 12);
            this.tableLayoutPanelInfo.Controls.Add(this.labelCooledType, 0, 12);
            this.tableLayoutPanelInfo.Controls.Add(this.checkedListBoxCooledType, 1, 12);
            this.tableLayoutPanelInfo.Controls.Add(this.labelWaterUnitType, 0, 13);
            this.tableLayoutPanelInfo.Controls.Add(this.checkedListBoxWaterUnitType, 1, 13);
            this.tableLayoutPanelInfo.Controls.Add(this.labelWaterRefrigerant, 0, 14);
            this.tableLayoutPanelInfo.Controls.Add(this.checkedListBoxWaterRefrigerant, 1, 14);
            this.tableLayoutPanelInfo.AutoSize = true;
            this.tableLayoutPanelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
            this.tableLayoutPanelInfo.RowCount = 15;
            this.labelProjectName.Name = "labelProjectName";
            this.labelProjectAddress.Name = "labelProjectAddress";
            this.labelClientName.Name = "labelClientName";
            this.labelClientAddress.Name = "labelClientAddress";
            this.labelClientTel.Name = "labelClientTel";
            this.labelClientFax.Name = "labelClientFax";
            this.labelClientEmail.Name = "labelClientEmail";
            this.labelEngineerName.Name = "labelEngineerName";
            this.labelMemo.Name = "labelMemo";
            this.labelVoltage.Name = "labelVoltage";
            this.labelPhase.Name = "labelPhase";
            this.labelRefrigerant.Name = "labelRefrigerant";
            this.labelRegion.Name = "labelRegion";
            this.labelCountry.Name = "labelCountry";
            this.labelCity.Name = "labelCity";
            this.labelCoolingOutdoorDB.Name = "labelCoolingOutdoorDB";
            this.labelCoolingOutdoorWB.Name = "labelCoolingOutdoorWB";
            this.labelHeatingOutdoorDB.Name = "labelHeatingOutdoorDB";
            this.labelHeatingOutdoorWB.Name = "labelHeatingOutdoorWB";
            this.labelClimate.Name = "labelClimate";
            this.labelFirstSeries.Name = "labelFirstSeries";
            this.labelPowerHz.Name = "labelPowerHz";
            this.labelCondition.Name = "labelCondition";
            this.labelCooledType.Name = "labelCooledType";
            this.labelWaterUnitType.Name = "labelWaterUnitType";
            this.labelWaterRefrigerant.Name = "labelWaterRefrigerant";
            this.labelWaterVoltage.Name = "labelWaterVoltage";
            this.labelWaterPowerHz.Name = "labelWaterPowerHz";
            // 
            // the text boxes of the project information: typing edits the project, leaving the
            // box records the edit for undo
            // 
            this.textBoxProjectName.Name = "textBoxProjectName";
            this.textBoxProjectAddress.Name = "textBoxProjectAddress";
            this.textBoxClientName.Name = "textBoxClientName";
            this.textBoxClientAddress.Name = "textBoxClientAddress";
            this.textBoxClientTel.Name = "textBoxClientTel";
            this.textBoxClientFax.Name = "textBoxClientFax";
            this.textBoxClientEmail.Name = "textBoxClientEmail";
            this.textBoxEngineerName.Name = "textBoxEngineerName";
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxCoolingOutdoorDB.Name = "textBoxCoolingOutdoorDB";
            this.textBoxCoolingOutdoorWB.Name = "textBoxCoolingOutdoorWB";
            this.textBoxHeatingOutdoorDB.Name = "textBoxHeatingOutdoorDB";
            this.textBoxHeatingOutdoorWB.Name = "textBoxHeatingOutdoorWB";
            foreach (System.Windows.Forms.TextBox box in new System.Windows.Forms.TextBox[] {
                this.textBoxProjectName, this.textBoxProjectAddress, this.textBoxClientName, this.textBoxClientAddress,
                this.textBoxClientTel, this.textBoxClientFax, this.textBoxClientEmail, this.textBoxEngineerName, this.textBoxMemo,
                this.textBoxCoolingOutdoorDB, this.textBoxCoolingOutdoorWB, this.textBoxHeatingOutdoorDB, this.textBoxHeatingOutdoorWB})
            {
                box.Dock = System.Windows.Forms.DockStyle.Fill;
                box.TextChanged += new System.EventHandler(this.info_TextChanged);
                box.Validated += new System.EventHandler(this.info_Validated);
            }
            foreach (System.Windows.Forms.Label label in new System.Windows.Forms.Label[] {
                this.labelProjectName, this.labelProjectAddress, this.labelClientName, this.labelClientAddress,
                this.labelClientTel, this.labelClientFax, this.labelClientEmail, this.labelEngineerName, this.labelMemo,
                this.labelVoltage, this.labelPhase, this.labelRefrigerant, this.labelRegion, this.labelCountry, this.labelCity,
                this.labelCoolingOutdoorDB, this.labelCoolingOutdoorWB, this.labelHeatingOutdoorDB, this.labelHeatingOutdoorWB,
                this.labelClimate, this.labelFirstSeries, this.labelPowerHz, this.labelCondition,
                this.labelCooledType, this.labelWaterUnitType, this.labelWaterRefrigerant, this.labelWaterVoltage, this.labelWaterPowerHz})
            {
                label.AutoSize = true;
                label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            }
            // 
            // the check lists and choices of the project information
            // 
            this.checkedListBoxVoltage.Name = "checkedListBoxVoltage";
            this.checkedListBoxPhase.Name = "checkedListBoxPhase";
            this.checkedListBoxPhase.Items.AddRange(new object[] { "1", "3" });
            this.checkedListBoxRefrigerant.Name = "checkedListBoxRefrigerant";
            this.checkedListBoxCooledType.Name = "checkedListBoxCooledType";
            this.checkedListBoxWaterUnitType.Name = "checkedListBoxWaterUnitType";
            this.checkedListBoxWaterRefrigerant.Name = "checkedListBoxWaterRefrigerant";
            this.checkedListBoxWaterVoltage.Name = "checkedListBoxWaterVoltage";
            foreach (System.Windows.Forms.CheckedListBox box in new System.Windows.Forms.CheckedListBox[] {
                this.checkedListBoxVoltage, this.checkedListBoxPhase, this.checkedListBoxRefrigerant, this.checkedListBoxCooledType,
                this.checkedListBoxWaterUnitType, this.checkedListBoxWaterRefrigerant, this.checkedListBoxWaterVoltage})
            {
                box.CheckOnClick = true;
                box.Dock = System.Windows.Forms.DockStyle.Fill;
                box.Height = 48;
                box.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.info_ItemCheck);
            }
            this.comboBoxRegion.Name = "comboBoxRegion";
            this.comboBoxRegion.SelectedIndexChanged += new System.EventHandler(this.comboBoxRegion_SelectedIndexChanged);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountry_SelectedIndexChanged);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.SelectedIndexChanged += new System.EventHandler(this.comboBoxCity_SelectedIndexChanged);
            this.comboBoxClimate.Name = "comboBoxClimate";
            this.comboBoxClimate.Items.AddRange(new object[] { "T1", "T3" });
            this.comboBoxClimate.SelectedIndexChanged += new System.EventHandler(this.info_SelectedIndexChanged);
            this.comboBoxFirstSeries.Name = "comboBoxFirstSeries";
            this.comboBoxFirstSeries.Items.AddRange(new object[] { MyCommonTools.FirstSeries.MRVmulti, MyCommonTools.FirstSeries.Chiller });
            this.comboBoxFirstSeries.SelectedIndexChanged += new System.EventHandler(this.info_SelectedIndexChanged);
            this.comboBoxPowerHz.Name = "comboBoxPowerHz";
            this.comboBoxPowerHz.SelectedIndexChanged += new System.EventHandler(this.info_SelectedIndexChanged);
            this.comboBoxCondition.Name = "comboBoxCondition";
            this.comboBoxCondition.SelectedIndexChanged += new System.EventHandler(this.info_SelectedIndexChanged);
            this.comboBoxWaterPowerHz.Name = "comboBoxWaterPowerHz";
            this.comboBoxWaterPowerHz.SelectedIndexChanged += new System.EventHandler(this.info_SelectedIndexChanged);
            foreach (System.Windows.Forms.ComboBox box in new System.Windows.Forms.ComboBox[] {
                this.comboBoxRegion, this.comboBoxCountry, this.comboBoxCity, this.comboBoxClimate,
                this.comboBoxFirstSeries, this.comboBoxPowerHz, this.comboBoxCondition, this.comboBoxWaterPowerHz})
            {
                box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                box.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            // 
            // rooms: the buttons above the grid of rooms
            // 
            this.flowLayoutPanelRooms.AutoSize = true;
            this.flowLayoutPanelRooms.Controls.Add(this.buttonAddRoom);
            this.flowLayoutPanelRooms.Controls.Add(this.buttonDeleteRoom);
            this.flowLayoutPanelRooms.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelRooms.Name = "flowLayoutPanelRooms";
            this.buttonAddRoom.AutoSize = true;
            this.buttonAddRoom.Name = "buttonAddRoom";
            this.buttonAddRoom.Click += new System.EventHandler(this.buttonAddRoom_Click);
            this.buttonDeleteRoom.AutoSize = true;
            this.buttonDeleteRoom.Name = "buttonDeleteRoom";
            this.buttonDeleteRoom.Click += new System.EventHandler(this.buttonDeleteRoom_Click);
            this.gridRooms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRoomName,
            this.colRoomArea,
            this.colRoomCooling,
            this.colRoomHeating});
            this.gridRooms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRooms.Name = "gridRooms";
            this.gridRooms.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridRooms_CellValueChanged);
            this.colRoomName.Name = "colRoomName";
            this.colRoomArea.Name = "colRoomArea";
            this.colRoomCooling.Name = "colRoomCooling";
            this.colRoomHeating.Name = "colRoomHeating";
            // 
            // indoor units: the rooms with their family and quantity (a family is picked from
            // the grid's MyListBox), a button, the indoor units
            // 
            this.gridRoomIDUs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIDURoom,
            this.colIDURoomCooling,
            this.colIDURoomHeating,
            this.colIDUFamily,
            this.colIDUQty,
            this.colIDUModels});
            this.gridRoomIDUs.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridRoomIDUs.Height = 280;
            this.gridRoomIDUs.Name = "gridRoomIDUs";
            this.gridRoomIDUs.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridRoomIDUs_CellValueChanged);
            this.colIDURoom.Name = "colIDURoom";
            this.colIDURoom.ReadOnly = true;
            this.colIDURoomCooling.Name = "colIDURoomCooling";
            this.colIDURoomCooling.ReadOnly = true;
            this.colIDURoomHeating.Name = "colIDURoomHeating";
            this.colIDURoomHeating.ReadOnly = true;
            this.colIDUFamily.Name = "colIDUFamily";
            this.colIDUFamily.FillWeight = 200F;
            this.colIDUQty.Name = "colIDUQty";
            this.colIDUModels.Name = "colIDUModels";
            this.colIDUModels.ReadOnly = true;
            this.colIDUModels.FillWeight = 200F;
            this.flowLayoutPanelIDUs.AutoSize = true;
            this.flowLayoutPanelIDUs.Controls.Add(this.buttonIDUDetails);
            this.flowLayoutPanelIDUs.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelIDUs.Name = "flowLayoutPanelIDUs";
            this.buttonIDUDetails.AutoSize = true;
            this.buttonIDUDetails.Name = "buttonIDUDetails";
            this.buttonIDUDetails.Click += new System.EventHandler(this.buttonIDUDetails_Click);
            this.gridIDUs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIDUName,
            this.colIDUModel,
            this.colIDURoomName,
            this.colIDUODU,
            this.colIDUCooling,
            this.colIDUHeating});
            this.gridIDUs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridIDUs.Name = "gridIDUs";
            this.gridIDUs.ReadOnly = true;
            this.colIDUName.Name = "colIDUName";
            this.colIDUModel.Name = "colIDUModel";
            this.colIDURoomName.Name = "colIDURoomName";
            this.colIDUODU.Name = "colIDUODU";
            this.colIDUCooling.Name = "colIDUCooling";
            this.colIDUHeating.Name = "colIDUHeating";
            // 
            // outdoor units: on the left the free indoor units and the choice of series, on the
            // right the systems, the current one's switch and its connection check
            // 
            this.flowLayoutPanelODUSelect.Controls.Add(this.labelFreeIDUs);
            this.flowLayoutPanelODUSelect.Controls.Add(this.checkedListBoxFreeIDUs);
            this.flowLayoutPanelODUSelect.Controls.Add(this.labelODUSeries);
            this.flowLayoutPanelODUSelect.Controls.Add(this.comboBoxODUSeries);
            this.flowLayoutPanelODUSelect.Controls.Add(this.labelMaxCombination);
            this.flowLayoutPanelODUSelect.Controls.Add(this.comboBoxMaxCombination);
            this.flowLayoutPanelODUSelect.Controls.Add(this.buttonSelectODU);
            this.flowLayoutPanelODUSelect.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanelODUSelect.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelODUSelect.Name = "flowLayoutPanelODUSelect";
            this.flowLayoutPanelODUSelect.Width = 270;
            this.flowLayoutPanelODUSelect.WrapContents = false;
            this.labelFreeIDUs.AutoSize = true;
            this.labelFreeIDUs.Name = "labelFreeIDUs";
            this.checkedListBoxFreeIDUs.CheckOnClick = true;
            this.checkedListBoxFreeIDUs.Name = "checkedListBoxFreeIDUs";
            this.checkedListBoxFreeIDUs.Size = new System.Drawing.Size(250, 320);
            this.labelODUSeries.AutoSize = true;
            this.labelODUSeries.Name = "labelODUSeries";
            this.comboBoxODUSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxODUSeries.Name = "comboBoxODUSeries";
            this.comboBoxODUSeries.Width = 250;
            this.comboBoxODUSeries.SelectedIndexChanged += new System.EventHandler(this.comboBoxODUSeries_SelectedIndexChanged);
            this.labelMaxCombination.AutoSize = true;
            this.labelMaxCombination.Name = "labelMaxCombination";
            this.comboBoxMaxCombination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxCombination.Name = "comboBoxMaxCombination";
            this.comboBoxMaxCombination.Width = 250;
            this.buttonSelectODU.AutoSize = true;
            this.buttonSelectODU.Name = "buttonSelectODU";
            this.buttonSelectODU.Click += new System.EventHandler(this.buttonSelectODU_Click);
            this.flowLayoutPanelODUs.AutoSize = true;
            this.flowLayoutPanelODUs.Controls.Add(this.buttonSwitchODU);
            this.flowLayoutPanelODUs.Controls.Add(this.buttonDeleteODU);
            this.flowLayoutPanelODUs.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelODUs.Name = "flowLayoutPanelODUs";
            this.buttonSwitchODU.Name = "buttonSwitchODU";
            this.buttonSwitchODU.Width = 120;
            this.buttonSwitchODU.Click += new System.EventHandler(this.buttonSwitchODU_Click);
            this.buttonDeleteODU.AutoSize = true;
            this.buttonDeleteODU.Name = "buttonDeleteODU";
            this.buttonDeleteODU.Click += new System.EventHandler(this.buttonDeleteODU_Click);
            this.textBoxODUCheck.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxODUCheck.Height = 80;
            this.textBoxODUCheck.Multiline = true;
            this.textBoxODUCheck.Name = "textBoxODUCheck";
            this.textBoxODUCheck.ReadOnly = true;
            this.gridODUs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colODUName,
            this.colODUModel,
            this.colODUIDUs,
            this.colODUCombination,
            this.colODUCooling,
            this.colODUHeating});
            this.gridODUs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridODUs.Name = "gridODUs";
            this.gridODUs.ReadOnly = true;
            this.gridODUs.SelectionChanged += new System.EventHandler(this.gridODUs_SelectionChanged);
            this.colODUName.Name = "colODUName";
            this.colODUModel.Name = "colODUModel";
            this.colODUIDUs.Name = "colODUIDUs";
            this.colODUIDUs.FillWeight = 250F;
            this.colODUCombination.Name = "colODUCombination";
            this.colODUCooling.Name = "colODUCooling";
            this.colODUHeating.Name = "colODUHeating";
            // 
            // chiller systems: on the left the rooms, the series with their quantities and the
            // leaving water temperature, on the right the systems
            // 
            this.flowLayoutPanelChillerSelect.Controls.Add(this.labelChillerRooms);
            this.flowLayoutPanelChillerSelect.Controls.Add(this.checkedListBoxChillerRooms);
            this.flowLayoutPanelChillerSelect.Controls.Add(this.gridChillerSeries);
            this.flowLayoutPanelChillerSelect.Controls.Add(this.labelLeavingWater);
            this.flowLayoutPanelChillerSelect.Controls.Add(this.textBoxLeavingWater);
            this.flowLayoutPanelChillerSelect.Controls.Add(this.buttonSelectChiller);
            this.flowLayoutPanelChillerSelect.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanelChillerSelect.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelChillerSelect.Name = "flowLayoutPanelChillerSelect";
            this.flowLayoutPanelChillerSelect.Width = 320;
            this.flowLayoutPanelChillerSelect.WrapContents = false;
            this.labelChillerRooms.AutoSize = true;
            this.labelChillerRooms.Name = "labelChillerRooms";
            this.checkedListBoxChillerRooms.CheckOnClick = true;
            this.checkedListBoxChillerRooms.Name = "checkedListBoxChillerRooms";
            this.checkedListBoxChillerRooms.Size = new System.Drawing.Size(300, 220);
            this.gridChillerSeries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChillerSeries,
            this.colChillerQty});
            this.gridChillerSeries.Name = "gridChillerSeries";
            this.gridChillerSeries.Size = new System.Drawing.Size(300, 150);
            this.colChillerSeries.Name = "colChillerSeries";
            this.colChillerSeries.ReadOnly = true;
            this.colChillerSeries.FillWeight = 300F;
            this.colChillerQty.Name = "colChillerQty";
            this.labelLeavingWater.AutoSize = true;
            this.labelLeavingWater.Name = "labelLeavingWater";
            this.textBoxLeavingWater.Name = "textBoxLeavingWater";
            this.textBoxLeavingWater.Width = 100;
            this.buttonSelectChiller.AutoSize = true;
            this.buttonSelectChiller.Name = "buttonSelectChiller";
            this.buttonSelectChiller.Click += new System.EventHandler(this.buttonSelectChiller_Click);
            this.flowLayoutPanelChillers.AutoSize = true;
            this.flowLayoutPanelChillers.Controls.Add(this.buttonDeleteChiller);
            this.flowLayoutPanelChillers.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelChillers.Name = "flowLayoutPanelChillers";
            this.buttonDeleteChiller.AutoSize = true;
            this.buttonDeleteChiller.Name = "buttonDeleteChiller";
            this.buttonDeleteChiller.Click += new System.EventHandler(this.buttonDeleteChiller_Click);
            this.gridChillers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChillerName,
            this.colChillerRooms,
            this.colChillerModels});
            this.gridChillers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridChillers.Name = "gridChillers";
            this.gridChillers.ReadOnly = true;
            this.colChillerName.Name = "colChillerName";
            this.colChillerRooms.Name = "colChillerRooms";
            this.colChillerRooms.FillWeight = 200F;
            this.colChillerModels.Name = "colChillerModels";
            this.colChillerModels.FillWeight = 200F;
            // 
            // the grids: plain, one item a row, columns filling the width; those that only show
            // select whole rows
            // 
            foreach (System.Windows.Forms.DataGridView grid in new System.Windows.Forms.DataGridView[] {
                this.gridRooms, this.gridRoomIDUs, this.gridIDUs, this.gridODUs, this.gridChillerSeries, this.gridChillers})
            {
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
                grid.BackgroundColor = System.Drawing.SystemColors.Window;
                grid.MultiSelect = false;
                grid.RowHeadersVisible = false;
                if (grid.ReadOnly)
                    grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            }
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSeparator;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageProjectInformation;
        private System.Windows.Forms.TabPage tabPageRoomList;
        private System.Windows.Forms.TabPage tabPageIDUsList;
        private System.Windows.Forms.TabPage tabPageODUsList;
        private System.Windows.Forms.TabPage tabPageChillerODU;
        private System.Windows.Forms.TabPage tabPagePiping;
        private System.Windows.Forms.TabPage tabPageWiring;
        private System.Windows.Forms.TabPage tabPageCentralCtrl;
        private System.Windows.Forms.TabPage tabPageReport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInfo;
        private System.Windows.Forms.Label labelProjectName;
        private System.Windows.Forms.Label labelProjectAddress;
        private System.Windows.Forms.Label labelClientName;
        private System.Windows.Forms.Label labelClientAddress;
        private System.Windows.Forms.Label labelClientTel;
        private System.Windows.Forms.Label labelClientFax;
        private System.Windows.Forms.Label labelClientEmail;
        private System.Windows.Forms.Label labelEngineerName;
        private System.Windows.Forms.Label labelMemo;
        private System.Windows.Forms.Label labelVoltage;
        private System.Windows.Forms.Label labelPhase;
        private System.Windows.Forms.Label labelRefrigerant;
        private System.Windows.Forms.Label labelRegion;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.Label labelCity;
        private System.Windows.Forms.Label labelCoolingOutdoorDB;
        private System.Windows.Forms.Label labelCoolingOutdoorWB;
        private System.Windows.Forms.Label labelHeatingOutdoorDB;
        private System.Windows.Forms.Label labelHeatingOutdoorWB;
        private System.Windows.Forms.Label labelClimate;
        private System.Windows.Forms.Label labelFirstSeries;
        private System.Windows.Forms.Label labelPowerHz;
        private System.Windows.Forms.Label labelCondition;
        private System.Windows.Forms.Label labelCooledType;
        private System.Windows.Forms.Label labelWaterUnitType;
        private System.Windows.Forms.Label labelWaterRefrigerant;
        private System.Windows.Forms.Label labelWaterVoltage;
        private System.Windows.Forms.Label labelWaterPowerHz;
        private System.Windows.Forms.TextBox textBoxProjectName;
        private System.Windows.Forms.TextBox textBoxProjectAddress;
        private System.Windows.Forms.TextBox textBoxClientName;
        private System.Windows.Forms.TextBox textBoxClientAddress;
        private System.Windows.Forms.TextBox textBoxClientTel;
        private System.Windows.Forms.TextBox textBoxClientFax;
        private System.Windows.Forms.TextBox textBoxClientEmail;
        private System.Windows.Forms.TextBox textBoxEngineerName;
        private System.Windows.Forms.TextBox textBoxMemo;
        private System.Windows.Forms.CheckedListBox checkedListBoxVoltage;
        private System.Windows.Forms.CheckedListBox checkedListBoxPhase;
        private System.Windows.Forms.CheckedListBox checkedListBoxRefrigerant;
        private System.Windows.Forms.CheckedListBox checkedListBoxCooledType;
        private System.Windows.Forms.CheckedListBox checkedListBoxWaterUnitType;
        private System.Windows.Forms.CheckedListBox checkedListBoxWaterRefrigerant;
        private System.Windows.Forms.CheckedListBox checkedListBoxWaterVoltage;
        private System.Windows.Forms.ComboBox comboBoxRegion;
        private System.Windows.Forms.ComboBox comboBoxCountry;
        private System.Windows.Forms.ComboBox comboBoxCity;
        private System.Windows.Forms.TextBox textBoxCoolingOutdoorDB;
        private System.Windows.Forms.TextBox textBoxCoolingOutdoorWB;
        private System.Windows.Forms.TextBox textBoxHeatingOutdoorDB;
        private System.Windows.Forms.TextBox textBoxHeatingOutdoorWB;
        private System.Windows.Forms.ComboBox comboBoxClimate;
        private System.Windows.Forms.ComboBox comboBoxFirstSeries;
        private System.Windows.Forms.ComboBox comboBoxPowerHz;
        private System.Windows.Forms.ComboBox comboBoxCondition;
        private System.Windows.Forms.ComboBox comboBoxWaterPowerHz;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRooms;
        private System.Windows.Forms.Button buttonAddRoom;
        private System.Windows.Forms.Button buttonDeleteRoom;
        private System.Windows.Forms.DataGridView gridRooms;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRoomName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRoomArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRoomCooling;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRoomHeating;
        private MyControls.MyDataGridView gridRoomIDUs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDURoom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDURoomCooling;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDURoomHeating;
        private MyControls.TextAndImageColumn colIDUFamily;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDUQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDUModels;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelIDUs;
        private System.Windows.Forms.Button buttonIDUDetails;
        private System.Windows.Forms.DataGridView gridIDUs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDUName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDUModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDURoomName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDUODU;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDUCooling;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIDUHeating;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelODUSelect;
        private System.Windows.Forms.Label labelFreeIDUs;
        private System.Windows.Forms.CheckedListBox checkedListBoxFreeIDUs;
        private System.Windows.Forms.Label labelODUSeries;
        private System.Windows.Forms.ComboBox comboBoxODUSeries;
        private System.Windows.Forms.Label labelMaxCombination;
        private System.Windows.Forms.ComboBox comboBoxMaxCombination;
        private System.Windows.Forms.Button buttonSelectODU;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelODUs;
        private System.Windows.Forms.Button buttonSwitchODU;
        private System.Windows.Forms.Button buttonDeleteODU;
        private System.Windows.Forms.TextBox textBoxODUCheck;
        private System.Windows.Forms.DataGridView gridODUs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colODUName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colODUModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colODUIDUs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colODUCombination;
        private System.Windows.Forms.DataGridViewTextBoxColumn colODUCooling;
        private System.Windows.Forms.DataGridViewTextBoxColumn colODUHeating;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelChillerSelect;
        private System.Windows.Forms.Label labelChillerRooms;
        private System.Windows.Forms.CheckedListBox checkedListBoxChillerRooms;
        private System.Windows.Forms.DataGridView gridChillerSeries;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChillerSeries;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChillerQty;
        private System.Windows.Forms.Label labelLeavingWater;
        private System.Windows.Forms.TextBox textBoxLeavingWater;
        private System.Windows.Forms.Button buttonSelectChiller;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelChillers;
        private System.Windows.Forms.Button buttonDeleteChiller;
        private System.Windows.Forms.DataGridView gridChillers;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChillerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChillerRooms;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChillerModels;
    }
}
