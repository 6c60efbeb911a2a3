/*
 * Shows an About dialog. The designer-built layout stacks a title, a version line and an
 * information block, each label docked to fill its own panel. The Load handler then replaces the
 * "label1" placeholders and the window caption with text from the language manager and the
 * application config.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyCommonTools;
namespace AirConditionSelection.UI
{
    public class AboutForm : System.Windows.Forms.Form
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label inforLabel;

        public AboutForm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        private void AboutForm_Load(object sender, EventArgs e)
        {
            this.Text = MyAppConfig.LanguagesManager.GetLanguageString("AboutForm.Title");
            titleLabel.Text = MyAppConfig.LanguagesManager.GetLanguageString("MajorInformation.SoftwareName");
            // The version string is shown with a "V" prefix, so a configured Version of "3.2" is
            // displayed as "V3.2".
            versionLabel.Text = "V" + MyAppConfig.MyConfig.Version;
            inforLabel.Text = MyAppConfig.LanguagesManager.GetLanguageString("MajorInformation.SoftwareInfo");
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose (disposing is true),
            // never from the finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3 = new System.Windows.Forms.Panel();
            this.versionLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.inforLabel = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.versionLabel);
            this.panel3.Location = new System.Drawing.Point(11, 36);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(266, 31);
            this.panel3.TabIndex = 8;
            // 
            // versionLabel
            // 
            this.versionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.versionLabel.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionLabel.ForeColor = System.Drawing.Color.Blue;
            this.versionLabel.Location = new System.Drawing.Point(0, 0);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(266, 31);
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = "label1";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.titleLabel);
            this.panel2.Location = new System.Drawing.Point(13, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(264, 23);
            this.panel2.TabIndex = 7;
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(264, 23);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "label1";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.inforLabel);
            this.panel1.Location = new System.Drawing.Point(11, 73);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(264, 185);
            this.panel1.TabIndex = 6;
            // 
            // inforLabel
            // 
            this.inforLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inforLabel.Font = new System.Drawing.Font("Arial Narrow", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inforLabel.Location = new System.Drawing.Point(0, 0);
            this.inforLabel.Name = "inforLabel";
            this.inforLabel.Size = new System.Drawing.Size(264, 185);
            this.inforLabel.TabIndex = 2;
            this.inforLabel.Text = "label1";
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(288, 264);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AboutForm";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
