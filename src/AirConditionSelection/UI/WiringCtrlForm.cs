/*
 * Edits the controller setup of one indoor unit in the wiring graph. The constructor stores the
 * node and its unit. Load localizes the texts, looks up the unit's model data and fills the
 * controller combo, and for group nodes the group controller combo, keeping the model IDs in two
 * lists whose order matches the combo items. OK maps the selected indices back through those
 * lists, writes the unit's controller and independence flag, gives the group controller to the
 * matching nodes of the graph, and marks the project unsaved when one can be reached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MyCommonTools;
using SelectionCode;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// Controller settings of one indoor unit in the wiring diagram: its own controller (wired
    /// or wireless, from the models the unit takes), whether a group member keeps a controller
    /// of its own, and the wired controller that drives its group.
    /// </summary>
    public partial class WiringCtrlForm : Form
    {
        private WiringNode CurrentNode;
        private ProjectIDUsData CurrentIDU;
        /// <summary>
        /// Set in Load from the unit's ModelID; the fill code checks it for null and leaves both
        /// combos empty then.
        /// </summary>
        private IndoorUnitData IndoorData;

        // Controller IDs in the order of comboBoxController's items, and group controller IDs in
        // the order of comboBoxGroupCtrl's items.
        private List<string> ctrlIDs = new List<string>();
        private List<string> groupCtrlIDs = new List<string>();

        /// <summary>
        /// Only stores the node and its unit; Load reads them, so the form must be built before it
        /// is shown.
        /// </summary>
        public WiringCtrlForm(WiringNode node)
        {
            CurrentNode = node;
            CurrentIDU = node.CurrentIDU;
            InitializeComponent();
        }

        private void WiringCtrlForm_Load(object sender, EventArgs e)
        {
            this.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.WiringCtrl.Title");
            labelIDU.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.WiringCtrl.IDU");
            labelController.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.WiringCtrl.Controller");
            checkBoxIndependent.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.WiringCtrl.Independent");
            labelGroupCtrl.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.WiringCtrl.GroupController");
            buttonOK.Text = MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.OK");
            buttonCancel.Text = MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Cancel");
            buttonOK.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture\\System\\ButtonImg\\OK.png");
            buttonCancel.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture\\System\\ButtonImg\\Cancel.png");

            // With no unit, OK is disabled because buttonOK_Click reads CurrentIDU without a
            // check; the combos stay empty.
            if (CurrentIDU == null)
            {
                buttonOK.Enabled = false;
                return;
            }
            IndoorData = MyAppConfig.deviceDataManager.IndoorUnits[CurrentIDU.ModelID];
            labelIDUval.Text = CurrentIDU.Name + "  (" + CurrentIDU.Model + ")";

            // Wired models first, then wireless, each shown by its model name.
            comboBoxController.Items.Clear();
            ctrlIDs.Clear();
            // Duplicate IDs are skipped so each list index equals its combo index. For example,
            // wired [A,B] and wireless [B,C] give IDs A,B,C at indices 0,1,2.
            if (IndoorData != null)
            {
                foreach (string id in IndoorData.WiredCtrlModelID)
                {
                    WiredCtrlData wc = MyAppConfig.deviceDataManager.WiredCtrls[id];
                    if (wc != null && !ctrlIDs.Contains(id))
                    {
                        ctrlIDs.Add(id);
                        comboBoxController.Items.Add(wc.Model);
                    }
                }
                foreach (string id in IndoorData.WirelessCtrlModelID)
                {
                    WirelessCtrlData wl = MyAppConfig.deviceDataManager.WirelessCtrls[id];
                    if (wl != null && !ctrlIDs.Contains(id))
                    {
                        ctrlIDs.Add(id);
                        comboBoxController.Items.Add(wl.Model);
                    }
                }
            }
            // A saved controller that is no longer offered falls back to the first entry. With no
            // entries the index stays -1, which leaves the combo with no selection.
            int index = ctrlIDs.IndexOf(CurrentIDU.ControllerID);
            if (index < 0 && ctrlIDs.Count > 0)
                index = 0;
            comboBoxController.SelectedIndex = index;

            // Only a group member can do without a controller of its own, and only a group has
            // a group controller.
            checkBoxIndependent.Enabled = CurrentNode.IsGroupCtrl;
            // A unit outside a group always shows as independent, so the box is checked but cannot
            // be changed.
            checkBoxIndependent.Checked = !CurrentNode.IsGroupCtrl || CurrentIDU.isIndependentCtrl;

            comboBoxGroupCtrl.Items.Clear();
            groupCtrlIDs.Clear();
            if (CurrentNode.IsGroupCtrl && IndoorData != null)
            {
                foreach (string id in IndoorData.WiredCtrlModelID)
                {
                    WiredCtrlData wc = MyAppConfig.deviceDataManager.WiredCtrls[id];
                    if (wc != null && !groupCtrlIDs.Contains(id))
                    {
                        groupCtrlIDs.Add(id);
                        comboBoxGroupCtrl.Items.Add(wc.Model);
                    }
                }
                // Same fallback as for the unit's controller: an unknown or empty saved group
                // model selects the first wired model.
                int gi = groupCtrlIDs.IndexOf(CurrentNode.GroupCtrlModelID);
                if (gi < 0 && groupCtrlIDs.Count > 0)
                    gi = 0;
                comboBoxGroupCtrl.SelectedIndex = gi;
            }
            comboBoxGroupCtrl.Enabled = CurrentNode.IsGroupCtrl && groupCtrlIDs.Count > 0;
            // Sets the enabled state directly after the box is set, so the combo matches the box
            // however the box reached its value.
            comboBoxController.Enabled = checkBoxIndependent.Checked && ctrlIDs.Count > 0;
        }

        /// <summary>
        /// Applies the same rule as the end of Load whenever the user toggles the box.
        /// </summary>
        private void checkBoxIndependent_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxController.Enabled = checkBoxIndependent.Checked && ctrlIDs.Count > 0;
        }

        /// <summary>
        /// Writes the choice into the project: the unit's controller and independence, and the
        /// group controller into every member of the unit's group.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The bounds check covers an empty combo, where SelectedIndex is -1, and leaves
            // ControllerID unchanged then.
            if (comboBoxController.SelectedIndex >= 0 && comboBoxController.SelectedIndex < ctrlIDs.Count)
            {
                CurrentIDU.ControllerID = ctrlIDs[comboBoxController.SelectedIndex];
            }
            if (CurrentNode.IsGroupCtrl)
            {
                // The flag is written only for group members; for other units it keeps its stored
                // value.
                CurrentIDU.isIndependentCtrl = checkBoxIndependent.Checked;
                if (comboBoxGroupCtrl.SelectedIndex >= 0 && comboBoxGroupCtrl.SelectedIndex < groupCtrlIDs.Count)
                {
                    string groupCtrl = groupCtrlIDs[comboBoxGroupCtrl.SelectedIndex];
                    WiringGraph graph = CurrentNode.WholeGraph;
                    if (graph != null && graph.IndoorList != null)
                    {
                        // Every group node with the same GroupCtrlNum gets the model. For example,
                        // three nodes with GroupCtrlNum 2 all take the chosen ID, so one group
                        // keeps one controller model.
                        foreach (WiringNode n in graph.IndoorList)
                        {
                            if (n.IsGroupCtrl && n.GroupCtrlNum == CurrentNode.GroupCtrlNum)
                                n.GroupCtrlModelID = groupCtrl;
                        }
                    }
                    else
                    {
                        // Without the graph's indoor list, only this node is updated.
                        CurrentNode.GroupCtrlModelID = groupCtrl;
                    }
                }
            }
            // The project is reached through graph, outdoor unit and project; a null at any step
            // skips the update and the unsaved flag.
            MyProject project = (CurrentNode.WholeGraph != null && CurrentNode.WholeGraph.CurrentOutdoor != null)
                ? CurrentNode.WholeGraph.CurrentOutdoor.CurrentProject : null;
            if (project != null)
            {
                project.projectIDUsManager.UpdatedIndoor(CurrentIDU);
                project.Saved = false;
            }
            // Lets the caller that opened the dialog see that the changes were written.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancel writes nothing; all changes happen only in buttonOK_Click.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
