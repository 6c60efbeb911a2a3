using System;
using System.Windows.Forms;
using MyCommonTools;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The main window: the nine tabs of TabPageIndex and the menu.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Captions come from the language data; a changed language shows at the next start.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            MultiLanguageManager lang = MyAppConfig.LanguagesManager;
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
            this.validDateMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.ValidDate");
            this.helpMenuItem.Text = lang.GetLanguageString("UI.Main.Menu.Help");
            this.aboutMenuItem.Text = lang.GetLanguageString("AboutForm.Title");
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void languageMenuItem_Click(object sender, EventArgs e)
        {
            new LanguageSelection().ShowDialog(this);
        }

        private void validDateMenuItem_Click(object sender, EventArgs e)
        {
            new AvailableForm(true).ShowDialog(this);
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            new AboutForm().ShowDialog(this);
        }
    }
}
