namespace AirConditionSelection.UI
{
    partial class ODUnamesList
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
            this.listViewODUsName = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listViewODUsName
            // 
            this.listViewODUsName.BackColor = System.Drawing.Color.White;
            this.listViewODUsName.FormattingEnabled = true;
            this.listViewODUsName.ItemHeight = 16;
            this.listViewODUsName.Location = new System.Drawing.Point(0, 0);
            this.listViewODUsName.Name = "listViewODUsName";
            this.listViewODUsName.Size = new System.Drawing.Size(116, 244);
            this.listViewODUsName.TabIndex = 0;
            this.listViewODUsName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewODUsName_MouseDown);
            // 
            // ODUnamesList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(116, 247);
            this.Controls.Add(this.listViewODUsName);
            this.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "ODUnamesList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ODUnamesList";
            this.Load += new System.EventHandler(this.ODUnamesList_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listViewODUsName;
    }
}
