using System;
using System.Windows.Forms;
using MyCommonTools;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The menu entries of the Excel import/export (File) and of the administrator's data tools
    /// (Options). AdminForm asks no password of its own; its valid-date button opens AvailableForm.
    /// </summary>
    public partial class MainForm
    {
        private System.Windows.Forms.ToolStripMenuItem excelMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adminMenuItem;

        private void InitializeExcel()
        {
            this.excelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adminMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // excelMenuItem: in File, before the separator of Exit
            // 
            this.excelMenuItem.Name = "excelMenuItem";
            this.excelMenuItem.Click += new System.EventHandler(this.excelMenuItem_Click);
            this.fileMenuItem.DropDownItems.Insert(this.fileMenuItem.DropDownItems.IndexOf(this.fileSeparator), this.excelMenuItem);
            // 
            // adminMenuItem: the last of Options
            // 
            this.adminMenuItem.Name = "adminMenuItem";
            this.adminMenuItem.Click += new System.EventHandler(this.adminMenuItem_Click);
            this.optionMenuItem.DropDownItems.Add(this.adminMenuItem);
            this.Load += new System.EventHandler(this.ExcelMenu_Load);
        }

        private void ExcelMenu_Load(object sender, EventArgs e)
        {
            this.excelMenuItem.Text = MyAppConfig.LanguagesManager.GetLanguageString("Title.ExcelOperation");
            this.adminMenuItem.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.Main.Menu.Admin");
        }

        private void excelMenuItem_Click(object sender, EventArgs e)
        {
            new ExcelOptForm(CurrentProject, this).ShowDialog(this);
        }

        private void adminMenuItem_Click(object sender, EventArgs e)
        {
            new AdminForm().ShowDialog(this);
        }
    }
}
