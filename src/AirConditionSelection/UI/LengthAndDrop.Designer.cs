namespace AirConditionSelection.UI
{
    partial class LengthAndDrop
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LengthAndDrop));
            this.labelType = new System.Windows.Forms.Label();
            this.labelModel = new System.Windows.Forms.Label();
            this.labelRange = new System.Windows.Forms.Label();
            this.labelValue = new System.Windows.Forms.Label();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.labelRangeUnit = new System.Windows.Forms.Label();
            this.buttonTipImage = new System.Windows.Forms.Button();
            this.labelValueUnit = new System.Windows.Forms.Label();
            this.labelTypeVal = new System.Windows.Forms.Label();
            this.labelModelVal = new System.Windows.Forms.Label();
            this.labelRangeVal = new System.Windows.Forms.Label();
            this.timerError = new System.Windows.Forms.Timer(this.components);
            this.textBoxError = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // labelModel
            // 
            resources.ApplyResources(this.labelModel, "labelModel");
            this.labelModel.Name = "labelModel";
            // 
            // labelRange
            // 
            resources.ApplyResources(this.labelRange, "labelRange");
            this.labelRange.Name = "labelRange";
            // 
            // labelValue
            // 
            resources.ApplyResources(this.labelValue, "labelValue");
            this.labelValue.Name = "labelValue";
            // 
            // textBoxValue
            // 
            resources.ApplyResources(this.textBoxValue, "textBoxValue");
            this.textBoxValue.ForeColor = System.Drawing.Color.Blue;
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.TextChanged += new System.EventHandler(this.textBoxValue_TextChanged);
            // 
            // BtnOK
            // 
            this.BtnOK.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.White;
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = false;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // labelRangeUnit
            // 
            resources.ApplyResources(this.labelRangeUnit, "labelRangeUnit");
            this.labelRangeUnit.Name = "labelRangeUnit";
            // 
            // buttonTipImage
            // 
            resources.ApplyResources(this.buttonTipImage, "buttonTipImage");
            this.buttonTipImage.Name = "buttonTipImage";
            this.buttonTipImage.UseVisualStyleBackColor = true;
            this.buttonTipImage.Click += new System.EventHandler(this.buttonTipImage_Click);
            // 
            // labelValueUnit
            // 
            resources.ApplyResources(this.labelValueUnit, "labelValueUnit");
            this.labelValueUnit.Name = "labelValueUnit";
            // 
            // labelTypeVal
            // 
            resources.ApplyResources(this.labelTypeVal, "labelTypeVal");
            this.labelTypeVal.Name = "labelTypeVal";
            // 
            // labelModelVal
            // 
            resources.ApplyResources(this.labelModelVal, "labelModelVal");
            this.labelModelVal.Name = "labelModelVal";
            // 
            // labelRangeVal
            // 
            resources.ApplyResources(this.labelRangeVal, "labelRangeVal");
            this.labelRangeVal.Name = "labelRangeVal";
            // 
            // timerError
            // 
            this.timerError.Interval = 200;
            this.timerError.Tick += new System.EventHandler(this.MyTimerTick);
            // 
            // textBoxError
            // 
            this.textBoxError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxError, "textBoxError");
            this.textBoxError.Name = "textBoxError";
            // 
            // LengthAndDrop
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.textBoxError);
            this.Controls.Add(this.labelRangeVal);
            this.Controls.Add(this.labelModelVal);
            this.Controls.Add(this.labelTypeVal);
            this.Controls.Add(this.labelValueUnit);
            this.Controls.Add(this.buttonTipImage);
            this.Controls.Add(this.labelRangeUnit);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.labelRange);
            this.Controls.Add(this.labelModel);
            this.Controls.Add(this.labelType);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LengthAndDrop";
            this.Load += new System.EventHandler(this.LengthAndDrop_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.Label labelRange;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.TextBox textBoxValue;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Label labelRangeUnit;
        private System.Windows.Forms.Button buttonTipImage;
        private System.Windows.Forms.Label labelValueUnit;
        private System.Windows.Forms.Label labelTypeVal;
        private System.Windows.Forms.Label labelModelVal;
        private System.Windows.Forms.Label labelRangeVal;
        private System.Windows.Forms.Timer timerError;
        private System.Windows.Forms.TextBox textBoxError;
    }
}
