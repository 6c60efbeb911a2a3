/*
 * Keeps a working copy of one central-control diagram, lets the user drag device pictures or
 * selected outdoor systems onto it, and on OK copies that work back into the project. Load
 * localizes the texts, then either copies the given diagram into WorkGraph or builds a new one
 * through NewGraph. StartGraph then fills the name box, binds WorkGraph to panelDraw and rebuilds
 * both side lists, so WorkGraph must exist before it runs. The three drag handlers share dragObj
 * and dragging from press to release, and each release marks the diagram changed and relists the
 * free systems. CentralCtrlSaved together with DialogResult decides whether closing asks before
 * discarding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MyCommonTools;
using SelectionCode;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// Editor of one central-control diagram. The left column lists the controllers (central
    /// mode) or BMS converters (BMS mode) the project's outdoor series take; the right column
    /// lists the outdoor systems not yet under any central control. Either is dragged onto the
    /// diagram in the middle (CentralCtrlGraph does the dropping). OK writes the diagram into the
    /// project; Cancel drops the changes.
    /// </summary>
    public partial class CentralCtrlForm : Form
    {
        /// <summary>
        /// Read for its outdoor systems, its other diagrams and the next free name, and written to
        /// only by OK.
        /// </summary>
        private MyProject CurrentProject;
        /// <summary>
        /// Besides being the target of OK, a non-null value keeps the mode fixed and is left out of
        /// the "used by another diagram" check in ResetFreeODUs.
        /// </summary>
        private CentralCtrlGraph OriginalGraph;   // the project's diagram being edited, or null
        private CentralCtrlGraph WorkGraph;       // the copy the user edits

        /// <summary>
        /// A List&lt;ProjectODUsData&gt; when the drag starts on pictureBoxODUs, else the
        /// CentralCtrlData or BMSconverterData held in the device picture's Tag; handed unchanged
        /// to WorkGraph on move and release.
        /// </summary>
        private object dragObj;
        /// <summary>
        /// Set only by a left press that found something to drag, so a press with no system
        /// selected starts nothing and the following move and release are ignored.
        /// </summary>
        private bool dragging;

        /// <summary>
        /// False once the diagram has changes not yet written into the project.
        /// </summary>
        public bool CentralCtrlSaved { get; set; }

        /// <summary>
        /// A null graph means a new diagram; CentralCtrlSaved starts true so closing an untouched
        /// form asks nothing.
        /// </summary>
        public CentralCtrlForm(MyProject proj, CentralCtrlGraph graph = null)
        {
            CurrentProject = proj;
            OriginalGraph = graph;
            CentralCtrlSaved = true;
            InitializeComponent();
            // Mono lays a dialog out again when a dialog it owned (the cable length) is
            // finalized, by then without its fonts; a closed dialog keeps its layout suspended.
            FormClosed += delegate { SuspendLayout(); };
        }

        private void CentralCtrlForm_Load(object sender, EventArgs e)
        {
            this.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CentralCtrl.Title");
            radioButtonCentral.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CentralCtrl.CentralMode");
            radioButtonBMS.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CentralCtrl.BMSMode");
            labelName.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CentralCtrl.Name");
            labelDevices.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CentralCtrl.Devices");
            labelFreeODUs.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CentralCtrl.FreeODUs");
            labelDragODUs.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CentralCtrl.DragODUs");
            buttonOK.Text = MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.OK");
            buttonCancel.Text = MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Cancel");
            // Button images come from the Picture folder under the startup path.
            buttonOK.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture\\System\\ButtonImg\\OK.png");
            buttonCancel.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture\\System\\ButtonImg\\Cancel.png");

            if (OriginalGraph != null)
            {
                // The copy gets the original's mode, name and model, then MyCopy fills in its
                // content, so edits leave OriginalGraph alone until OK.
                WorkGraph = new CentralCtrlGraph(this, CurrentProject, OriginalGraph.ControlMode, OriginalGraph.Name, OriginalGraph.ModelID);
                WorkGraph.MyCopy(OriginalGraph);
                // The kind of an existing diagram stays as it is.
                radioButtonCentral.Enabled = false;
                radioButtonBMS.Enabled = false;
                // Goes through SetModeChecked so checking the button does not fire the mode
                // handler.
                SetModeChecked(WorkGraph.ControlMode);
                StartGraph();
            }
            else
            {
                // A new diagram is a central controller one when any controller fits the
                // project, else a BMS one.
                int mode = (GetDevices(CentralCtrlGraph.CentralControlMode).Count > 0)
                    ? CentralCtrlGraph.CentralControlMode : CentralCtrlGraph.BMScontrolMode;
                SetModeChecked(mode);
                NewGraph(mode);
            }
        }

        private void SetModeChecked(int mode)
        {
            // Detached while setting Checked, because the handler would otherwise call NewGraph;
            // NewGraph itself calls this before falling back to BMS, and a live handler would then
            // build the fallback diagram twice.
            radioButtonCentral.CheckedChanged -= radioButtonMode_CheckedChanged;
            radioButtonBMS.CheckedChanged -= radioButtonMode_CheckedChanged;
            radioButtonCentral.Checked = (mode == CentralCtrlGraph.CentralControlMode);
            radioButtonBMS.Checked = (mode == CentralCtrlGraph.BMScontrolMode);
            radioButtonCentral.CheckedChanged += radioButtonMode_CheckedChanged;
            radioButtonBMS.CheckedChanged += radioButtonMode_CheckedChanged;
        }

        /// <summary>
        /// An empty diagram of the given kind, named with the project's next free name. A central
        /// controller diagram starts with the first controller that fits.
        /// </summary>
        private void NewGraph(int mode)
        {
            string name;
            string modelID = "";
            if (mode == CentralCtrlGraph.CentralControlMode)
            {
                // Only the name prefix differs between the two kinds; the BMS branch uses the BMS
                // server prefix.
                name = NewNameGen.GetNewName(CurrentProject, PrefixNameType.CentralController, 0);
                List<object> devices = GetDevices(mode);
                // With no fitting controller the user is told, the radio moves to BMS and a BMS
                // diagram is built instead; that call cannot loop since the BMS branch never
                // recurses.
                if (devices.Count == 0)
                {
                    MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("Message.CentralCtrl.NoController"),
                        MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetModeChecked(CentralCtrlGraph.BMScontrolMode);
                    NewGraph(CentralCtrlGraph.BMScontrolMode);
                    return;
                }
                // In central mode GetDevices returns only CentralCtrlData, so this cast holds.
                modelID = ((CentralCtrlData)devices[0]).ID;
            }
            else
            {
                name = NewNameGen.GetNewName(CurrentProject, PrefixNameType.ServerOfBMS, 0);
            }
            // modelID stays empty for a BMS diagram.
            WorkGraph = new CentralCtrlGraph(this, CurrentProject, mode, name, modelID);
            // An empty new diagram holds nothing to lose yet.
            CentralCtrlSaved = true;
            StartGraph();
        }

        private void StartGraph()
        {
            textBoxName.Text = WorkGraph.Name;
            WorkGraph.ShowBinding(panelDraw);
            ResetDevices();
            ResetFreeODUs();
            WorkGraph.ShowCtrlImage();
        }

        private void radioButtonMode_CheckedChanged(object sender, EventArgs e)
        {
            // Switching fires CheckedChanged on both buttons; the one being unchecked returns
            // here, so NewGraph runs once. An existing diagram's mode never changes.
            RadioButton rb = (RadioButton)sender;
            if (!rb.Checked || OriginalGraph != null)
                return;
            int mode = radioButtonCentral.Checked ? CentralCtrlGraph.CentralControlMode : CentralCtrlGraph.BMScontrolMode;
            if (WorkGraph != null && WorkGraph.ControlMode == mode)
                return;
            // Replaces WorkGraph with an empty diagram of the new kind; NewGraph resets
            // CentralCtrlSaved to true, so what was dropped before is gone without a prompt.
            NewGraph(mode);
        }

        /// <summary>
        /// The controllers (central mode) or converters (BMS mode) listed for the series of the
        /// project's outdoor systems, each once.
        /// </summary>
        private List<object> GetDevices(int mode)
        {
            // IDs are kept in order of first appearance, trimmed, with blanks and repeats dropped;
            // series A listing " C1","C2" and series B "C2","C3" give C1, C2, C3.
            List<string> ids = new List<string>();
            for (int i = 0; i < CurrentProject.projectODUsManager.ODUsCount; i++)
            {
                ProjectODUsData odu = CurrentProject.projectODUsManager.GetProjectOutdoorByIndex(i);
                // A system whose model or series is not found in the device data adds nothing.
                OutdoorUnitData od = MyAppConfig.deviceDataManager.OutdoorUnits[odu.ModelID];
                if (od == null)
                    continue;
                ODUseriesData series = MyAppConfig.deviceDataManager.ODUsSeries[od.SeriesID];
                if (series == null)
                    continue;
                List<List<string>> lists = new List<List<string>>();
                // BMS mode merges three converter lists of the series; a null list is skipped.
                if (mode == CentralCtrlGraph.CentralControlMode)
                {
                    lists.Add(series.CentralCtrlIDs);
                }
                else
                {
                    lists.Add(series.CentralConverterIDs);
                    lists.Add(series.BacNetConverterIDs);
                    lists.Add(series.LonworksConverterIDs);
                }
                foreach (List<string> l in lists)
                {
                    if (l == null)
                        continue;
                    foreach (string id in l)
                    {
                        string t = id.Trim();
                        if (t.Length > 0 && !ids.Contains(t))
                            ids.Add(t);
                    }
                }
            }
            // IDs without device data are dropped, so the result can be shorter than ids; it holds
            // only one device type per mode, which the casts in ResetDevices and NewGraph rely on.
            List<object> devices = new List<object>();
            foreach (string id in ids)
            {
                if (mode == CentralCtrlGraph.CentralControlMode)
                {
                    CentralCtrlData c = MyAppConfig.deviceDataManager.CentralCtrls[id];
                    if (c != null)
                        devices.Add(c);
                }
                else
                {
                    BMSconverterData b = MyAppConfig.deviceDataManager.BMSconverters[id];
                    if (b != null)
                        devices.Add(b);
                }
            }
            return devices;
        }

        /// <summary>
        /// One picture per device, with its model under it; the picture is what is dragged.
        /// </summary>
        private void ResetDevices()
        {
            // Old pictures' images are disposed before the boxes are cleared away.
            foreach (Control c in flowLayoutPanelDevices.Controls)
            {
                PictureBox old = c as PictureBox;
                if (old != null && old.Image != null)
                {
                    old.Image.Dispose();
                    // the removed box may still be painted
                    old.Image = null;
                }
            }
            flowLayoutPanelDevices.Controls.Clear();
            // Each device adds two controls, a picture and then a 90-wide label, so the top-down
            // panel shows the model under its picture.
            foreach (object dev in GetDevices(WorkGraph.ControlMode))
            {
                string model;
                string picture;
                CentralCtrlData cc = dev as CentralCtrlData;
                if (cc != null)
                {
                    model = cc.Model;
                    picture = cc.PictureFile;
                }
                else
                {
                    // Anything not a CentralCtrlData here comes from the BMS branch of GetDevices.
                    BMSconverterData bc = (BMSconverterData)dev;
                    model = bc.Model;
                    picture = bc.PictureFile;
                }
                PictureBox pb = new PictureBox();
                pb.Size = new Size(90, 60);
                pb.SizeMode = PictureBoxSizeMode.Zoom;
                pb.BorderStyle = BorderStyle.FixedSingle;
                // PictureFile is appended straight after "\Picture", with no separator added here.
                pb.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture" + picture);
                // Drag_MouseDown reads this Tag as the object being dragged.
                pb.Tag = dev;
                pb.Cursor = Cursors.Hand;
                // Shares the handlers with pictureBoxODUs; Drag_MouseDown tells the two apart by
                // sender.
                pb.MouseDown += new MouseEventHandler(Drag_MouseDown);
                pb.MouseMove += new MouseEventHandler(Drag_MouseMove);
                pb.MouseUp += new MouseEventHandler(Drag_MouseUp);
                toolTipDevices.SetToolTip(pb, model);
                flowLayoutPanelDevices.Controls.Add(pb);

                Label lb = new Label();
                lb.Text = model;
                lb.Size = new Size(90, 30);
                lb.TextAlign = ContentAlignment.TopCenter;
                flowLayoutPanelDevices.Controls.Add(lb);
            }
        }

        /// <summary>
        /// Lists the outdoor systems not under any central control: neither in another diagram
        /// of the project nor in the one being edited.
        /// </summary>
        public void ResetFreeODUs()
        {
            // Rebuilt from scratch at start and after every drop.
            listBoxODUs.Items.Clear();
            for (int i = 0; i < CurrentProject.projectODUsManager.ODUsCount; i++)
            {
                ProjectODUsData odu = CurrentProject.projectODUsManager.GetProjectOutdoorByIndex(i);
                // Systems in the working copy are skipped first; the original diagram is then left
                // out of the check, since the copy stands for it, so a system taken out of the
                // copy shows as free again.
                if (WorkGraph != null && WorkGraph.isContainODU(odu))
                    continue;
                bool used = false;
                foreach (CentralCtrlGraph g in CurrentProject.CentralCtrls)
                {
                    if (g != OriginalGraph && g.isContainODU(odu))
                    {
                        used = true;
                        break;
                    }
                }
                if (!used)
                    listBoxODUs.Items.Add(new ODUitem(odu));
            }
            // Clearing the items also cleared the selection, so after a rebuild this removes the
            // drag picture.
            UpdateDragPicture();
        }

        private void UpdateDragPicture()
        {
            // The previous image is disposed before anything replaces it.
            if (pictureBoxODUs.Image != null)
            {
                pictureBoxODUs.Image.Dispose();
                pictureBoxODUs.Image = null;
            }
            // Only the first selected system's model picture is shown, though every selected
            // system is dragged.
            ODUitem first = (listBoxODUs.SelectedItems.Count > 0) ? (ODUitem)listBoxODUs.SelectedItems[0] : null;
            if (first == null)
                return;
            OutdoorUnitData od = MyAppConfig.deviceDataManager.OutdoorUnits[first.ODU.ModelID];
            if (od != null)
                pictureBoxODUs.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture" + od.PictureFile);
        }

        private void listBoxODUs_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDragPicture();
        }

        #region Dragging onto the diagram

        private void Drag_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || WorkGraph == null)
                return;
            if (sender == pictureBoxODUs)
            {
                // All selected systems are dragged together as one list.
                List<ProjectODUsData> odus = new List<ProjectODUsData>();
                foreach (object item in listBoxODUs.SelectedItems)
                    odus.Add(((ODUitem)item).ODU);
                if (odus.Count == 0)
                    return;
                dragObj = odus;
                WorkGraph.SetDragFromODUs(true);
            }
            else
            {
                dragObj = ((PictureBox)sender).Tag;
                WorkGraph.SetDragFromODUs(false);
            }
            dragging = true;
        }

        private void Drag_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves are forwarded only while the left button stays down.
            if (!dragging || e.Button != MouseButtons.Left)
                return;
            WorkGraph.DragPicMouseMove(dragObj, sender, e);
        }

        private void Drag_MouseUp(object sender, MouseEventArgs e)
        {
            if (!dragging)
                return;
            // Cleared first so a later stray release does nothing.
            dragging = false;
            // Where the pointer is: Mono garbles the release's Y when the release is left of the picture.
            Point at = ((Control)sender).PointToClient(Control.MousePosition);
            // The event is rebuilt with the recomputed position and the other fields copied from
            // the original one.
            WorkGraph.DragMouseUp(dragObj, sender, new MouseEventArgs(e.Button, e.Clicks, at.X, at.Y, e.Delta));
            dragObj = null;
            // Any release after a drag marks the diagram changed, whether or not WorkGraph used
            // the drop.
            CentralCtrlSaved = false;
            // Systems that went onto the diagram drop out of the free list.
            ResetFreeODUs();
        }

        #endregion

        /// <summary>
        /// Writes the edited diagram into the project: over the diagram it was opened with, or
        /// as a new one.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A blank name keeps the diagram's current name.
            string name = textBoxName.Text.Trim();
            if (name.Length > 0)
                WorkGraph.Name = name;
            if (OriginalGraph != null)
            {
                // Copying into the existing object keeps the project's own reference to that
                // diagram.
                OriginalGraph.MyCopy(WorkGraph);
                CurrentProject.UpdateCentralCtrlGraph(OriginalGraph);
            }
            else
            {
                // A new diagram is added as the WorkGraph object itself and becomes OriginalGraph.
                CurrentProject.CentralCtrls.Add(WorkGraph);
                OriginalGraph = WorkGraph;
                CurrentProject.UpdateCentralCtrlGraph(WorkGraph);
            }
            CurrentProject.Saved = false;
            // Both this and DialogResult.OK make FormClosing skip its prompt.
            CentralCtrlSaved = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void CentralCtrlForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when the form closes without OK and has unsaved changes: a drop followed
            // by Cancel asks, an untouched form does not; any answer but Yes keeps the form open.
            if (DialogResult != DialogResult.OK && !CentralCtrlSaved)
            {
                DialogResult answer = MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("Message.CentralCtrl.DiscardChanges"),
                    MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
            if (pictureBoxODUs.Image != null)
                pictureBoxODUs.Image.Dispose();
        }

        /// <summary>
        /// A list entry showing a system by name and model.
        /// </summary>
        private class ODUitem
        {
            /// <summary>
            /// The ListBox shows an item through ToString: a system named "A" with model "M" reads
            /// "A (M)".
            /// </summary>
            public ProjectODUsData ODU;
            public ODUitem(ProjectODUsData odu)
            {
                ODU = odu;
            }
            public override string ToString()
            {
                return ODU.Name + " (" + ODU.Model + ")";
            }
        }
    }
}
