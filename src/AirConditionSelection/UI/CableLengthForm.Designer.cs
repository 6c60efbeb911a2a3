namespace AirConditionSelection.UI
{
    partial class CableLengthForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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
            this.labelCableType = new System.Windows.Forms.Label();
            this.labelCableTypeVal = new System.Windows.Forms.Label();
            this.labelModelVal = new System.Windows.Forms.Label();
            this.labelModel = new System.Windows.Forms.Label();
            this.labelRangeVal = new System.Windows.Forms.Label();
            this.labelRange = new System.Windows.Forms.Label();
            this.labelLength = new System.Windows.Forms.Label();
            this.textBoxLength = new System.Windows.Forms.TextBox();
            this.labelLengthUnit = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelRangeUnit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelCableType
            // 
            this.labelCableType.Location = new System.Drawing.Point(12, 25);
            this.labelCableType.Name = "labelCableType";
            this.labelCableType.Size = new System.Drawing.Size(112, 32);
            this.labelCableType.TabIndex = 0;
            this.labelCableType.Text = "CableType";
            this.labelCableType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCableTypeVal
            // 
            this.labelCableTypeVal.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCableTypeVal.Location = new System.Drawing.Point(130, 25);
            this.labelCableTypeVal.Name = "labelCableTypeVal";
            this.labelCableTypeVal.Size = new System.Drawing.Size(211, 32);
            this.labelCableTypeVal.TabIndex = 1;
            this.labelCableTypeVal.Text = "xxxxxxxxxxxxxxx";
            this.labelCableTypeVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelModelVal
            // 
            this.labelModelVal.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelModelVal.Location = new System.Drawing.Point(130, 69);
            this.labelModelVal.Name = "labelModelVal";
            this.labelModelVal.Size = new System.Drawing.Size(211, 32);
            this.labelModelVal.TabIndex = 3;
            this.labelModelVal.Text = "xxxxxxxxxxxxxxx";
            this.labelModelVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelModel
            // 
            this.labelModel.Location = new System.Drawing.Point(12, 69);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(112, 32);
            this.labelModel.TabIndex = 2;
            this.labelModel.Text = "CableType";
            this.labelModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRangeVal
            // 
            this.labelRangeVal.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRangeVal.Location = new System.Drawing.Point(130, 116);
            this.labelRangeVal.Name = "labelRangeVal";
            this.labelRangeVal.Size = new System.Drawing.Size(182, 32);
            this.labelRangeVal.TabIndex = 5;
            this.labelRangeVal.Text = "xxxxxxxxxxxxxxx";
            this.labelRangeVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelRange
            // 
            this.labelRange.Location = new System.Drawing.Point(12, 116);
            this.labelRange.Name = "labelRange";
            this.labelRange.Size = new System.Drawing.Size(112, 32);
            this.labelRange.TabIndex = 4;
            this.labelRange.Text = "CableType";
            this.labelRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLength
            // 
            this.labelLength.Location = new System.Drawing.Point(69, 159);
            this.labelLength.Name = "labelLength";
            this.labelLength.Size = new System.Drawing.Size(112, 32);
            this.labelLength.TabIndex = 6;
            this.labelLength.Text = "CableType";
            this.labelLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLength
            // 
            this.textBoxLength.Location = new System.Drawing.Point(187, 165);
            this.textBoxLength.Name = "textBoxLength";
            this.textBoxLength.Size = new System.Drawing.Size(63, 21);
            this.textBoxLength.TabIndex = 7;
            this.textBoxLength.TextChanged += new System.EventHandler(this.textBoxLength_TextChanged);
            // 
            // labelLengthUnit
            // 
            this.labelLengthUnit.AutoSize = true;
            this.labelLengthUnit.Location = new System.Drawing.Point(256, 168);
            this.labelLengthUnit.Name = "labelLengthUnit";
            this.labelLengthUnit.Size = new System.Drawing.Size(41, 15);
            this.labelLengthUnit.TabIndex = 8;
            this.labelLengthUnit.Text = "label5";
            // 
            // buttonOK
            // 
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOK.Location = new System.Drawing.Point(146, 207);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(104, 32);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "button1";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelRangeUnit
            // 
            this.labelRangeUnit.AutoSize = true;
            this.labelRangeUnit.Location = new System.Drawing.Point(318, 125);
            this.labelRangeUnit.Name = "labelRangeUnit";
            this.labelRangeUnit.Size = new System.Drawing.Size(41, 15);
            this.labelRangeUnit.TabIndex = 10;
            this.labelRangeUnit.Text = "label5";
            // 
            // CableLengthForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(405, 251);
            this.Controls.Add(this.labelRangeUnit);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelLengthUnit);
            this.Controls.Add(this.textBoxLength);
            this.Controls.Add(this.labelLength);
            this.Controls.Add(this.labelRangeVal);
            this.Controls.Add(this.labelRange);
            this.Controls.Add(this.labelModelVal);
            this.Controls.Add(this.labelModel);
            this.Controls.Add(this.labelCableTypeVal);
            this.Controls.Add(this.labelCableType);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "CableLengthForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CableLengthForm";
            this.Load += new System.EventHandler(this.CableLengthForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelCableType;
        private System.Windows.Forms.Label labelCableTypeVal;
        private System.Windows.Forms.Label labelModelVal;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.Label labelRangeVal;
        private System.Windows.Forms.Label labelRange;
        private System.Windows.Forms.Label labelLength;
        private System.Windows.Forms.TextBox textBoxLength;
        private System.Windows.Forms.Label labelLengthUnit;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelRangeUnit;
    }
}
