/*
 * Offers three Excel actions for a project: saving a blank copy of the bundled template workbook,
 * importing a workbook into a new project that is handed to the main form, and exporting the
 * current project into a fresh copy of that template. The template and button icons are read from
 * folders under the application's startup directory. Every caption and tooltip is looked up
 * through the language manager when the form loads. Both the template and export actions delete
 * any existing target file first, so a file that cannot be deleted stops the action before
 * anything is copied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyCommonTools;
using System.IO;
using SelectionCode;

namespace AirConditionSelection.UI
{
    public partial class ExcelOptForm : Form
    {
        /// <summary>
        /// Read by export and by the check in the template action; import never writes into it and
        /// builds a separate project instead.
        /// </summary>
        private MyProject CurrentProject;
        private MainForm mainForm;
        /// <summary>
        /// Balloon tooltip shared by both buttons; its texts are set in the Load handler, not in
        /// the constructor.
        /// </summary>
        private ToolTip tip;
        public ExcelOptForm(MyProject curProj,MainForm main)
        {
            InitializeComponent();
            CurrentProject = curProj;
            mainForm = main;
            tip = new ToolTip();
            tip.IsBalloon = true;
        }


        /// <summary>
        /// Replaces the designer's placeholder texts (label1, button1) with localized strings and
        /// loads the two button icons from the startup directory.
        /// </summary>
        private void ExcelOptForm_Load(object sender, EventArgs e)
        {
            this.Text = MyAppConfig.LanguagesManager.GetLanguageString("Title.ExcelOperation");
            this.labelGetTemplateFile.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.ExcelOperation.GetTemplateFile");
            this.buttonImport.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.ExcelOperation.Button.Import");
            this.buttonExport.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.ExcelOperation.Button.Export");

            this.buttonImport.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture\\System\\TitleButton\\Import.png");
            this.buttonExport.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture\\System\\TitleButton\\Export.png");

            tip.SetToolTip(this.buttonImport, MyAppConfig.LanguagesManager.GetLanguageString("Tip.TitleButton.ExcelImport"));
            tip.SetToolTip(this.buttonExport, MyAppConfig.LanguagesManager.GetLanguageString("Tip.TitleButton.ExcelExport"));
        }

        /// <summary>
        /// Saves an unfilled copy of the template under a name the user chooses. The form closes
        /// afterwards only when the current project is saved and its name is empty or whitespace;
        /// otherwise it stays open and shows no message.
        /// </summary>
        private void labelGetTemplateFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "ProjectData";
            saveFileDialog.DefaultExt = ".xlsx";
            saveFileDialog.Filter = "Excel project file(*.xlsx)|*.xlsx";
            saveFileDialog.Title = "Output project to an excel file";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The old file is removed first because File.Copy without an overwrite flag throws
                // when the destination exists; a delete that throws, for example while the
                // workbook is open elsewhere, aborts with a message.
                if (File.Exists(saveFileDialog.FileName))
                {
                    try
                    {
                        File.Delete(saveFileDialog.FileName);
                    }
                    catch
                    {
                        MessageBox.Show("Created Excel-file failure! Please close the opened Excel-file!", "Error");
                        return;
                    }
                }
                File.Copy(Application.StartupPath + "\\TemplateData\\ProjectData.xlsx", saveFileDialog.FileName);
                if (CurrentProject.Saved == true && CurrentProject.ProjectName.Trim().Length==0)
                {
                    MessageBox.Show("OK! You got an empty project-file successfully!", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Imports a workbook chosen by the user. Validation runs before any content is read, and
        /// both steps report problems through the shared errorMessage string, which is then shown
        /// in an error box.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            // Answering No continues the import and discards the unsaved changes, because a new
            // project replaces the current one below once the file is imported.
            if (CurrentProject.Saved == false)
            {
                DialogResult dialogResult = MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.MainForm.NotSaved"),
                    MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.Yes)
                {
                    CurrentProject.Save(false);
                }
            }
            
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel Project File(*.xlsx)|*.xlsx|All file(*.*)|*.*";
            openFileDialog.Title = "Select a project file";
            string errorMessage = "";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The import fills a new project, which replaces the main form's project only
                // once the whole file is imported; a file that fails keeps the current project.
                MyProject newProject = new MyProject();

                ImportProject importProject = new ImportProject(newProject, openFileDialog.FileName);
                //导入之前应该先把CurrentProject的内容全部清空！
                if (importProject.isValidExcelFile(ref errorMessage) == true)
                {
                    //在导入之前，应该将项目参数全部复位。
                    newProject.PowerVoltage.Clear();

                    // A failed content import returns before ImportProjDataOK is called, so the
                    // partly filled newProject is dropped and the form stays open for another try.
                    if (!importProject.importProjectContent(ref errorMessage))
                    {
                        MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The main form receives the new project object itself; only after this
                    // hand-over does the form report success and close.
                    mainForm.ImportProjDataOK(newProject);
                    MessageBox.Show("OK!", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    this.Close();
                }
                else
                {
                    MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Exports CurrentProject into a new copy of the template, so the output starts as the
        /// template workbook and ExportProject fills it in.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "ProjectData";
            saveFileDialog.DefaultExt = ".xlsx";
            saveFileDialog.Filter = "Excel project file(*.xlsx)|*.xlsx";
            saveFileDialog.Title = "Output project to an excel file";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Same delete-before-copy step as the template action, since the File.Copy below
                // cannot overwrite.
                if (File.Exists(saveFileDialog.FileName))
                {
                    try
                    {
                        File.Delete(saveFileDialog.FileName);
                    }
                    catch
                    {
                        MessageBox.Show("Created Excel-file failure! Please close the opened Excel-file!", "Error");
                        return;
                    }
                }
                File.Copy(Application.StartupPath + "\\TemplateData\\ProjectData.xlsx", saveFileDialog.FileName);

                ExportProject exportProject = new ExportProject(CurrentProject, saveFileDialog.FileName);
                
                // On success a message is shown and the form closes; when outportProjectContent
                // returns false this method shows nothing and leaves the copied template on disk.
                if (exportProject.outportProjectContent())
                {
                    MessageBox.Show("OK!", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    this.Close();
                }
            }
        }
    }
}
