/*
 * TipForm is a borderless, topmost, centred window that shows the text given to its constructor.
 * AvailableForm shows MyAppConfig.MyConfig.ValidDate next to the number of days from today until
 * it. Editing either box recomputes the other, and lockListener stops that programmatic update
 * from triggering the opposite handler again. OK saves a changed date only when the typed password
 * matches pass. When the form closes, the application exits if today has reached the stored date.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyCommonTools;
using SelectionCode;
using AirConditionSelection;

namespace AirConditionSelection.UI
{
    public class TipForm : Form
    {
        /// <summary>
        /// Held until Load, because TipLabel exists only after InitializeComponent has run.
        /// </summary>
        string info = string.Empty;
        public TipForm(string tip)
        {
            info = tip;
            InitializeComponent();
        }
        void TipFormLoad(object sender, EventArgs e)
        {
            TipLabel.Text = info;
        }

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
            this.TipLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // TipLabel
            // 
            this.TipLabel.BackColor = System.Drawing.Color.Silver;
            this.TipLabel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.TipLabel.ForeColor = System.Drawing.Color.Blue;
            this.TipLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TipLabel.Location = new System.Drawing.Point(5, 6);
            this.TipLabel.Name = "TipLabel";
            this.TipLabel.Size = new System.Drawing.Size(540, 48);
            this.TipLabel.TabIndex = 1;
            this.TipLabel.Text = "Generating reports, please wait for minutes...";
            this.TipLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 60);
            this.Controls.Add(this.TipLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TipForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TipForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.TipFormLoad);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label TipLabel;
    }

    public class AvailableForm : Form
    {
        /// <summary>
        /// Compared in buttonOK_Click with the typed text after that text is trimmed and
        /// lower-cased.
        /// </summary>
        public static string pass = "<admin-password>";
        bool updated = false;
        bool lockListener = false;

        /// <summary>
        /// With Update true, the password box stays visible and Load fills it with pass; otherwise
        /// Load hides it until an edit needs it.
        /// </summary>
        public AvailableForm(bool Update=false)
        {
            InitializeComponent();
            updated = Update;
        }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AvailableForm));
            this.labelValidate = new System.Windows.Forms.Label();
            this.textBoxValidDate = new System.Windows.Forms.TextBox();
            this.textBoxDaysLeft = new System.Windows.Forms.TextBox();
            this.labelLeftDays = new System.Windows.Forms.Label();
            this.buttonEditValidDate = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelValidate
            // 
            this.labelValidate.AutoSize = true;
            this.labelValidate.Location = new System.Drawing.Point(31, 26);
            this.labelValidate.Name = "labelValidate";
            this.labelValidate.Size = new System.Drawing.Size(65, 15);
            this.labelValidate.TabIndex = 0;
            this.labelValidate.Text = "Valid Date:";
            // 
            // textBoxValidDate
            // 
            this.textBoxValidDate.Location = new System.Drawing.Point(102, 23);
            this.textBoxValidDate.Name = "textBoxValidDate";
            this.textBoxValidDate.Size = new System.Drawing.Size(199, 21);
            this.textBoxValidDate.TabIndex = 1;
            this.textBoxValidDate.TextChanged += new System.EventHandler(this.textBoxValidDate_TextChanged);
            // 
            // textBoxDaysLeft
            // 
            this.textBoxDaysLeft.Location = new System.Drawing.Point(102, 67);
            this.textBoxDaysLeft.Name = "textBoxDaysLeft";
            this.textBoxDaysLeft.Size = new System.Drawing.Size(199, 21);
            this.textBoxDaysLeft.TabIndex = 3;
            this.textBoxDaysLeft.TextChanged += new System.EventHandler(this.textBoxDaysLeft_TextChanged);
            // 
            // labelLeftDays
            // 
            this.labelLeftDays.AutoSize = true;
            this.labelLeftDays.Location = new System.Drawing.Point(31, 70);
            this.labelLeftDays.Name = "labelLeftDays";
            this.labelLeftDays.Size = new System.Drawing.Size(61, 15);
            this.labelLeftDays.TabIndex = 2;
            this.labelLeftDays.Text = "Days Left:";
            // 
            // buttonEditValidDate
            // 
            this.buttonEditValidDate.BackColor = System.Drawing.Color.White;
            this.buttonEditValidDate.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditValidDate.Image")));
            this.buttonEditValidDate.Location = new System.Drawing.Point(307, 16);
            this.buttonEditValidDate.Name = "buttonEditValidDate";
            this.buttonEditValidDate.Size = new System.Drawing.Size(34, 34);
            this.buttonEditValidDate.TabIndex = 4;
            this.buttonEditValidDate.UseVisualStyleBackColor = false;
            this.buttonEditValidDate.Visible = false;
            this.buttonEditValidDate.Click += new System.EventHandler(this.buttonEditValidDate_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.White;
            this.buttonOK.Location = new System.Drawing.Point(138, 106);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(102, 148);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(199, 21);
            this.textBoxPassword.TabIndex = 7;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(31, 151);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(66, 15);
            this.labelPassword.TabIndex = 6;
            this.labelPassword.Text = "Password:";
            // 
            // AvailableForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 181);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonEditValidDate);
            this.Controls.Add(this.textBoxDaysLeft);
            this.Controls.Add(this.labelLeftDays);
            this.Controls.Add(this.textBoxValidDate);
            this.Controls.Add(this.labelValidate);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AvailableForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Period of availability ";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ValidFormClosed);
            this.Load += new System.EventHandler(this.AvailableForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        void AvailableForm_Load(object sender, EventArgs e)
        {
            if (!updated)
            {
                labelPassword.Visible = false;
                textBoxPassword.Visible = false;
            }
            else
            {
                textBoxPassword.Text = pass;
            }
            // Set before filling both boxes, so the TextChanged handlers return at once instead of
            // recomputing from half-filled text.
            lockListener = true;
            textBoxValidDate.Text = MyAppConfig.MyConfig.ValidDate.ToShortDateString();
            // Today at midnight, obtained by a round trip through the short date string.
            DateTime t1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            int dayCount = 0;
            // Counts whole days until ValidDate: today 1 March and ValidDate 4 March give 3. A
            // date of today or earlier gives 0. A ValidDate with a time of day counts its own day
            // too, so 4 March 12:00 gives 4.
            while (t1.AddDays(dayCount) < MyAppConfig.MyConfig.ValidDate)
                dayCount++;
            textBoxDaysLeft.Text = dayCount.ToString();
            lockListener = false;
        }


        void buttonEditValidDate_Click(object sender, EventArgs e)
        {
            labelPassword.Visible = true;
            textBoxPassword.Visible = true;
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime t = Convert.ToDateTime(textBoxValidDate.Text);
                // Only a date that differs from the stored one needs the password; the password
                // box is shown in case it was hidden.
                if (t != MyAppConfig.MyConfig.ValidDate)
                {
                    labelPassword.Visible = true;
                    textBoxPassword.Visible = true;
                    if (textBoxPassword.Text.Trim().Length == 0)
                    {
                        MessageBox.Show("Please input Administrator's password!", "Warning");
                        return;
                    }
                    if (textBoxPassword.Text.Trim().ToLower() == pass)
                    {
                        MyAppConfig.MyConfig.ValidDate = t;
                        MessageBox.Show("Saved new valid date OK!", "Congratulation");
                        this.Close();

                    }
                    else
                    {
                        MessageBox.Show("Error Password!");
                        return;
                    }

                }
                else
                {
                    DateTime t1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());

                    // The date is unchanged here, so if it has already been reached the
                    // application ends instead of just closing the form.
                    if (t <= t1)
                    {
                        Application.Exit();
                    }
                    else
                    {
                        this.Close();
                    }
                }
            }
            catch (Exception)
            {
                // Text that does not parse as a date closes the form; ValidFormClosed still checks
                // the stored date.
                this.Close();
            }
        }

        void textBoxValidDate_TextChanged(object sender, EventArgs e)
        {
            if (lockListener) return;
            // t starts as today only because the compiler needs it assigned; the parsed value
            // overwrites it.
            DateTime t = Convert.ToDateTime(DateTime.Now.ToShortDateString()), t1;
            int dayCount = 0;
            try
            {
                t = Convert.ToDateTime(textBoxValidDate.Text);
                t1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                dayCount = 0;
                while (t1.AddDays(dayCount) < t)
                    dayCount++;
                // Locked so that writing the day count does not fire textBoxDaysLeft_TextChanged
                // back into the date box.
                lockListener = true;
                textBoxDaysLeft.Text = dayCount.ToString();
                lockListener = false;
            }
            catch
            {
            }
        }

        void textBoxDaysLeft_TextChanged(object sender, EventArgs e)
        {

            if (lockListener) return;
            DateTime t1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            int dayCount = 0;
            try
            {
                dayCount = Convert.ToInt32(textBoxDaysLeft.Text);
                // Negative counts are ignored and leave the date box unchanged. Non-numeric text
                // throws in Convert.ToInt32 and is swallowed below.
                if (dayCount < 0) return;
                t1 = t1.AddDays(dayCount);
                lockListener = true;
                this.textBoxValidDate.Text = t1.ToShortDateString();
                lockListener = false;
            }
            catch
            {
            }
        }

        void ValidFormClosed(object sender, FormClosedEventArgs e)
        {
            DateTime t1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());

            // This runs on every close, including after a save, so a newly saved date of today or
            // earlier also ends the application.
            if (t1 >= MyAppConfig.MyConfig.ValidDate)
            {
                Application.Exit();
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelValidate;
        private System.Windows.Forms.TextBox textBoxValidDate;
        private System.Windows.Forms.TextBox textBoxDaysLeft;
        private System.Windows.Forms.Label labelLeftDays;
        private System.Windows.Forms.Button buttonEditValidDate;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelPassword;
    }
}
