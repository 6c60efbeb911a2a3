namespace AirConditionSelection.UI
{
    partial class WiringCtrlForm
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
            this.labelIDU = new System.Windows.Forms.Label();
            this.labelIDUval = new System.Windows.Forms.Label();
            this.labelController = new System.Windows.Forms.Label();
            this.comboBoxController = new System.Windows.Forms.ComboBox();
            this.checkBoxIndependent = new System.Windows.Forms.CheckBox();
            this.labelGroupCtrl = new System.Windows.Forms.Label();
            this.comboBoxGroupCtrl = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelIDU
            // 
            this.labelIDU.Location = new System.Drawing.Point(12, 20);
            this.labelIDU.Name = "labelIDU";
            this.labelIDU.Size = new System.Drawing.Size(130, 24);
            this.labelIDU.TabIndex = 0;
            this.labelIDU.Text = "Indoor unit";
            this.labelIDU.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelIDUval
            // 
            this.labelIDUval.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIDUval.Location = new System.Drawing.Point(148, 20);
            this.labelIDUval.Name = "labelIDUval";
            this.labelIDUval.Size = new System.Drawing.Size(230, 24);
            this.labelIDUval.TabIndex = 1;
            this.labelIDUval.Text = "xxxxxxxxxxxxxxx";
            this.labelIDUval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelController
            // 
            this.labelController.Location = new System.Drawing.Point(12, 60);
            this.labelController.Name = "labelController";
            this.labelController.Size = new System.Drawing.Size(130, 24);
            this.labelController.TabIndex = 2;
            this.labelController.Text = "Controller";
            this.labelController.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxController
            // 
            this.comboBoxController.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxController.FormattingEnabled = true;
            this.comboBoxController.Location = new System.Drawing.Point(148, 61);
            this.comboBoxController.Name = "comboBoxController";
            this.comboBoxController.Size = new System.Drawing.Size(230, 23);
            this.comboBoxController.TabIndex = 3;
            // 
            // checkBoxIndependent
            // 
            this.checkBoxIndependent.Location = new System.Drawing.Point(148, 96);
            this.checkBoxIndependent.Name = "checkBoxIndependent";
            this.checkBoxIndependent.Size = new System.Drawing.Size(230, 24);
            this.checkBoxIndependent.TabIndex = 4;
            this.checkBoxIndependent.Text = "Own controller";
            this.checkBoxIndependent.UseVisualStyleBackColor = true;
            this.checkBoxIndependent.CheckedChanged += new System.EventHandler(this.checkBoxIndependent_CheckedChanged);
            // 
            // labelGroupCtrl
            // 
            this.labelGroupCtrl.Location = new System.Drawing.Point(12, 134);
            this.labelGroupCtrl.Name = "labelGroupCtrl";
            this.labelGroupCtrl.Size = new System.Drawing.Size(130, 24);
            this.labelGroupCtrl.TabIndex = 5;
            this.labelGroupCtrl.Text = "Group controller";
            this.labelGroupCtrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxGroupCtrl
            // 
            this.comboBoxGroupCtrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroupCtrl.FormattingEnabled = true;
            this.comboBoxGroupCtrl.Location = new System.Drawing.Point(148, 135);
            this.comboBoxGroupCtrl.Name = "comboBoxGroupCtrl";
            this.comboBoxGroupCtrl.Size = new System.Drawing.Size(230, 23);
            this.comboBoxGroupCtrl.TabIndex = 6;
            // 
            // buttonOK
            // 
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOK.Location = new System.Drawing.Point(148, 180);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(104, 32);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(274, 180);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(104, 32);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // WiringCtrlForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 228);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.comboBoxGroupCtrl);
            this.Controls.Add(this.labelGroupCtrl);
            this.Controls.Add(this.checkBoxIndependent);
            this.Controls.Add(this.comboBoxController);
            this.Controls.Add(this.labelController);
            this.Controls.Add(this.labelIDUval);
            this.Controls.Add(this.labelIDU);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WiringCtrlForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WiringCtrlForm";
            this.Load += new System.EventHandler(this.WiringCtrlForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelIDU;
        private System.Windows.Forms.Label labelIDUval;
        private System.Windows.Forms.Label labelController;
        private System.Windows.Forms.ComboBox comboBoxController;
        private System.Windows.Forms.CheckBox checkBoxIndependent;
        private System.Windows.Forms.Label labelGroupCtrl;
        private System.Windows.Forms.ComboBox comboBoxGroupCtrl;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
