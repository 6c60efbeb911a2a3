namespace AirConditionSelection.UI
{
    public class BMSconverterInfo : System.Windows.Forms.Form
    {
        private SelectionCode.BMSconverterData curConverter;
        public BMSconverterInfo(SelectionCode.BMSconverterData converter)
        {
            InitializeComponent();
            this.curConverter = converter;
        }

        private void BMSconverterInfo_Load(object sender, System.EventArgs e)
        {
            this.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Title.ConverterData");

            this.labelModel.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.ConverterData.Model");
            this.labelProtocal.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.ConverterData.Protocal");
            this.labelSystemsPerConverter.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.ConverterData.SystemsPerConverter");
            this.labelODUsPerSystem.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.ConverterData.ODUsPerSystem");
            this.labelIDUsPerODU.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.ConverterData.IDUsPerODU");
            this.labelIDUsPerConverter.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.ConverterData.IDUsPerConverter");
            this.buttonOK.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.OK");            

            if (this.curConverter != null)
            {
                this.textBoxModel.Text = this.curConverter.Model;
                this.textBoxProtocal.Text = this.curConverter.Protocal;
                this.textBoxSystemsPerConverter.Text = this.curConverter.SystemsPerConverter.ToString();
                this.textBoxODUsPerSystem.Text = this.curConverter.ODUsPerSystem.ToString();
                this.textBoxIDUsPerODU.Text = this.curConverter.IDUsPerODU.ToString();
                this.textBoxIDUsPerConverter.Text = this.curConverter.IDUsPerServer.ToString();

                MyCommonTools.ShowPicture.EmbeddedShow(this.panelPicture, System.Windows.Forms.Application.StartupPath + @"\Picture" + this.curConverter.PictureFile);
            }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelModel = new System.Windows.Forms.Label();
            this.textBoxModel = new System.Windows.Forms.TextBox();
            this.textBoxProtocal = new System.Windows.Forms.TextBox();
            this.labelProtocal = new System.Windows.Forms.Label();
            this.textBoxSystemsPerConverter = new System.Windows.Forms.TextBox();
            this.labelSystemsPerConverter = new System.Windows.Forms.Label();
            this.textBoxODUsPerSystem = new System.Windows.Forms.TextBox();
            this.labelODUsPerSystem = new System.Windows.Forms.Label();
            this.textBoxIDUsPerODU = new System.Windows.Forms.TextBox();
            this.labelIDUsPerODU = new System.Windows.Forms.Label();
            this.textBoxIDUsPerConverter = new System.Windows.Forms.TextBox();
            this.labelIDUsPerConverter = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panelPicture = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // labelModel
            // 
            this.labelModel.Location = new System.Drawing.Point(12, 21);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(128, 27);
            this.labelModel.TabIndex = 0;
            this.labelModel.Text = "labelModel";
            this.labelModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxModel
            // 
            this.textBoxModel.Enabled = false;
            this.textBoxModel.Location = new System.Drawing.Point(146, 24);
            this.textBoxModel.Name = "textBoxModel";
            this.textBoxModel.ReadOnly = true;
            this.textBoxModel.Size = new System.Drawing.Size(187, 21);
            this.textBoxModel.TabIndex = 1;
            this.textBoxModel.Text = "Model";
            this.textBoxModel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxProtocal
            // 
            this.textBoxProtocal.Enabled = false;
            this.textBoxProtocal.Location = new System.Drawing.Point(146, 64);
            this.textBoxProtocal.Name = "textBoxProtocal";
            this.textBoxProtocal.ReadOnly = true;
            this.textBoxProtocal.Size = new System.Drawing.Size(187, 21);
            this.textBoxProtocal.TabIndex = 3;
            this.textBoxProtocal.Text = "Protocal";
            this.textBoxProtocal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelProtocal
            // 
            this.labelProtocal.Location = new System.Drawing.Point(12, 61);
            this.labelProtocal.Name = "labelProtocal";
            this.labelProtocal.Size = new System.Drawing.Size(128, 27);
            this.labelProtocal.TabIndex = 2;
            this.labelProtocal.Text = "labelProtocal";
            this.labelProtocal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxSystemsPerConverter
            // 
            this.textBoxSystemsPerConverter.Enabled = false;
            this.textBoxSystemsPerConverter.Location = new System.Drawing.Point(146, 104);
            this.textBoxSystemsPerConverter.Name = "textBoxSystemsPerConverter";
            this.textBoxSystemsPerConverter.ReadOnly = true;
            this.textBoxSystemsPerConverter.Size = new System.Drawing.Size(187, 21);
            this.textBoxSystemsPerConverter.TabIndex = 5;
            this.textBoxSystemsPerConverter.Text = "SystemsPerConverter";
            this.textBoxSystemsPerConverter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelSystemsPerConverter
            // 
            this.labelSystemsPerConverter.Location = new System.Drawing.Point(12, 94);
            this.labelSystemsPerConverter.Name = "labelSystemsPerConverter";
            this.labelSystemsPerConverter.Size = new System.Drawing.Size(128, 40);
            this.labelSystemsPerConverter.TabIndex = 4;
            this.labelSystemsPerConverter.Text = "LabelSystemsPerConverter";
            this.labelSystemsPerConverter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxODUsPerSystem
            // 
            this.textBoxODUsPerSystem.Enabled = false;
            this.textBoxODUsPerSystem.Location = new System.Drawing.Point(146, 144);
            this.textBoxODUsPerSystem.Name = "textBoxODUsPerSystem";
            this.textBoxODUsPerSystem.ReadOnly = true;
            this.textBoxODUsPerSystem.Size = new System.Drawing.Size(187, 21);
            this.textBoxODUsPerSystem.TabIndex = 7;
            this.textBoxODUsPerSystem.Text = "ODUsPerSystem";
            this.textBoxODUsPerSystem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelODUsPerSystem
            // 
            this.labelODUsPerSystem.Location = new System.Drawing.Point(12, 134);
            this.labelODUsPerSystem.Name = "labelODUsPerSystem";
            this.labelODUsPerSystem.Size = new System.Drawing.Size(128, 40);
            this.labelODUsPerSystem.TabIndex = 6;
            this.labelODUsPerSystem.Text = "labelODUsPerSystem";
            this.labelODUsPerSystem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxIDUsPerODU
            // 
            this.textBoxIDUsPerODU.Enabled = false;
            this.textBoxIDUsPerODU.Location = new System.Drawing.Point(146, 184);
            this.textBoxIDUsPerODU.Name = "textBoxIDUsPerODU";
            this.textBoxIDUsPerODU.ReadOnly = true;
            this.textBoxIDUsPerODU.Size = new System.Drawing.Size(187, 21);
            this.textBoxIDUsPerODU.TabIndex = 9;
            this.textBoxIDUsPerODU.Text = "IDUsPerODU";
            this.textBoxIDUsPerODU.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelIDUsPerODU
            // 
            this.labelIDUsPerODU.Location = new System.Drawing.Point(12, 171);
            this.labelIDUsPerODU.Name = "labelIDUsPerODU";
            this.labelIDUsPerODU.Size = new System.Drawing.Size(128, 43);
            this.labelIDUsPerODU.TabIndex = 8;
            this.labelIDUsPerODU.Text = "labelIDUsPerODU";
            this.labelIDUsPerODU.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxIDUsPerConverter
            // 
            this.textBoxIDUsPerConverter.Enabled = false;
            this.textBoxIDUsPerConverter.Location = new System.Drawing.Point(146, 224);
            this.textBoxIDUsPerConverter.Name = "textBoxIDUsPerConverter";
            this.textBoxIDUsPerConverter.ReadOnly = true;
            this.textBoxIDUsPerConverter.Size = new System.Drawing.Size(187, 21);
            this.textBoxIDUsPerConverter.TabIndex = 11;
            this.textBoxIDUsPerConverter.Text = "IDUsPerConverter";
            this.textBoxIDUsPerConverter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelIDUsPerConverter
            // 
            this.labelIDUsPerConverter.Location = new System.Drawing.Point(12, 214);
            this.labelIDUsPerConverter.Name = "labelIDUsPerConverter";
            this.labelIDUsPerConverter.Size = new System.Drawing.Size(128, 40);
            this.labelIDUsPerConverter.TabIndex = 10;
            this.labelIDUsPerConverter.Text = "labelIDUsPerConverter";
            this.labelIDUsPerConverter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOK
            // 
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Location = new System.Drawing.Point(258, 260);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 34);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panelPicture
            // 
            this.panelPicture.Location = new System.Drawing.Point(339, 24);
            this.panelPicture.Name = "panelPicture";
            this.panelPicture.Size = new System.Drawing.Size(294, 221);
            this.panelPicture.TabIndex = 13;
            // 
            // BMSconverterInfo
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(645, 303);
            this.Controls.Add(this.panelPicture);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxIDUsPerConverter);
            this.Controls.Add(this.labelIDUsPerConverter);
            this.Controls.Add(this.textBoxIDUsPerODU);
            this.Controls.Add(this.labelIDUsPerODU);
            this.Controls.Add(this.textBoxODUsPerSystem);
            this.Controls.Add(this.labelODUsPerSystem);
            this.Controls.Add(this.textBoxSystemsPerConverter);
            this.Controls.Add(this.labelSystemsPerConverter);
            this.Controls.Add(this.textBoxProtocal);
            this.Controls.Add(this.labelProtocal);
            this.Controls.Add(this.textBoxModel);
            this.Controls.Add(this.labelModel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "BMSconverterInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BMSconverterInfo";
            this.Load += new System.EventHandler(this.BMSconverterInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.TextBox textBoxModel;
        private System.Windows.Forms.TextBox textBoxProtocal;
        private System.Windows.Forms.Label labelProtocal;
        private System.Windows.Forms.TextBox textBoxSystemsPerConverter;
        private System.Windows.Forms.Label labelSystemsPerConverter;
        private System.Windows.Forms.TextBox textBoxODUsPerSystem;
        private System.Windows.Forms.Label labelODUsPerSystem;
        private System.Windows.Forms.TextBox textBoxIDUsPerODU;
        private System.Windows.Forms.Label labelIDUsPerODU;
        private System.Windows.Forms.TextBox textBoxIDUsPerConverter;
        private System.Windows.Forms.Label labelIDUsPerConverter;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Panel panelPicture;
    }
}
