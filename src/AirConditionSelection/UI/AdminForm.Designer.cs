using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AirConditionSelection.UI;
using MyCommonTools;
using SelectionCode;
namespace AirConditionSelection.UI
{
    public class AdminForm : Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnGetIDUcoolingCapacity;
        private System.Windows.Forms.Button btnGetIDUheatingCapacity;
        private System.Windows.Forms.Button btnGetODUcoolingCapacity;
        private System.Windows.Forms.Button btnGetODUheatingCapacity;
        private System.Windows.Forms.Button btnGenDevDatabase;
        private System.Windows.Forms.Button btnUpdateLanguage;
        private System.Windows.Forms.Button btnUpdateEnviroment;
        private System.Windows.Forms.Button btnGetIDUdata;
        private System.Windows.Forms.Button btnGetODUdata;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnFaultCode;
        private System.Windows.Forms.Button buttonGenPrice;
        private System.Windows.Forms.Button buttonGetAHUdata;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonGetEnvData;
        private System.Windows.Forms.Button btnUpdatedLanguage;
        private System.Windows.Forms.Button button2;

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
            this.btnGetIDUcoolingCapacity = new System.Windows.Forms.Button();
            this.btnGetIDUheatingCapacity = new System.Windows.Forms.Button();
            this.btnGetODUcoolingCapacity = new System.Windows.Forms.Button();
            this.btnGetODUheatingCapacity = new System.Windows.Forms.Button();
            this.btnGenDevDatabase = new System.Windows.Forms.Button();
            this.btnUpdateLanguage = new System.Windows.Forms.Button();
            this.btnUpdateEnviroment = new System.Windows.Forms.Button();
            this.btnGetIDUdata = new System.Windows.Forms.Button();
            this.btnGetODUdata = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnFaultCode = new System.Windows.Forms.Button();
            this.buttonGenPrice = new System.Windows.Forms.Button();
            this.buttonGetAHUdata = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonGetEnvData = new System.Windows.Forms.Button();
            this.btnUpdatedLanguage = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnGetIDUcoolingCapacity
            // 
            this.btnGetIDUcoolingCapacity.Location = new System.Drawing.Point(27, 90);
            this.btnGetIDUcoolingCapacity.Name = "btnGetIDUcoolingCapacity";
            this.btnGetIDUcoolingCapacity.Size = new System.Drawing.Size(217, 42);
            this.btnGetIDUcoolingCapacity.TabIndex = 2;
            this.btnGetIDUcoolingCapacity.Text = "Get IDU\'s cooling capacity";
            this.btnGetIDUcoolingCapacity.UseVisualStyleBackColor = true;
            this.btnGetIDUcoolingCapacity.Click += new System.EventHandler(this.btnGetIDUcoolingCapacity_Click);
            // 
            // btnGetIDUheatingCapacity
            // 
            this.btnGetIDUheatingCapacity.Location = new System.Drawing.Point(296, 90);
            this.btnGetIDUheatingCapacity.Name = "btnGetIDUheatingCapacity";
            this.btnGetIDUheatingCapacity.Size = new System.Drawing.Size(217, 42);
            this.btnGetIDUheatingCapacity.TabIndex = 3;
            this.btnGetIDUheatingCapacity.Text = "Get IDU\'s heating capacity";
            this.btnGetIDUheatingCapacity.UseVisualStyleBackColor = true;
            this.btnGetIDUheatingCapacity.Click += new System.EventHandler(this.btnGetIDUheatingCapacity_Click);
            // 
            // btnGetODUcoolingCapacity
            // 
            this.btnGetODUcoolingCapacity.Location = new System.Drawing.Point(27, 159);
            this.btnGetODUcoolingCapacity.Name = "btnGetODUcoolingCapacity";
            this.btnGetODUcoolingCapacity.Size = new System.Drawing.Size(217, 42);
            this.btnGetODUcoolingCapacity.TabIndex = 4;
            this.btnGetODUcoolingCapacity.Text = "Get ODU\'s cooling capacity";
            this.btnGetODUcoolingCapacity.UseVisualStyleBackColor = true;
            this.btnGetODUcoolingCapacity.Click += new System.EventHandler(this.btnGetODUcoolingCapacity_Click);
            // 
            // btnGetODUheatingCapacity
            // 
            this.btnGetODUheatingCapacity.Location = new System.Drawing.Point(296, 159);
            this.btnGetODUheatingCapacity.Name = "btnGetODUheatingCapacity";
            this.btnGetODUheatingCapacity.Size = new System.Drawing.Size(217, 42);
            this.btnGetODUheatingCapacity.TabIndex = 5;
            this.btnGetODUheatingCapacity.Text = "Get ODU\'s heating capacity";
            this.btnGetODUheatingCapacity.UseVisualStyleBackColor = true;
            this.btnGetODUheatingCapacity.Click += new System.EventHandler(this.btnGetODUheatingCapacity_Click);
            // 
            // btnGenDevDatabase
            // 
            this.btnGenDevDatabase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenDevDatabase.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGenDevDatabase.ForeColor = System.Drawing.Color.DarkRed;
            this.btnGenDevDatabase.Location = new System.Drawing.Point(296, 232);
            this.btnGenDevDatabase.Name = "btnGenDevDatabase";
            this.btnGenDevDatabase.Size = new System.Drawing.Size(217, 42);
            this.btnGenDevDatabase.TabIndex = 7;
            this.btnGenDevDatabase.Text = "Update Device Database";
            this.btnGenDevDatabase.UseVisualStyleBackColor = true;
            this.btnGenDevDatabase.Click += new System.EventHandler(this.btnGenDevDatabase_Click);
            // 
            // btnUpdateLanguage
            // 
            this.btnUpdateLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateLanguage.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpdateLanguage.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnUpdateLanguage.Location = new System.Drawing.Point(27, 298);
            this.btnUpdateLanguage.Name = "btnUpdateLanguage";
            this.btnUpdateLanguage.Size = new System.Drawing.Size(217, 42);
            this.btnUpdateLanguage.TabIndex = 8;
            this.btnUpdateLanguage.Text = "Update Language Database";
            this.btnUpdateLanguage.UseVisualStyleBackColor = true;
            this.btnUpdateLanguage.Click += new System.EventHandler(this.btnUpdateLanguage_Click);
            // 
            // btnUpdateEnviroment
            // 
            this.btnUpdateEnviroment.Location = new System.Drawing.Point(27, 232);
            this.btnUpdateEnviroment.Name = "btnUpdateEnviroment";
            this.btnUpdateEnviroment.Size = new System.Drawing.Size(217, 42);
            this.btnUpdateEnviroment.TabIndex = 6;
            this.btnUpdateEnviroment.Text = "Update Enviroment Database";
            this.btnUpdateEnviroment.UseVisualStyleBackColor = true;
            this.btnUpdateEnviroment.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btnGetIDUdata
            // 
            this.btnGetIDUdata.Location = new System.Drawing.Point(27, 21);
            this.btnGetIDUdata.Name = "btnGetIDUdata";
            this.btnGetIDUdata.Size = new System.Drawing.Size(217, 46);
            this.btnGetIDUdata.TabIndex = 0;
            this.btnGetIDUdata.Text = "Get IDU\'s data";
            this.btnGetIDUdata.UseVisualStyleBackColor = true;
            this.btnGetIDUdata.Click += new System.EventHandler(this.btnGetIDUdata_Click);
            // 
            // btnGetODUdata
            // 
            this.btnGetODUdata.Location = new System.Drawing.Point(296, 21);
            this.btnGetODUdata.Name = "btnGetODUdata";
            this.btnGetODUdata.Size = new System.Drawing.Size(217, 46);
            this.btnGetODUdata.TabIndex = 1;
            this.btnGetODUdata.Text = "Get ODU\'s data";
            this.btnGetODUdata.UseVisualStyleBackColor = true;
            this.btnGetODUdata.Click += new System.EventHandler(this.btnGetODUdata_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(296, 298);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(217, 42);
            this.btnTest.TabIndex = 9;
            this.btnTest.Text = "Model Update";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnFaultCode
            // 
            this.btnFaultCode.Location = new System.Drawing.Point(27, 362);
            this.btnFaultCode.Name = "btnFaultCode";
            this.btnFaultCode.Size = new System.Drawing.Size(217, 49);
            this.btnFaultCode.TabIndex = 10;
            this.btnFaultCode.Text = "Generate Faulty Code Database";
            this.btnFaultCode.UseVisualStyleBackColor = true;
            this.btnFaultCode.Click += new System.EventHandler(this.btnFaultCode_Click);
            // 
            // buttonGenPrice
            // 
            this.buttonGenPrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGenPrice.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonGenPrice.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonGenPrice.Location = new System.Drawing.Point(296, 362);
            this.buttonGenPrice.Name = "buttonGenPrice";
            this.buttonGenPrice.Size = new System.Drawing.Size(217, 49);
            this.buttonGenPrice.TabIndex = 11;
            this.buttonGenPrice.Text = "Generate Price database";
            this.buttonGenPrice.UseVisualStyleBackColor = true;
            this.buttonGenPrice.Click += new System.EventHandler(this.button1_Click_2);
            // 
            // buttonGetAHUdata
            // 
            this.buttonGetAHUdata.Location = new System.Drawing.Point(574, 18);
            this.buttonGetAHUdata.Name = "buttonGetAHUdata";
            this.buttonGetAHUdata.Size = new System.Drawing.Size(217, 49);
            this.buttonGetAHUdata.TabIndex = 12;
            this.buttonGetAHUdata.Text = "Get AHU Data";
            this.buttonGetAHUdata.UseVisualStyleBackColor = true;
            this.buttonGetAHUdata.Click += new System.EventHandler(this.buttonGetAHUdata_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(574, 83);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(217, 49);
            this.button1.TabIndex = 13;
            this.button1.Text = "Get Chiller Data";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_3);
            // 
            // buttonGetEnvData
            // 
            this.buttonGetEnvData.Location = new System.Drawing.Point(574, 159);
            this.buttonGetEnvData.Name = "buttonGetEnvData";
            this.buttonGetEnvData.Size = new System.Drawing.Size(217, 42);
            this.buttonGetEnvData.TabIndex = 15;
            this.buttonGetEnvData.Text = "Get Enviroment Data";
            this.buttonGetEnvData.UseVisualStyleBackColor = true;
            this.buttonGetEnvData.Click += new System.EventHandler(this.buttonGetEnvData_Click);
            // 
            // btnUpdatedLanguage
            // 
            this.btnUpdatedLanguage.Location = new System.Drawing.Point(574, 232);
            this.btnUpdatedLanguage.Name = "btnUpdatedLanguage";
            this.btnUpdatedLanguage.Size = new System.Drawing.Size(217, 42);
            this.btnUpdatedLanguage.TabIndex = 16;
            this.btnUpdatedLanguage.Text = "Get Updated Language File";
            this.btnUpdatedLanguage.UseVisualStyleBackColor = true;
            this.btnUpdatedLanguage.Click += new System.EventHandler(this.btnUpdatedLanguage_Click);
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.Color.Crimson;
            this.button2.Location = new System.Drawing.Point(574, 298);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(217, 42);
            this.button2.TabIndex = 17;
            this.button2.Text = "Set Valid Date";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // AdminForm
            // 
            this.AcceptButton = this.btnGetIDUdata;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(803, 437);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnUpdatedLanguage);
            this.Controls.Add(this.buttonGetEnvData);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonGetAHUdata);
            this.Controls.Add(this.buttonGenPrice);
            this.Controls.Add(this.btnFaultCode);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnGetODUdata);
            this.Controls.Add(this.btnGetIDUdata);
            this.Controls.Add(this.btnUpdateEnviroment);
            this.Controls.Add(this.btnUpdateLanguage);
            this.Controls.Add(this.btnGenDevDatabase);
            this.Controls.Add(this.btnGetODUheatingCapacity);
            this.Controls.Add(this.btnGetODUcoolingCapacity);
            this.Controls.Add(this.btnGetIDUheatingCapacity);
            this.Controls.Add(this.btnGetIDUcoolingCapacity);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.Name = "AdminForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Administrator\'s window";
            this.ResumeLayout(false);
        }

        #endregion

        public AdminForm()
        {
            this.InitializeComponent();
        }
        #region myself code
        private void btnGetIDUdata_Click(object sender, EventArgs e)
        {
            //配置类文件
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;
            string path = folderBrowserDialog.SelectedPath;
            if (!Directory.Exists(path))
                return;
            IniFile ini = new IniFile(path + @"\GetDeviceData\GetIDUdata.ini");
            int count = Convert.ToInt32(ini.IniReadValue("Overview", "Count")); //文件数,从1开始
            #region dat文件处理
            string fileName = path + ini.IniReadValue("Overview", "DataFile");//数据文件
            ExcelCommonOpt excel = new ExcelCommonOpt(fileName);
            #endregion
            #region 数据序列文件处理
            string filePath = path + @"\GetDeviceData\IDUdataTemplate.xlsx"; //目标文件
            ExcelCommonOpt excelTemplate = new ExcelCommonOpt(filePath);
            excelTemplate.SetExcelVisible(true);
            int row = 2;
            ExcelCommand reader;
            AbstractWriter writer;
            for (int index = 1; index <= count; index++) //从1开始
            {
                #region ini文件处理
                string iniFileName = path + ini.IniReadValue("PickData" + index.ToString(), "IniFile"); //配置方式namefile
                int startRow = Convert.ToInt32(ini.IniReadValue("PickData" + index.ToString(), "StartRow"));//从0开始
                int startCol = Convert.ToInt32(ini.IniReadValue("PickData" + index.ToString(), "StartCol"));

                int colCount = Convert.ToInt32(ini.IniReadValue("PickData" + index.ToString(), "Count"));
                #endregion

                for (int i = 0; i < colCount; i++)
                {
                    reader = new CopyCommand();
                    reader.SetDataSource(excel, index, excelTemplate, 1);
                    reader.SetLocation(startRow, startCol + i, row++, 1);
                    var positions = ExcelSelectReader.GetPositions(iniFileName);
                    AbstractReader selectReader = new ExcelSelectReader(positions);
                    var positions2 = ExcelSelectWriter.GetPositions(iniFileName);
                    writer = new ExcelSelectWriter(positions2);
                    reader.ExecCommand(selectReader, writer);
                }
            }
            excel.OperationOK();
            excelTemplate.OperationOK();
            MessageBox.Show("OK!", "Congratulation");
            #endregion

        }//get iduData

        private void btnGetODUdata_Click(object sender, EventArgs e)
        {
            //配置类文件
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;
            string path = folderBrowserDialog.SelectedPath;
            if (!Directory.Exists(path))
                return;
            IniFile ini = new IniFile(path + @"\GetDeviceData\GetODUdata.ini");
            int count = Convert.ToInt32(ini.IniReadValue("Overview", "Count")); //文件数,从1开始

            #region 数据序列文件处理
            string filePath = path + @"\GetDeviceData\ODUdataTemplate.xlsx"; //目标文件
            ExcelCommonOpt excelTemplate = new ExcelCommonOpt(filePath);
            excelTemplate.SetExcelVisible(true);
            int row = 2;
            ExcelCommand reader;
            AbstractWriter writer;
            for (int index = 1; index <= count; index++) //从1开始
            {
                #region dat文件处理
                string fileName = path + ini.IniReadValue("PickData" + index.ToString(), "DataFile");//数据文件
                #endregion
                #region ini文件处理
                string iniFileName = path + ini.IniReadValue("PickData" + index.ToString(), "IniFile"); //配置方式namefile
                int startRow = Convert.ToInt32(ini.IniReadValue("PickData" + index.ToString(), "StartRow"));//从0开始
                int startCol = Convert.ToInt32(ini.IniReadValue("PickData" + index.ToString(), "StartCol"));

                int colCount = Convert.ToInt32(ini.IniReadValue("PickData" + index.ToString(), "Count"));
                #endregion
                ExcelCommonOpt excel = new ExcelCommonOpt(fileName);
                for (int i = 0; i < colCount; i++)
                {
                    reader = new CopyCommand();
                    reader.SetDataSource(excel, 1, excelTemplate, 1);
                    reader.SetLocation(startRow, startCol + i, row++, 1);


                    var positions = ExcelSelectReader.GetPositions(iniFileName);
                    AbstractReader selectReader = new ExcelSelectReader(positions);
                    var positions2 = ExcelSelectWriter.GetPositions(iniFileName);
                    writer = new ExcelSelectWriter(positions2);

                    reader.ExecCommand(selectReader, writer);
                }
                excel.OperationOK();
            }
            excelTemplate.OperationOK();
            MessageBox.Show("OK!", "Congratulation");
            #endregion
        }//get oduData

        private void btnGetIDUcoolingCapacity_Click(object sender, EventArgs e)
        {
            PickDataToNewFile pick = new PickDataToNewFile();
            if (pick.Execute(new IDUcoolingCapacityPicking()))
                MessageBox.Show("OK!");
            else
                MessageBox.Show("Error!");
        }


        private void btnGetIDUheatingCapacity_Click(object sender, EventArgs e)
        {
            PickDataToNewFile pick = new PickDataToNewFile();
            if (pick.Execute(new IDUheatingCapacityPicking()))
                MessageBox.Show("OK!");
            else
                MessageBox.Show("Error!");
        }

        private void btnGetODUcoolingCapacity_Click(object sender, EventArgs e)
        {
            PickDataToNewFile pick = new PickDataToNewFile();
            if (pick.Execute(new ODUcoolingCapacityPicking()))
                MessageBox.Show("OK!");
            else
                MessageBox.Show("Error!");
        }

        private void btnGetODUheatingCapacity_Click(object sender, EventArgs e)
        {
            PickDataToNewFile pick = new PickDataToNewFile();
            if (pick.Execute(new ODUheatingCapacityPicking()))
                MessageBox.Show("OK!");
            else
                MessageBox.Show("Error!");
        }
        #endregion
           
        private void button1_Click(object sender, EventArgs e)
        {
            ExcelCommonOpt oldExcel = new ExcelCommonOpt(@"d:\JalberioODUdipswitch.xlsx");

            int oldRow = 2;
            int newRow = 2;
            do
            {
                if (oldExcel.GetCellContent(1, oldRow, 1) == null)
                {
                    break;
                }

                String temp = oldExcel.GetCellContent(1, oldRow, 1).ToString().Trim();
                oldExcel.SetCellContent(3, newRow, 1, temp);
                String temp2 = oldExcel.GetCellContent(1, oldRow, 2).ToString().Trim();
                oldExcel.SetCellContent(3, newRow, 2, temp2);

                for (int i = 0; i < 5; i++)
                {
                    if (temp != oldExcel.GetCellContent(1, oldRow + i, 1).ToString().Trim() ||
                        temp2 != oldExcel.GetCellContent(1, oldRow + i, 2).ToString().Trim()
                        )
                    {
                        MessageBox.Show("Error Model");
                        return ;
                    }
                    string content = "";
                    for (int j = 3; j < 11; j++)
                    {
                        content = content + oldExcel.GetCellContent(1, oldRow + i, j).ToString().Trim();
                    }
                    oldExcel.SetCellContent(3,newRow, 3+i, content);
                }
                newRow++;
                oldRow = oldRow + 5;
            } while (true);
            oldExcel.OperationOK();
            MessageBox.Show("OK!");
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            //Environment
            EnvironmentManager manager = MyCommonTools.MyAppConfig.environmentManager;
            if (manager.ResetDatabase())
            {
                MessageBox.Show("OK!");
            }
            else
            {
                MessageBox.Show("Error!");
            }
        }

        private void btnGenDevDatabase_Click(object sender, EventArgs e)
        {
            DeviceDataManager maneger = MyCommonTools.MyAppConfig.deviceDataManager;
            if (maneger.ResetDatabase())
            {
                MessageBox.Show("OK!");
            }
            else
            {
                MessageBox.Show("Error!");
            }
        }

        private void btnUpdateLanguage_Click(object sender, EventArgs e)
        {
            if (MyAppConfig.LanguagesManager.GetDataFromExcel())
            {
                MessageBox.Show("OK!");
            }
            else
            {
                MessageBox.Show("Error!");
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.DefaultExt = "*.xlsx";
            fileDialog.InitialDirectory = @"c:\";
            fileDialog.Filter = "(*.xlsx)|*.xlsx";

            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (!File.Exists(fileDialog.FileName))
            {
                return;
            }
            ExcelCommonOpt excel = new ExcelCommonOpt(fileDialog.FileName);
            if (!excel.ExcelWorkedOK())
            {
                return;
            }
            excel.SetExcelVisible(true);
            int row = 1;
            do
            {
                if (null == excel.GetCellContent(1, row, 1)) break;
                
                Object temp2 = excel.GetCellContent(1, row, 2);

                int index = 1;
                bool flag = false;
                do
                {
                    object value = excel.GetCellContent(2, index, 1);
                    if (value != null && value.ToString().Trim() == excel.GetCellContent(1, row, 1).ToString().Trim())
                    {
                        excel.SetCellContent(2,index, 2, temp2.ToString());
                        flag = true;
                    }
                    index++;
                } while (null != excel.GetCellContent(2, index, 1));
                if (!flag)
                {
                    excel.SetCellContent(1,row, 3, "****");
                }
                row++;
            } while (true);
            excel.OperationOK();
            MessageBox.Show("OK");
        }

        private void btnFaultCode_Click(object sender, EventArgs e)
        {
            // The workbooks lie in the Documents folder beside the program's folder, as for the
            // chiller data; the database is written beside them.
            string dir = Application.StartupPath + @"\..\Documents\1-整理后\故障码\";
            String fileName = dir + "test.db";
            string configFile = dir + "FaultcodeConfig.xlsx";
            string dataFile = dir + "Faultcode.xlsx";
            MySQLiteDbHelper helper = new MySQLiteDbHelper(fileName,configFile);
            if (helper.ImportDatabase(dataFile, false))
            {
                MessageBox.Show("OK!");
                return;
            }
            MessageBox.Show("Error!");
        }

        private void button1_Click_2(object sender, EventArgs e)
        {
            if (MyAppConfig.devicePriceDataManager.GenNewPriceDatabase())
            {
                MessageBox.Show("OK!");
            }
            else
            {
                MessageBox.Show("Failure!");
            }
        }

        private void buttonGetAHUdata_Click(object sender, EventArgs e)
        {
            AHUdataset dataset = new AHUdataset();
            if (!dataset.DataFromExcel(""))
            {
                MessageBox.Show("Read error!");
                return;
            }
            if (!dataset.DataToXml(""))
            {
                MessageBox.Show("Write error!");
                return;
            }
            dataset = new AHUdataset();
            dataset.DataFromXml("");
            string info = "";
            for (int i = 0; i < dataset.Tables[0].Rows.Count; i++)
            {
                info = info + dataset.Tables[0].Rows[i][0].ToString() + "  ";
                info = info + dataset.Tables[0].Rows[i][1].ToString() + "  ";
                info = info + dataset.Tables[0].Rows[i][2].ToString();
                if(i< dataset.Tables[0].Rows.Count-1)
                {
                    info = info + "\n";
                }
            }
            MessageBox.Show(info);
        }

        private void button1_Click_3(object sender, EventArgs e)
        {
            GetChillerVarData getChillerVarData = new GetChillerVarData();
            string fileName = Application.StartupPath + @"\..\Documents\1-整理后\水机\000-水机数据整理-New\外机\户式水机R22-10-Var-Mini chiller\Heating水机变工况能力计算数据计算版(户式机)-整理.xlsx";
            if (getChillerVarData.GetData(fileName))
            {
                MessageBox.Show("OK!");
            }
            else
            {
                MessageBox.Show("Error!");
            }
        }

        private void buttonGetEnvData_Click(object sender, EventArgs e)
        {
            List<string> valueDates = new List<string>();
            List<string> modelList = new List<string>();
            List<string> contentList = new List<string>();
            ExcelCommonOpt origExcel = new ExcelCommonOpt(Application.StartupPath + @"\InitData\EnvironmentData\Updating.xlsx");
            ExcelCommonOpt resultExcel = new ExcelCommonOpt();
            resultExcel.SetExcelVisible(true);
            if (!origExcel.ExcelWorkedOK() || !resultExcel.ExcelWorkedOK())
                return;
            int resultRow ;
            int origRow = 1; //id in original file
            object temp;
            #region model and date
            do
            {
                 temp = origExcel.GetCellContent(3, origRow++, 2);
                if (temp == null) break;
                valueDates.Add(temp.ToString());
            } while (temp != null) ;
            origRow = 2;
            do
            {
                temp = origExcel.GetCellContent(2, origRow, 3); //data
                if (temp == null) break;
                contentList.Add(temp.ToString().Trim());
                temp = origExcel.GetCellContent(2, origRow, 4); //environment model
                modelList.Add(temp.ToString().Trim());
                origRow++;
            } while (temp != null) ;
            #endregion
            #region find
            resultRow = 1;
            for (int i = 0; i < valueDates.Count; i++)
            {
                //find model
                for (int j = 0; j < modelList.Count; j++)
                {
                    int startId = 13;
                    do
                    {
                        temp = origExcel.GetCellContent(1, 1, startId);
                        if (temp != null && temp.ToString().Trim() == contentList[j])
                        {
                            resultExcel.SetCellContent(1, resultRow, 1, modelList[j]);
                            temp = origExcel.GetCellContent(1, i + 3, startId);
                            if (temp.ToString().Trim() == "-")
                                temp = 0;
                            resultExcel.SetCellContent(1, resultRow, 2,temp);
                            temp = origExcel.GetCellContent(1, i + 3, startId + 1);
                            if (temp.ToString().Trim() == "-")
                                temp = 0;
                            resultExcel.SetCellContent(1, resultRow, 3, temp);
                            resultExcel.SetCellContent(1, resultRow, 4, valueDates[i]);
                            resultRow++;
                            break;
                        }
                        startId = startId + 2;
                    } while (temp != null);

                }
            }
            #endregion
            origExcel.OperationOK();
            MessageBox.Show("OK");
        }

        private void btnUpdatedLanguage_Click(object sender, EventArgs e)
        {
            string fileName ="";
            OpenFileDialog fileDialog = new OpenFileDialog();
           
            fileDialog.AddExtension = true;
            fileDialog.DefaultExt = "xls";
            fileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            fileDialog.Title = "Open Old Language Excel file";
            fileDialog.Filter = "1997-2003 Excel Language File(*.xls)|*.xls"
                + "|2007 Excel Language File(*.xlsx)|*.xlsx"
                + "|All files(*.*)|*.*";
            fileDialog.FileName = "";
            DialogResult fileResult;
            fileResult = fileDialog.ShowDialog();
            if (fileResult == System.Windows.Forms.DialogResult.OK)
            {
                fileName = fileDialog.FileName;
                if (!System.IO.File.Exists(fileName))
                {
                    MessageBox.Show("Not found the language-file: " + fileName + "!",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }      
            }
            else
            {
                return;
            }



            string newFileName = "";
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = "xlsx";
            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveFileDialog.Title = "Open New Language Excel file";
            saveFileDialog.Filter = "2007 Excel Language File(*.xlsx)|*.xlsx"
                + "|1997-2003 Excel Language File(*.xls)|*.xls"
                + "|All files(*.*)|*.*";
            saveFileDialog.FileName = "";
            fileResult = saveFileDialog.ShowDialog();
            if (fileResult == System.Windows.Forms.DialogResult.OK)
            {
                newFileName = saveFileDialog.FileName;
                if (File.Exists(newFileName))
                {
                    try
                    {
                        File.Delete(newFileName);
                    }
                    catch
                    {
                        MessageBox.Show("Creating the language-file: " + newFileName + ", failure!",
                       "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            else
            {
                return;
            }
            string transFileName = Application.StartupPath +
                MyCommonTools.MultiLanguageManager.LanguagesInfo.TranslateDirectory +
                MyCommonTools.MultiLanguageManager.LanguagesInfo.Languages[0].TranslateFileName;
            if (!File.Exists(transFileName))
            {
                MessageBox.Show("Not found the reference English language-file: " + transFileName + "!",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }      

            try
            {
                File.Copy(transFileName, newFileName);
            }
            catch
            {
                MessageBox.Show("Copying the initial language-file: " + fileName + ", failure!",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if(MyAppConfig.LanguagesManager.GetUpdatedLanguageFile(newFileName, fileName))
            {
                MessageBox.Show("OK!");
            }
            else
            {
                MessageBox.Show("Error!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            AvailableForm availableForm = new AvailableForm(false);
            availableForm.ShowDialog();
        }
    }
}
