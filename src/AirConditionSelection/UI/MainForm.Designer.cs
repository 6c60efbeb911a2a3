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
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validDateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.menuStrip.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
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
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // optionMenuItem
            // 
            this.optionMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageMenuItem,
            this.validDateMenuItem});
            this.optionMenuItem.Name = "optionMenuItem";
            // 
            // languageMenuItem
            // 
            this.languageMenuItem.Name = "languageMenuItem";
            this.languageMenuItem.Click += new System.EventHandler(this.languageMenuItem_Click);
            // 
            // validDateMenuItem
            // 
            this.validDateMenuItem.Name = "validDateMenuItem";
            this.validDateMenuItem.Click += new System.EventHandler(this.validDateMenuItem_Click);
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
            this.tabPageRoomList.Name = "tabPageRoomList";
            this.tabPageIDUsList.Name = "tabPageIDUsList";
            this.tabPageODUsList.Name = "tabPageODUsList";
            this.tabPageChillerODU.Name = "tabPageChillerODU";
            this.tabPagePiping.Name = "tabPagePiping";
            this.tabPageWiring.Name = "tabPageWiring";
            this.tabPageCentralCtrl.Name = "tabPageCentralCtrl";
            this.tabPageReport.Name = "tabPageReport";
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
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validDateMenuItem;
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
    }
}
