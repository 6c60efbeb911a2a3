using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MyCommonTools;
using MyControls;
using SelectionCode;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The project of the main window: new, open, save, undo and redo, and the showing of the
    /// project in the tabs. The window is a client of the project's managers, so each tab follows
    /// their notifications.
    /// </summary>
    public partial class MainForm : ProjectRoomClient, ProjectIndoorClient, ProjectOutdoorClient, ProjectChillerSystemClient
    {
        /// <summary>
        /// The project shown; undo and redo put a copy of an earlier state here.
        /// </summary>
        public MyProject CurrentProject { get; private set; }

        /// <summary>
        /// States of the project after each edit; the last one is the current state.
        /// </summary>
        private OperationStack history = new OperationStack();

        /// <summary>
        /// True while the window fills its controls, so that their change events do not edit the
        /// project.
        /// </summary>
        private bool filling;

        /// <summary>
        /// Typing in the project information changed the project and was not recorded yet.
        /// </summary>
        private bool infoEdited;

        /// <summary>
        /// ExcelOptForm imported a project: it replaces the current one without question
        /// (ExcelOptForm asks), and the import is where undo starts.
        /// </summary>
        public void ImportProjDataOK(MyProject p)
        {
            SetProject(p, true);
        }

        /// <summary>
        /// Opens a project file into a new project; a file that cannot be read is refused with
        /// its message and the current project stays.
        /// </summary>
        public bool OpenProject(string fileName)
        {
            MyProject p = new MyProject();
            string errorInfo = "";
            if (!p.Open(fileName, ref errorInfo))
            {
                MessageBox.Show(errorInfo, MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            MyAppConfig.MyConfig.ProjectFilePath = Path.GetDirectoryName(fileName);
            SetProject(p, true);
            return true;
        }

        private void SetProject(MyProject p, bool newHistory)
        {
            CurrentProject = p;
            p.RegisterClients(this);
            if (newHistory)
            {
                history.Clear();
                history.OperationRecordCopy(p);
            }
            ShowProject();
        }

        /// <summary>
        /// True when the current project may be dropped: it is saved, or the user saved it now or
        /// chose not to.
        /// </summary>
        private bool AskSaved()
        {
            if (CurrentProject.Saved)
            {
                return true;
            }
            DialogResult r = MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.MainForm.NotSaved"),
                MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Warning"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            if (r == DialogResult.Yes)
            {
                return CurrentProject.Save(false);
            }
            return r == DialogResult.No;
        }

        private void newMenuItem_Click(object sender, EventArgs e)
        {
            if (AskSaved())
            {
                SetProject(new MyProject(), true);
            }
        }

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            if (!AskSaved())
            {
                return;
            }
            string ext = "." + MyAppConfig.MyConfig.ProjectFileExtName.Trim().TrimStart('.');
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Project file(*" + ext + ")|*" + ext;
            if (Directory.Exists(MyAppConfig.MyConfig.ProjectFilePath))
            {
                dialog.InitialDirectory = MyAppConfig.MyConfig.ProjectFilePath;
            }
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                OpenProject(dialog.FileName);
            }
        }

        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            CurrentProject.Save(false);
        }

        private void saveAsMenuItem_Click(object sender, EventArgs e)
        {
            CurrentProject.Save(true);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !AskSaved();
        }

        #region Undo and redo
        /// <summary>
        /// After each edit: the project is unsaved and its state is recorded for undo.
        /// </summary>
        private void RecordEdit()
        {
            infoEdited = false;
            CurrentProject.Saved = false;
            history.OperationRecordCopy(CurrentProject);
            ShowUndoRedo();
        }

        private void ShowUndoRedo()
        {
            undoMenuItem.Enabled = history.canGoBack();
            redoMenuItem.Enabled = history.canGoForword();
        }

        private void undoMenuItem_Click(object sender, EventArgs e)
        {
            // Typing not yet recorded is undone first.
            if (infoEdited)
            {
                RecordEdit();
            }
            Restore(history.GoBack());
        }

        private void redoMenuItem_Click(object sender, EventArgs e)
        {
            Restore(history.GoForword());
        }

        /// <summary>
        /// A copy of the recorded state becomes the project, so that editing it leaves the
        /// history as it was; it keeps the current project's file.
        /// </summary>
        private void Restore(MyProject state)
        {
            if (state == null)
            {
                return;
            }
            MyProject p = new MyProject();
            p.MyCopy(state);
            p.FileName = CurrentProject.FileName;
            p.Saved = false;
            SetProject(p, false);
        }
        #endregion

        #region Showing the project
        /// <summary>
        /// Fills every tab from the project.
        /// </summary>
        private void ShowProject()
        {
            MyProject p = CurrentProject;
            bool was = filling;
            filling = true;
            ShowInfo();
            ShowCatalogueChoices();
            gridRooms.Rows.Clear();
            gridRoomIDUs.Rows.Clear();
            foreach (ProjectRoomData room in p.projectRoomManager.AllRooms)
            {
                UpdatedProjectRoom(room);
            }
            ShowIDUs();
            gridODUs.Rows.Clear();
            foreach (ProjectODUsData odu in p.projectODUsManager.ODUsList)
            {
                UpdatedOutdoor(odu);
            }
            gridChillers.Rows.Clear();
            for (int i = 0; i < p.projectChillerSystemManager.ChillerSystemCount(); i++)
            {
                UpdateChillerSystem(p.projectChillerSystemManager.GetChillerSystemByIndex(i));
            }
            ShowChillerRooms();
            ShowUndoRedo();
            filling = was;
        }

        /// <summary>
        /// The choices that depend on the project's conditions: indoor families, outdoor series
        /// and chiller series.
        /// </summary>
        private void ShowCatalogueChoices()
        {
            ShowFamilies();
            ShowODUSeries();
            ShowChillerSeries();
        }

        /// <summary>
        /// The grid row of an item (a room, unit or system) shows these values; without values the
        /// row is removed.
        /// </summary>
        private void ShowRow(DataGridView grid, object item, object[] values)
        {
            DataGridViewRow row = null;
            foreach (DataGridViewRow r in grid.Rows)
            {
                if (r.Tag == item)
                {
                    row = r;
                }
            }
            if (values == null)
            {
                if (row != null)
                {
                    grid.Rows.Remove(row);
                }
                return;
            }
            bool was = filling;
            filling = true;
            if (row == null)
            {
                row = grid.Rows[grid.Rows.Add()];
                row.Tag = item;
            }
            MyDataGridView myGrid = grid as MyDataGridView;
            for (int i = 0; i < values.Length; i++)
            {
                // MyDataGridView also shows the picture of a picked value.
                if (myGrid != null && values[i] != null)
                {
                    myGrid.SetCellValue(row.Index, i, values[i]);
                }
                else
                {
                    row.Cells[i].Value = values[i];
                }
            }
            filling = was;
        }

        /// <summary>
        /// The items of a check list, keeping the checks of those still there.
        /// </summary>
        private static void ShowItems(CheckedListBox box, IEnumerable items)
        {
            List<object> checkedItems = new List<object>();
            foreach (object item in box.CheckedItems)
            {
                checkedItems.Add(item);
            }
            box.Items.Clear();
            foreach (object item in items)
            {
                box.SetItemChecked(box.Items.Add(item), checkedItems.Contains(item));
            }
        }

        private static string Capacity(double standard)
        {
            return MyAppConfig.UnitConverter.ToCurrentCapacity(standard).ToString();
        }

        private static string Caption(string key, string unit)
        {
            return MyAppConfig.LanguagesManager.GetLanguageString(key) + " (" + unit + ")";
        }
        #endregion
    }
}
