namespace AirConditionSelection.UI
{
    partial class ExcelOptForm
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
            this.labelGetTemplateFile = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelGetTemplateFile
            // 
            this.labelGetTemplateFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelGetTemplateFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelGetTemplateFile.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGetTemplateFile.ForeColor = System.Drawing.Color.Blue;
            this.labelGetTemplateFile.Location = new System.Drawing.Point(12, 21);
            this.labelGetTemplateFile.Name = "labelGetTemplateFile";
            this.labelGetTemplateFile.Size = new System.Drawing.Size(332, 29);
            this.labelGetTemplateFile.TabIndex = 0;
            this.labelGetTemplateFile.Text = "label1";
            this.labelGetTemplateFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelGetTemplateFile.Click += new System.EventHandler(this.labelGetTemplateFile_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.BackColor = System.Drawing.Color.White;
            this.buttonImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonImport.Location = new System.Drawing.Point(28, 85);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(107, 36);
            this.buttonImport.TabIndex = 1;
            this.buttonImport.Text = "button1";
            this.buttonImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonImport.UseVisualStyleBackColor = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackColor = System.Drawing.Color.White;
            this.buttonExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExport.Location = new System.Drawing.Point(220, 85);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(107, 36);
            this.buttonExport.TabIndex = 2;
            this.buttonExport.Text = "button1";
            this.buttonExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // ExcelOptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 146);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.labelGetTemplateFile);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "ExcelOptForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ExcelOptForm";
            this.Load += new System.EventHandler(this.ExcelOptForm_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelGetTemplateFile;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonExport;
    }
}
