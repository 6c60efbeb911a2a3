namespace AirConditionSelection.UI
{
    partial class DetailDataOfIDU
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.TextBox textBoxModel;
        private System.Windows.Forms.TextBox textBoxSeries;
        private System.Windows.Forms.Label labelSeries;
        private System.Windows.Forms.TextBox textBoxCoolingOdDb;
        private System.Windows.Forms.Label labelCoolingOdDb;
        private System.Windows.Forms.TextBox textBoxCoolingIdDb;
        private System.Windows.Forms.Label labelCoolingIdDb;
        private System.Windows.Forms.TextBox textBoxWiredCtr;
        private System.Windows.Forms.Label labelWiredCtr;
        private System.Windows.Forms.TextBox textBoxType;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.TextBox textBoxHeatingOdDb;
        private System.Windows.Forms.Label labelHeatingOdDb;
        private System.Windows.Forms.TextBox textBoxHeatingIdDb;
        private System.Windows.Forms.Label labelHeatingIdDb;
        private System.Windows.Forms.TextBox textBoxDefaultCtr;
        private System.Windows.Forms.Label labelDefaultCtr;
        private System.Windows.Forms.TextBox textBoxRemoteCtr;
        private System.Windows.Forms.Label labelRemoteCtr;
        private System.Windows.Forms.TextBox textBoxPowerType;
        private System.Windows.Forms.Label labelPowerType;
        private System.Windows.Forms.TextBox textBoxComunicationCable;
        private System.Windows.Forms.Label labelComunicationCable;
        private System.Windows.Forms.TextBox textBoxPowerCable;
        private System.Windows.Forms.Label labelPowerCable;
        private System.Windows.Forms.TextBox textBoxPipe;
        private System.Windows.Forms.Label labelPipe;
        private System.Windows.Forms.TextBox textBoxPressure;
        private System.Windows.Forms.Label labelPressure;
        private System.Windows.Forms.TextBox textBoxNoise;
        private System.Windows.Forms.Label labelNoise;
        private System.Windows.Forms.TextBox textBoxAirflow;
        private System.Windows.Forms.Label labelAirflow;
        private System.Windows.Forms.TextBox textBoxHeatingCapacity;
        private System.Windows.Forms.Label labelHeatingCapacity;
        private System.Windows.Forms.TextBox textBoxCoolingCapacity;
        private System.Windows.Forms.Label labelCoolingCapacity;
        private System.Windows.Forms.TextBox textBoxRefrigerant;
        private System.Windows.Forms.Label labelRefrigerant;
        private System.Windows.Forms.TextBox textBoxCurrent;
        private System.Windows.Forms.Label labelCurrent;
        private System.Windows.Forms.TextBox textBoxWeight;
        private System.Windows.Forms.Label labelWeight;
        private System.Windows.Forms.TextBox textBoxSize;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.TextBox textBoxPanel;
        private System.Windows.Forms.Label labelPanel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Panel panelPicture;
     
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            labelModel = new System.Windows.Forms.Label();
            textBoxModel = new System.Windows.Forms.TextBox();
            textBoxSeries = new System.Windows.Forms.TextBox();
            labelSeries = new System.Windows.Forms.Label();
            textBoxCoolingOdDb = new System.Windows.Forms.TextBox();
            labelCoolingOdDb = new System.Windows.Forms.Label();
            textBoxCoolingIdDb = new System.Windows.Forms.TextBox();
            labelCoolingIdDb = new System.Windows.Forms.Label();
            textBoxWiredCtr = new System.Windows.Forms.TextBox();
            labelWiredCtr = new System.Windows.Forms.Label();
            textBoxType = new System.Windows.Forms.TextBox();
            labelType = new System.Windows.Forms.Label();
            textBoxHeatingOdDb = new System.Windows.Forms.TextBox();
            labelHeatingOdDb = new System.Windows.Forms.Label();
            textBoxHeatingIdDb = new System.Windows.Forms.TextBox();
            labelHeatingIdDb = new System.Windows.Forms.Label();
            textBoxDefaultCtr = new System.Windows.Forms.TextBox();
            labelDefaultCtr = new System.Windows.Forms.Label();
            textBoxRemoteCtr = new System.Windows.Forms.TextBox();
            labelRemoteCtr = new System.Windows.Forms.Label();
            textBoxPowerType = new System.Windows.Forms.TextBox();
            labelPowerType = new System.Windows.Forms.Label();
            textBoxComunicationCable = new System.Windows.Forms.TextBox();
            labelComunicationCable = new System.Windows.Forms.Label();
            textBoxPowerCable = new System.Windows.Forms.TextBox();
            labelPowerCable = new System.Windows.Forms.Label();
            textBoxPipe = new System.Windows.Forms.TextBox();
            labelPipe = new System.Windows.Forms.Label();
            textBoxPressure = new System.Windows.Forms.TextBox();
            labelPressure = new System.Windows.Forms.Label();
            textBoxNoise = new System.Windows.Forms.TextBox();
            labelNoise = new System.Windows.Forms.Label();
            textBoxAirflow = new System.Windows.Forms.TextBox();
            labelAirflow = new System.Windows.Forms.Label();
            textBoxHeatingCapacity = new System.Windows.Forms.TextBox();
            labelHeatingCapacity = new System.Windows.Forms.Label();
            textBoxCoolingCapacity = new System.Windows.Forms.TextBox();
            labelCoolingCapacity = new System.Windows.Forms.Label();
            textBoxRefrigerant = new System.Windows.Forms.TextBox();
            labelRefrigerant = new System.Windows.Forms.Label();
            textBoxCurrent = new System.Windows.Forms.TextBox();
            labelCurrent = new System.Windows.Forms.Label();
            textBoxWeight = new System.Windows.Forms.TextBox();
            labelWeight = new System.Windows.Forms.Label();
            textBoxSize = new System.Windows.Forms.TextBox();
            labelSize = new System.Windows.Forms.Label();
            textBoxPanel = new System.Windows.Forms.TextBox();
            labelPanel = new System.Windows.Forms.Label();
            buttonOk = new System.Windows.Forms.Button();
            panelPicture = new System.Windows.Forms.Panel();
            SuspendLayout();
            // 
            // labelModel
            // 
            labelModel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelModel.Location = new System.Drawing.Point(13, 22);
            labelModel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelModel.Name = "labelModel";
            labelModel.Size = new System.Drawing.Size(107, 32);
            labelModel.TabIndex = 0;
            labelModel.Text = "label1";
            labelModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxModel
            // 
            textBoxModel.Enabled = false;
            textBoxModel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxModel.Location = new System.Drawing.Point(126, 27);
            textBoxModel.Margin = new System.Windows.Forms.Padding(4);
            textBoxModel.Name = "textBoxModel";
            textBoxModel.ReadOnly = true;
            textBoxModel.Size = new System.Drawing.Size(181, 21);
            textBoxModel.TabIndex = 1;
            // 
            // textBoxSeries
            // 
            textBoxSeries.Enabled = false;
            textBoxSeries.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxSeries.Location = new System.Drawing.Point(126, 59);
            textBoxSeries.Margin = new System.Windows.Forms.Padding(4);
            textBoxSeries.Name = "textBoxSeries";
            textBoxSeries.ReadOnly = true;
            textBoxSeries.Size = new System.Drawing.Size(181, 21);
            textBoxSeries.TabIndex = 3;
            // 
            // labelSeries
            // 
            labelSeries.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelSeries.Location = new System.Drawing.Point(13, 54);
            labelSeries.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelSeries.Name = "labelSeries";
            labelSeries.Size = new System.Drawing.Size(107, 32);
            labelSeries.TabIndex = 2;
            labelSeries.Text = "label2";
            labelSeries.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxCoolingOdDb
            // 
            textBoxCoolingOdDb.Enabled = false;
            textBoxCoolingOdDb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxCoolingOdDb.Location = new System.Drawing.Point(126, 149);
            textBoxCoolingOdDb.Margin = new System.Windows.Forms.Padding(4);
            textBoxCoolingOdDb.Name = "textBoxCoolingOdDb";
            textBoxCoolingOdDb.ReadOnly = true;
            textBoxCoolingOdDb.Size = new System.Drawing.Size(181, 21);
            textBoxCoolingOdDb.TabIndex = 7;
            // 
            // labelCoolingOdDb
            // 
            labelCoolingOdDb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCoolingOdDb.Location = new System.Drawing.Point(13, 144);
            labelCoolingOdDb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelCoolingOdDb.Name = "labelCoolingOdDb";
            labelCoolingOdDb.Size = new System.Drawing.Size(107, 32);
            labelCoolingOdDb.TabIndex = 6;
            labelCoolingOdDb.Text = "label3";
            labelCoolingOdDb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxCoolingIdDb
            // 
            textBoxCoolingIdDb.Enabled = false;
            textBoxCoolingIdDb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxCoolingIdDb.Location = new System.Drawing.Point(126, 117);
            textBoxCoolingIdDb.Margin = new System.Windows.Forms.Padding(4);
            textBoxCoolingIdDb.Name = "textBoxCoolingIdDb";
            textBoxCoolingIdDb.ReadOnly = true;
            textBoxCoolingIdDb.Size = new System.Drawing.Size(181, 21);
            textBoxCoolingIdDb.TabIndex = 5;
            // 
            // labelCoolingIdDb
            // 
            labelCoolingIdDb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCoolingIdDb.Location = new System.Drawing.Point(13, 112);
            labelCoolingIdDb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelCoolingIdDb.Name = "labelCoolingIdDb";
            labelCoolingIdDb.Size = new System.Drawing.Size(107, 32);
            labelCoolingIdDb.TabIndex = 4;
            labelCoolingIdDb.Text = "label4";
            labelCoolingIdDb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxWiredCtr
            // 
            textBoxWiredCtr.Enabled = false;
            textBoxWiredCtr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxWiredCtr.Location = new System.Drawing.Point(126, 250);
            textBoxWiredCtr.Margin = new System.Windows.Forms.Padding(4);
            textBoxWiredCtr.Name = "textBoxWiredCtr";
            textBoxWiredCtr.ReadOnly = true;
            textBoxWiredCtr.Size = new System.Drawing.Size(181, 21);
            textBoxWiredCtr.TabIndex = 15;
            // 
            // labelWiredCtr
            // 
            labelWiredCtr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelWiredCtr.Location = new System.Drawing.Point(13, 245);
            labelWiredCtr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelWiredCtr.Name = "labelWiredCtr";
            labelWiredCtr.Size = new System.Drawing.Size(107, 32);
            labelWiredCtr.TabIndex = 14;
            labelWiredCtr.Text = "label5";
            labelWiredCtr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxType
            // 
            textBoxType.Enabled = false;
            textBoxType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxType.Location = new System.Drawing.Point(126, 87);
            textBoxType.Margin = new System.Windows.Forms.Padding(4);
            textBoxType.Name = "textBoxType";
            textBoxType.ReadOnly = true;
            textBoxType.Size = new System.Drawing.Size(181, 21);
            textBoxType.TabIndex = 13;
            // 
            // labelType
            // 
            labelType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelType.Location = new System.Drawing.Point(13, 82);
            labelType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelType.Name = "labelType";
            labelType.Size = new System.Drawing.Size(107, 32);
            labelType.TabIndex = 12;
            labelType.Text = "label6";
            labelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxHeatingOdDb
            // 
            textBoxHeatingOdDb.Enabled = false;
            textBoxHeatingOdDb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxHeatingOdDb.Location = new System.Drawing.Point(126, 212);
            textBoxHeatingOdDb.Margin = new System.Windows.Forms.Padding(4);
            textBoxHeatingOdDb.Name = "textBoxHeatingOdDb";
            textBoxHeatingOdDb.ReadOnly = true;
            textBoxHeatingOdDb.Size = new System.Drawing.Size(181, 21);
            textBoxHeatingOdDb.TabIndex = 11;
            // 
            // labelHeatingOdDb
            // 
            labelHeatingOdDb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelHeatingOdDb.Location = new System.Drawing.Point(13, 207);
            labelHeatingOdDb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelHeatingOdDb.Name = "labelHeatingOdDb";
            labelHeatingOdDb.Size = new System.Drawing.Size(107, 32);
            labelHeatingOdDb.TabIndex = 10;
            labelHeatingOdDb.Text = "label7";
            labelHeatingOdDb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxHeatingIdDb
            // 
            textBoxHeatingIdDb.Enabled = false;
            textBoxHeatingIdDb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxHeatingIdDb.Location = new System.Drawing.Point(126, 180);
            textBoxHeatingIdDb.Margin = new System.Windows.Forms.Padding(4);
            textBoxHeatingIdDb.Name = "textBoxHeatingIdDb";
            textBoxHeatingIdDb.ReadOnly = true;
            textBoxHeatingIdDb.Size = new System.Drawing.Size(181, 21);
            textBoxHeatingIdDb.TabIndex = 9;
            // 
            // labelHeatingIdDb
            // 
            labelHeatingIdDb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelHeatingIdDb.Location = new System.Drawing.Point(13, 175);
            labelHeatingIdDb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelHeatingIdDb.Name = "labelHeatingIdDb";
            labelHeatingIdDb.Size = new System.Drawing.Size(107, 32);
            labelHeatingIdDb.TabIndex = 8;
            labelHeatingIdDb.Text = "label8";
            labelHeatingIdDb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDefaultCtr
            // 
            textBoxDefaultCtr.Enabled = false;
            textBoxDefaultCtr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxDefaultCtr.Location = new System.Drawing.Point(126, 319);
            textBoxDefaultCtr.Margin = new System.Windows.Forms.Padding(4);
            textBoxDefaultCtr.Name = "textBoxDefaultCtr";
            textBoxDefaultCtr.ReadOnly = true;
            textBoxDefaultCtr.Size = new System.Drawing.Size(181, 21);
            textBoxDefaultCtr.TabIndex = 19;
            // 
            // labelDefaultCtr
            // 
            labelDefaultCtr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelDefaultCtr.Location = new System.Drawing.Point(13, 314);
            labelDefaultCtr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelDefaultCtr.Name = "labelDefaultCtr";
            labelDefaultCtr.Size = new System.Drawing.Size(107, 32);
            labelDefaultCtr.TabIndex = 18;
            labelDefaultCtr.Text = "label11";
            labelDefaultCtr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxRemoteCtr
            // 
            textBoxRemoteCtr.Enabled = false;
            textBoxRemoteCtr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxRemoteCtr.Location = new System.Drawing.Point(126, 287);
            textBoxRemoteCtr.Margin = new System.Windows.Forms.Padding(4);
            textBoxRemoteCtr.Name = "textBoxRemoteCtr";
            textBoxRemoteCtr.ReadOnly = true;
            textBoxRemoteCtr.Size = new System.Drawing.Size(181, 21);
            textBoxRemoteCtr.TabIndex = 17;
            // 
            // labelRemoteCtr
            // 
            labelRemoteCtr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelRemoteCtr.Location = new System.Drawing.Point(13, 282);
            labelRemoteCtr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelRemoteCtr.Name = "labelRemoteCtr";
            labelRemoteCtr.Size = new System.Drawing.Size(107, 32);
            labelRemoteCtr.TabIndex = 16;
            labelRemoteCtr.Text = "label12";
            labelRemoteCtr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPowerType
            // 
            textBoxPowerType.Enabled = false;
            textBoxPowerType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxPowerType.Location = new System.Drawing.Point(432, 319);
            textBoxPowerType.Margin = new System.Windows.Forms.Padding(4);
            textBoxPowerType.Name = "textBoxPowerType";
            textBoxPowerType.ReadOnly = true;
            textBoxPowerType.Size = new System.Drawing.Size(181, 21);
            textBoxPowerType.TabIndex = 39;
            // 
            // labelPowerType
            // 
            labelPowerType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelPowerType.Location = new System.Drawing.Point(319, 314);
            labelPowerType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelPowerType.Name = "labelPowerType";
            labelPowerType.Size = new System.Drawing.Size(107, 32);
            labelPowerType.TabIndex = 38;
            labelPowerType.Text = "label9";
            labelPowerType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxComunicationCable
            // 
            textBoxComunicationCable.Enabled = false;
            textBoxComunicationCable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxComunicationCable.Location = new System.Drawing.Point(432, 287);
            textBoxComunicationCable.Margin = new System.Windows.Forms.Padding(4);
            textBoxComunicationCable.Name = "textBoxComunicationCable";
            textBoxComunicationCable.ReadOnly = true;
            textBoxComunicationCable.Size = new System.Drawing.Size(181, 21);
            textBoxComunicationCable.TabIndex = 37;
            // 
            // labelComunicationCable
            // 
            labelComunicationCable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelComunicationCable.Location = new System.Drawing.Point(319, 282);
            labelComunicationCable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelComunicationCable.Name = "labelComunicationCable";
            labelComunicationCable.Size = new System.Drawing.Size(107, 32);
            labelComunicationCable.TabIndex = 36;
            labelComunicationCable.Text = "label10";
            labelComunicationCable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPowerCable
            // 
            textBoxPowerCable.Enabled = false;
            textBoxPowerCable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxPowerCable.Location = new System.Drawing.Point(432, 250);
            textBoxPowerCable.Margin = new System.Windows.Forms.Padding(4);
            textBoxPowerCable.Name = "textBoxPowerCable";
            textBoxPowerCable.ReadOnly = true;
            textBoxPowerCable.Size = new System.Drawing.Size(181, 21);
            textBoxPowerCable.TabIndex = 35;
            // 
            // labelPowerCable
            // 
            labelPowerCable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelPowerCable.Location = new System.Drawing.Point(319, 245);
            labelPowerCable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelPowerCable.Name = "labelPowerCable";
            labelPowerCable.Size = new System.Drawing.Size(107, 32);
            labelPowerCable.TabIndex = 34;
            labelPowerCable.Text = "label13";
            labelPowerCable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPipe
            // 
            textBoxPipe.Enabled = false;
            textBoxPipe.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxPipe.Location = new System.Drawing.Point(432, 218);
            textBoxPipe.Margin = new System.Windows.Forms.Padding(4);
            textBoxPipe.Name = "textBoxPipe";
            textBoxPipe.ReadOnly = true;
            textBoxPipe.Size = new System.Drawing.Size(181, 21);
            textBoxPipe.TabIndex = 33;
            // 
            // labelPipe
            // 
            labelPipe.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelPipe.Location = new System.Drawing.Point(319, 213);
            labelPipe.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelPipe.Name = "labelPipe";
            labelPipe.Size = new System.Drawing.Size(107, 32);
            labelPipe.TabIndex = 32;
            labelPipe.Text = "label14";
            labelPipe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPressure
            // 
            textBoxPressure.Enabled = false;
            textBoxPressure.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxPressure.Location = new System.Drawing.Point(432, 186);
            textBoxPressure.Margin = new System.Windows.Forms.Padding(4);
            textBoxPressure.Name = "textBoxPressure";
            textBoxPressure.ReadOnly = true;
            textBoxPressure.Size = new System.Drawing.Size(181, 21);
            textBoxPressure.TabIndex = 31;
            // 
            // labelPressure
            // 
            labelPressure.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelPressure.Location = new System.Drawing.Point(319, 181);
            labelPressure.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelPressure.Name = "labelPressure";
            labelPressure.Size = new System.Drawing.Size(107, 32);
            labelPressure.TabIndex = 30;
            labelPressure.Text = "label15";
            labelPressure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxNoise
            // 
            textBoxNoise.Enabled = false;
            textBoxNoise.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxNoise.Location = new System.Drawing.Point(432, 154);
            textBoxNoise.Margin = new System.Windows.Forms.Padding(4);
            textBoxNoise.Name = "textBoxNoise";
            textBoxNoise.ReadOnly = true;
            textBoxNoise.Size = new System.Drawing.Size(181, 21);
            textBoxNoise.TabIndex = 29;
            // 
            // labelNoise
            // 
            labelNoise.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelNoise.Location = new System.Drawing.Point(319, 149);
            labelNoise.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelNoise.Name = "labelNoise";
            labelNoise.Size = new System.Drawing.Size(107, 32);
            labelNoise.TabIndex = 28;
            labelNoise.Text = "label16";
            labelNoise.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAirflow
            // 
            textBoxAirflow.Enabled = false;
            textBoxAirflow.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxAirflow.Location = new System.Drawing.Point(432, 123);
            textBoxAirflow.Margin = new System.Windows.Forms.Padding(4);
            textBoxAirflow.Name = "textBoxAirflow";
            textBoxAirflow.ReadOnly = true;
            textBoxAirflow.Size = new System.Drawing.Size(181, 21);
            textBoxAirflow.TabIndex = 27;
            // 
            // labelAirflow
            // 
            labelAirflow.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelAirflow.Location = new System.Drawing.Point(319, 118);
            labelAirflow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelAirflow.Name = "labelAirflow";
            labelAirflow.Size = new System.Drawing.Size(107, 32);
            labelAirflow.TabIndex = 26;
            labelAirflow.Text = "label17";
            labelAirflow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxHeatingCapacity
            // 
            textBoxHeatingCapacity.Enabled = false;
            textBoxHeatingCapacity.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxHeatingCapacity.Location = new System.Drawing.Point(432, 91);
            textBoxHeatingCapacity.Margin = new System.Windows.Forms.Padding(4);
            textBoxHeatingCapacity.Name = "textBoxHeatingCapacity";
            textBoxHeatingCapacity.ReadOnly = true;
            textBoxHeatingCapacity.Size = new System.Drawing.Size(181, 21);
            textBoxHeatingCapacity.TabIndex = 25;
            // 
            // labelHeatingCapacity
            // 
            labelHeatingCapacity.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelHeatingCapacity.Location = new System.Drawing.Point(319, 86);
            labelHeatingCapacity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelHeatingCapacity.Name = "labelHeatingCapacity";
            labelHeatingCapacity.Size = new System.Drawing.Size(107, 32);
            labelHeatingCapacity.TabIndex = 24;
            labelHeatingCapacity.Text = "label18";
            labelHeatingCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxCoolingCapacity
            // 
            textBoxCoolingCapacity.Enabled = false;
            textBoxCoolingCapacity.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxCoolingCapacity.Location = new System.Drawing.Point(432, 59);
            textBoxCoolingCapacity.Margin = new System.Windows.Forms.Padding(4);
            textBoxCoolingCapacity.Name = "textBoxCoolingCapacity";
            textBoxCoolingCapacity.ReadOnly = true;
            textBoxCoolingCapacity.Size = new System.Drawing.Size(181, 21);
            textBoxCoolingCapacity.TabIndex = 23;
            // 
            // labelCoolingCapacity
            // 
            labelCoolingCapacity.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCoolingCapacity.Location = new System.Drawing.Point(319, 54);
            labelCoolingCapacity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelCoolingCapacity.Name = "labelCoolingCapacity";
            labelCoolingCapacity.Size = new System.Drawing.Size(107, 32);
            labelCoolingCapacity.TabIndex = 22;
            labelCoolingCapacity.Text = "label19";
            labelCoolingCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxRefrigerant
            // 
            textBoxRefrigerant.Enabled = false;
            textBoxRefrigerant.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxRefrigerant.Location = new System.Drawing.Point(432, 27);
            textBoxRefrigerant.Margin = new System.Windows.Forms.Padding(4);
            textBoxRefrigerant.Name = "textBoxRefrigerant";
            textBoxRefrigerant.ReadOnly = true;
            textBoxRefrigerant.Size = new System.Drawing.Size(181, 21);
            textBoxRefrigerant.TabIndex = 21;
            // 
            // labelRefrigerant
            // 
            labelRefrigerant.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelRefrigerant.Location = new System.Drawing.Point(319, 22);
            labelRefrigerant.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelRefrigerant.Name = "labelRefrigerant";
            labelRefrigerant.Size = new System.Drawing.Size(107, 32);
            labelRefrigerant.TabIndex = 20;
            labelRefrigerant.Text = "label20";
            labelRefrigerant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxCurrent
            // 
            textBoxCurrent.Enabled = false;
            textBoxCurrent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxCurrent.Location = new System.Drawing.Point(733, 285);
            textBoxCurrent.Margin = new System.Windows.Forms.Padding(4);
            textBoxCurrent.Name = "textBoxCurrent";
            textBoxCurrent.ReadOnly = true;
            textBoxCurrent.Size = new System.Drawing.Size(181, 21);
            textBoxCurrent.TabIndex = 43;
            // 
            // labelCurrent
            // 
            labelCurrent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelCurrent.Location = new System.Drawing.Point(620, 280);
            labelCurrent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelCurrent.Name = "labelCurrent";
            labelCurrent.Size = new System.Drawing.Size(107, 32);
            labelCurrent.TabIndex = 42;
            labelCurrent.Text = "label21";
            labelCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxWeight
            // 
            textBoxWeight.Enabled = false;
            textBoxWeight.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxWeight.Location = new System.Drawing.Point(733, 253);
            textBoxWeight.Margin = new System.Windows.Forms.Padding(4);
            textBoxWeight.Name = "textBoxWeight";
            textBoxWeight.ReadOnly = true;
            textBoxWeight.Size = new System.Drawing.Size(181, 21);
            textBoxWeight.TabIndex = 41;
            // 
            // labelWeight
            // 
            labelWeight.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelWeight.Location = new System.Drawing.Point(620, 248);
            labelWeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelWeight.Name = "labelWeight";
            labelWeight.Size = new System.Drawing.Size(107, 32);
            labelWeight.TabIndex = 40;
            labelWeight.Text = "label22";
            labelWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxSize
            // 
            textBoxSize.Enabled = false;
            textBoxSize.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxSize.Location = new System.Drawing.Point(733, 221);
            textBoxSize.Margin = new System.Windows.Forms.Padding(4);
            textBoxSize.Name = "textBoxSize";
            textBoxSize.ReadOnly = true;
            textBoxSize.Size = new System.Drawing.Size(181, 21);
            textBoxSize.TabIndex = 47;
            // 
            // labelSize
            // 
            labelSize.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelSize.Location = new System.Drawing.Point(620, 216);
            labelSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelSize.Name = "labelSize";
            labelSize.Size = new System.Drawing.Size(107, 32);
            labelSize.TabIndex = 46;
            labelSize.Text = "label23";
            labelSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPanel
            // 
            textBoxPanel.Enabled = false;
            textBoxPanel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxPanel.Location = new System.Drawing.Point(733, 189);
            textBoxPanel.Margin = new System.Windows.Forms.Padding(4);
            textBoxPanel.Name = "textBoxPanel";
            textBoxPanel.ReadOnly = true;
            textBoxPanel.Size = new System.Drawing.Size(181, 21);
            textBoxPanel.TabIndex = 45;
            // 
            // labelPanel
            // 
            labelPanel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelPanel.Location = new System.Drawing.Point(620, 184);
            labelPanel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelPanel.Name = "labelPanel";
            labelPanel.Size = new System.Drawing.Size(107, 32);
            labelPanel.TabIndex = 44;
            labelPanel.Text = "label24";
            labelPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOk
            // 
            buttonOk.Location = new System.Drawing.Point(733, 317);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(89, 30);
            buttonOk.TabIndex = 49;
            buttonOk.Text = "button1";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler(buttonOk_Click);
            // 
            // panelPicture
            // 
            panelPicture.Location = new System.Drawing.Point(623, 22);
            panelPicture.Name = "panelPicture";
            panelPicture.Size = new System.Drawing.Size(291, 154);
            panelPicture.TabIndex = 50;
            // 
            // DetailDataOfIDU
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(923, 365);
            Controls.Add(panelPicture);
            Controls.Add(buttonOk);
            Controls.Add(textBoxSize);
            Controls.Add(labelSize);
            Controls.Add(textBoxPanel);
            Controls.Add(labelPanel);
            Controls.Add(textBoxCurrent);
            Controls.Add(labelCurrent);
            Controls.Add(textBoxWeight);
            Controls.Add(labelWeight);
            Controls.Add(textBoxPowerType);
            Controls.Add(labelPowerType);
            Controls.Add(textBoxComunicationCable);
            Controls.Add(labelComunicationCable);
            Controls.Add(textBoxPowerCable);
            Controls.Add(labelPowerCable);
            Controls.Add(textBoxPipe);
            Controls.Add(labelPipe);
            Controls.Add(textBoxPressure);
            Controls.Add(labelPressure);
            Controls.Add(textBoxNoise);
            Controls.Add(labelNoise);
            Controls.Add(textBoxAirflow);
            Controls.Add(labelAirflow);
            Controls.Add(textBoxHeatingCapacity);
            Controls.Add(labelHeatingCapacity);
            Controls.Add(textBoxCoolingCapacity);
            Controls.Add(labelCoolingCapacity);
            Controls.Add(textBoxRefrigerant);
            Controls.Add(labelRefrigerant);
            Controls.Add(textBoxDefaultCtr);
            Controls.Add(labelDefaultCtr);
            Controls.Add(textBoxRemoteCtr);
            Controls.Add(labelRemoteCtr);
            Controls.Add(textBoxWiredCtr);
            Controls.Add(labelWiredCtr);
            Controls.Add(textBoxType);
            Controls.Add(labelType);
            Controls.Add(textBoxHeatingOdDb);
            Controls.Add(labelHeatingOdDb);
            Controls.Add(textBoxHeatingIdDb);
            Controls.Add(labelHeatingIdDb);
            Controls.Add(textBoxCoolingOdDb);
            Controls.Add(labelCoolingOdDb);
            Controls.Add(textBoxCoolingIdDb);
            Controls.Add(labelCoolingIdDb);
            Controls.Add(textBoxSeries);
            Controls.Add(labelSeries);
            Controls.Add(textBoxModel);
            Controls.Add(labelModel);
            Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Margin = new System.Windows.Forms.Padding(4);
            MaximizeBox = false;
            Name = "DetailDataOfIDU";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "DetailDataOfIDU";
            Load += new System.EventHandler(DetailDataOfIDU_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
