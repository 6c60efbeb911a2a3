namespace AirConditionSelection.UI
{
    partial class CentralCtrlForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radioButtonCentral = new System.Windows.Forms.RadioButton();
            this.radioButtonBMS = new System.Windows.Forms.RadioButton();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelDevices = new System.Windows.Forms.Label();
            this.flowLayoutPanelDevices = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDraw = new System.Windows.Forms.Panel();
            this.labelFreeODUs = new System.Windows.Forms.Label();
            this.listBoxODUs = new System.Windows.Forms.ListBox();
            this.labelDragODUs = new System.Windows.Forms.Label();
            this.pictureBoxODUs = new System.Windows.Forms.PictureBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolTipDevices = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxODUs)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButtonCentral
            // 
            this.radioButtonCentral.Location = new System.Drawing.Point(12, 12);
            this.radioButtonCentral.Name = "radioButtonCentral";
            this.radioButtonCentral.Size = new System.Drawing.Size(210, 22);
            this.radioButtonCentral.TabIndex = 0;
            this.radioButtonCentral.Text = "Central controller";
            this.radioButtonCentral.UseVisualStyleBackColor = true;
            this.radioButtonCentral.CheckedChanged += new System.EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonBMS
            // 
            this.radioButtonBMS.Location = new System.Drawing.Point(12, 36);
            this.radioButtonBMS.Name = "radioButtonBMS";
            this.radioButtonBMS.Size = new System.Drawing.Size(210, 22);
            this.radioButtonBMS.TabIndex = 1;
            this.radioButtonBMS.Text = "BMS";
            this.radioButtonBMS.UseVisualStyleBackColor = true;
            this.radioButtonBMS.CheckedChanged += new System.EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(12, 64);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(210, 20);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(12, 86);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(210, 21);
            this.textBoxName.TabIndex = 3;
            // 
            // labelDevices
            // 
            this.labelDevices.Location = new System.Drawing.Point(12, 116);
            this.labelDevices.Name = "labelDevices";
            this.labelDevices.Size = new System.Drawing.Size(210, 20);
            this.labelDevices.TabIndex = 4;
            this.labelDevices.Text = "Devices";
            this.labelDevices.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanelDevices
            // 
            this.flowLayoutPanelDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flowLayoutPanelDevices.AutoScroll = true;
            this.flowLayoutPanelDevices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelDevices.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelDevices.Location = new System.Drawing.Point(12, 138);
            this.flowLayoutPanelDevices.Name = "flowLayoutPanelDevices";
            this.flowLayoutPanelDevices.Size = new System.Drawing.Size(210, 502);
            this.flowLayoutPanelDevices.TabIndex = 5;
            this.flowLayoutPanelDevices.WrapContents = false;
            // 
            // panelDraw
            // 
            this.panelDraw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDraw.AutoScroll = true;
            this.panelDraw.BackColor = System.Drawing.Color.White;
            this.panelDraw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDraw.Location = new System.Drawing.Point(232, 12);
            this.panelDraw.Name = "panelDraw";
            this.panelDraw.Size = new System.Drawing.Size(620, 628);
            this.panelDraw.TabIndex = 6;
            // 
            // labelFreeODUs
            // 
            this.labelFreeODUs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFreeODUs.Location = new System.Drawing.Point(862, 12);
            this.labelFreeODUs.Name = "labelFreeODUs";
            this.labelFreeODUs.Size = new System.Drawing.Size(210, 20);
            this.labelFreeODUs.TabIndex = 7;
            this.labelFreeODUs.Text = "Outdoor systems";
            this.labelFreeODUs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBoxODUs
            // 
            this.listBoxODUs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxODUs.FormattingEnabled = true;
            this.listBoxODUs.IntegralHeight = false;
            this.listBoxODUs.ItemHeight = 15;
            this.listBoxODUs.Location = new System.Drawing.Point(862, 34);
            this.listBoxODUs.Name = "listBoxODUs";
            this.listBoxODUs.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxODUs.Size = new System.Drawing.Size(210, 436);
            this.listBoxODUs.TabIndex = 8;
            this.listBoxODUs.SelectedIndexChanged += new System.EventHandler(this.listBoxODUs_SelectedIndexChanged);
            // 
            // labelDragODUs
            // 
            this.labelDragODUs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDragODUs.Location = new System.Drawing.Point(862, 476);
            this.labelDragODUs.Name = "labelDragODUs";
            this.labelDragODUs.Size = new System.Drawing.Size(210, 36);
            this.labelDragODUs.TabIndex = 9;
            this.labelDragODUs.Text = "Drag the selected systems onto the controller";
            // 
            // pictureBoxODUs
            // 
            this.pictureBoxODUs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxODUs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxODUs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxODUs.Location = new System.Drawing.Point(912, 516);
            this.pictureBoxODUs.Name = "pictureBoxODUs";
            this.pictureBoxODUs.Size = new System.Drawing.Size(110, 124);
            this.pictureBoxODUs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxODUs.TabIndex = 10;
            this.pictureBoxODUs.TabStop = false;
            this.pictureBoxODUs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseDown);
            this.pictureBoxODUs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseMove);
            this.pictureBoxODUs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Drag_MouseUp);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOK.Location = new System.Drawing.Point(854, 652);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(104, 32);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(968, 652);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(104, 32);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CentralCtrlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1084, 696);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pictureBoxODUs);
            this.Controls.Add(this.labelDragODUs);
            this.Controls.Add(this.listBoxODUs);
            this.Controls.Add(this.labelFreeODUs);
            this.Controls.Add(this.panelDraw);
            this.Controls.Add(this.flowLayoutPanelDevices);
            this.Controls.Add(this.labelDevices);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.radioButtonBMS);
            this.Controls.Add(this.radioButtonCentral);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "CentralCtrlForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CentralCtrlForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CentralCtrlForm_FormClosing);
            this.Load += new System.EventHandler(this.CentralCtrlForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxODUs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonCentral;
        private System.Windows.Forms.RadioButton radioButtonBMS;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelDevices;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDevices;
        private System.Windows.Forms.Panel panelDraw;
        private System.Windows.Forms.Label labelFreeODUs;
        private System.Windows.Forms.ListBox listBoxODUs;
        private System.Windows.Forms.Label labelDragODUs;
        private System.Windows.Forms.PictureBox pictureBoxODUs;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ToolTip toolTipDevices;
    }
}
