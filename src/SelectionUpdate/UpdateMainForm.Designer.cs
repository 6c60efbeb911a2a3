namespace SelectionUpdate
{
   partial class UpdateMainForm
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
         this.prgBarDownload = new System.Windows.Forms.ProgressBar();
         this.btnUpdate = new System.Windows.Forms.Button();
         this.btnCancel = new System.Windows.Forms.Button();
         this.labelProgress = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.labelOldVersion = new System.Windows.Forms.Label();
         this.labelNewVersion = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.tbInfo = new System.Windows.Forms.TextBox();
         this.SuspendLayout();
         // 
         // prgBarDownload
         // 
         this.prgBarDownload.Location = new System.Drawing.Point(9, 188);
         this.prgBarDownload.Name = "prgBarDownload";
         this.prgBarDownload.Size = new System.Drawing.Size(478, 23);
         this.prgBarDownload.TabIndex = 1;
         // 
         // btnUpdate
         // 
         this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnUpdate.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnUpdate.ForeColor = System.Drawing.Color.DarkGreen;
         this.btnUpdate.Location = new System.Drawing.Point(87, 228);
         this.btnUpdate.Name = "btnUpdate";
         this.btnUpdate.Size = new System.Drawing.Size(84, 32);
         this.btnUpdate.TabIndex = 2;
         this.btnUpdate.Text = "Update";
         this.btnUpdate.UseVisualStyleBackColor = true;
         this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
         // 
         // btnCancel
         // 
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnCancel.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnCancel.ForeColor = System.Drawing.Color.DarkRed;
         this.btnCancel.Location = new System.Drawing.Point(330, 228);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(84, 32);
         this.btnCancel.TabIndex = 3;
         this.btnCancel.Text = "Cancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
         // 
         // labelProgress
         // 
         this.labelProgress.AutoSize = true;
         this.labelProgress.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelProgress.Location = new System.Drawing.Point(6, 164);
         this.labelProgress.Name = "labelProgress";
         this.labelProgress.Size = new System.Drawing.Size(131, 16);
         this.labelProgress.TabIndex = 4;
         this.labelProgress.Text = "progress percent";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label1.Location = new System.Drawing.Point(74, 15);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(127, 16);
         this.label1.TabIndex = 5;
         this.label1.Text = "Current Version: ";
         // 
         // labelOldVersion
         // 
         this.labelOldVersion.AutoSize = true;
         this.labelOldVersion.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelOldVersion.ForeColor = System.Drawing.Color.DarkGreen;
         this.labelOldVersion.Location = new System.Drawing.Point(205, 15);
         this.labelOldVersion.Name = "labelOldVersion";
         this.labelOldVersion.Size = new System.Drawing.Size(49, 16);
         this.labelOldVersion.TabIndex = 6;
         this.labelOldVersion.Text = "V5.1.4";
         // 
         // labelNewVersion
         // 
         this.labelNewVersion.AutoSize = true;
         this.labelNewVersion.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelNewVersion.ForeColor = System.Drawing.Color.DarkRed;
         this.labelNewVersion.Location = new System.Drawing.Point(380, 15);
         this.labelNewVersion.Name = "labelNewVersion";
         this.labelNewVersion.Size = new System.Drawing.Size(49, 16);
         this.labelNewVersion.TabIndex = 8;
         this.labelNewVersion.Text = "V5.1.4";
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label4.Location = new System.Drawing.Point(277, 15);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(103, 16);
         this.label4.TabIndex = 7;
         this.label4.Text = "New Version: ";
         // 
         // label5
         // 
         this.label5.AutoSize = true;
         this.label5.Font = new System.Drawing.Font("Arial", 10.5F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label5.ForeColor = System.Drawing.Color.DarkBlue;
         this.label5.Location = new System.Drawing.Point(6, 40);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(98, 16);
         this.label5.TabIndex = 9;
         this.label5.Text = "New feature: ";
         // 
         // tbInfo
         // 
         this.tbInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.tbInfo.Location = new System.Drawing.Point(12, 59);
         this.tbInfo.Multiline = true;
         this.tbInfo.Name = "tbInfo";
         this.tbInfo.ReadOnly = true;
         this.tbInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.tbInfo.Size = new System.Drawing.Size(475, 98);
         this.tbInfo.TabIndex = 10;
         // 
         // UpdateMainForm
         // 
         this.AcceptButton = this.btnUpdate;
         this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.CancelButton = this.btnCancel;
         this.ClientSize = new System.Drawing.Size(497, 279);
         this.Controls.Add(this.tbInfo);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.labelNewVersion);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.labelOldVersion);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.labelProgress);
         this.Controls.Add(this.btnCancel);
         this.Controls.Add(this.btnUpdate);
         this.Controls.Add(this.prgBarDownload);
         this.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
         this.MaximizeBox = false;
         this.Name = "Form1";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Update Selection Sofware";
         this.Load += new System.EventHandler(this.Form1_Load);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private System.Windows.Forms.ProgressBar prgBarDownload;
      private System.Windows.Forms.Button btnUpdate;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Label labelProgress;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label labelOldVersion;
      private System.Windows.Forms.Label labelNewVersion;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.TextBox tbInfo;
   }
}
