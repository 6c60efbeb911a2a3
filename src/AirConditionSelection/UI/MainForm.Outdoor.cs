/*
 * Builds outdoor systems from indoor units that have no system yet and shows them in a grid, one
 * row per system, tagged with the system object. The user checks free indoor units, picks a series
 * and a maximum combination, and the project proposes an outdoor model. A new system is added only
 * if the connection check passes, and then the edit is recorded for undo. Row refreshes come back
 * through the client methods at the end. The current row decides which system the switch button
 * names and whose check messages appear in the text box.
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
    /// The outdoor units tab: an outdoor system is selected for checked free indoor units
    /// (MyProject.SelectOutdoorForIDUs) and taken only when it passes the connection check; the
    /// current system is switched with ODUnamesList and shows its check's messages.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// This is null when the grid has no current row, or when that row's tag is not a system.
        /// </summary>
        private ProjectODUsData CurrentODU
        {
            get { return (gridODUs.CurrentRow == null) ? null : gridODUs.CurrentRow.Tag as ProjectODUsData; }
        }

        private static object[] ODUValues(ProjectODUsData odu)
        {
            List<string> names = new List<string>();
            foreach (ProjectIDUsData idu in odu.GetIndoorList())
            {
                names.Add(idu.Name);
            }
            // The six values follow the grid's column order. The indoor names are joined with
            // commas, so units IDU1 and IDU2 show as "IDU1,IDU2". Capacities are converted into
            // the current unit.
            return new object[] { odu.Name, odu.Model, string.Join(",", names), odu.CoolingCombination,
                Capacity(odu.ActualCoolingCapacity), Capacity(odu.ActualHeatingCapacity) };
        }

        private void ShowFreeIDUs()
        {
            // ShowItems keeps the checks on units that are still free, so refreshing the list does
            // not lose what the user picked.
            ShowItems(checkedListBoxFreeIDUs, CurrentProject.projectIDUsManager.GetFreeIDUs());
        }

        private void ShowODUSeries()
        {
            object selected = comboBoxODUSeries.SelectedItem;
            comboBoxODUSeries.Items.Clear();
            comboBoxODUSeries.Items.AddRange(MyAppConfig.deviceDataManager.GetAllODUsSeries(CurrentProject).ToArray());
            // The earlier series stays selected if it is still among the new ones. Otherwise the
            // first series is taken, so a non-empty list always has a selection.
            comboBoxODUSeries.SelectedItem = selected;
            if (comboBoxODUSeries.SelectedIndex < 0 && comboBoxODUSeries.Items.Count > 0)
            {
                comboBoxODUSeries.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The combinations of the series' capacity table (the largest first); the largest is chosen.
        /// </summary>
        private void comboBoxODUSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            ODUseriesData series = comboBoxODUSeries.SelectedItem as ODUseriesData;
            ODUheatingHeaderData header = (series == null) ? null : MyAppConfig.deviceDataManager.ODUheatingHeader[series.SeriesID];
            comboBoxMaxCombination.Items.Clear();
            // A series with no capacity table, or no series at all, leaves the combination list
            // empty. This makes buttonSelectODU_Click stop early.
            if (header != null)
            {
                foreach (double c in header.Combinations)
                {
                    comboBoxMaxCombination.Items.Add(c);
                }
                comboBoxMaxCombination.SelectedIndex = 0;
            }
        }

        private void buttonSelectODU_Click(object sender, EventArgs e)
        {
            ODUseriesData series = comboBoxODUSeries.SelectedItem as ODUseriesData;
            List<ProjectIDUsData> idus = new List<ProjectIDUsData>();
            foreach (ProjectIDUsData idu in checkedListBoxFreeIDUs.CheckedItems)
            {
                idus.Add(idu);
            }
            // Nothing is selected unless a series, at least one checked indoor unit and a maximum
            // combination are all present.
            if (series == null || idus.Count == 0 || comboBoxMaxCombination.SelectedItem == null)
            {
                return;
            }
            // The chosen combination is a double rounded to an int, so 130.0 gives 130. The whole
            // list of combinations is passed to the check as well.
            int maxcomb = Convert.ToInt32(comboBoxMaxCombination.SelectedItem);
            List<double> combinations = new List<double>();
            foreach (double c in comboBoxMaxCombination.Items)
            {
                combinations.Add(c);
            }
            // The proposed model name is looked up in the catalogue. An unknown model gives null,
            // and then nothing is added and no message is shown.
            OutdoorUnitData od = MyAppConfig.deviceDataManager.OutdoorUnits.GetDataByModel(
                CurrentProject.SelectOutdoorForIDUs(series.SeriesID, maxcomb.ToString(), idus));
            if (od == null)
            {
                return;
            }
            string errorInfo = "";
            // A failing check shows its messages as a warning and adds nothing, so the project and
            // undo history stay as they were.
            if (!new AbstractIDUconnODU(od, idus, combinations).CheckConnIsOK(ref errorInfo, maxcomb, CurrentProject.SelectingCondition))
            {
                MessageBox.Show(errorInfo, MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ProjectODUsData odu = new ProjectODUsData(CurrentProject);
            odu.Name = NewNameGen.GetNewName(CurrentProject, PrefixNameType.Outdoor);
            odu.ModelID = od.ModelID;
            odu.MaxCombination = maxcomb;
            // The system is added before the units are attached. The indoor and outdoor updates
            // after the attaching let the grids show the new connections. RecordEdit then stores
            // the finished state as one undo step.
            CurrentProject.projectODUsManager.AddProjectOutdoor(odu);
            foreach (ProjectIDUsData idu in idus)
            {
                odu.AddIndoorUnit(idu);
            }
            foreach (ProjectIDUsData idu in idus)
            {
                CurrentProject.projectIDUsManager.UpdatedIndoor(idu);
            }
            CurrentProject.projectODUsManager.UpdatedProjectOutdoor(odu);
            RecordEdit();
        }

        private void buttonDeleteODU_Click(object sender, EventArgs e)
        {
            // The edit is recorded only when the manager reports that it removed the system.
            if (CurrentODU != null && CurrentProject.projectODUsManager.DelProjectOutdoor(CurrentODU))
            {
                RecordEdit();
            }
        }

        /// <summary>
        /// ODUnamesList opens under the button with the project's systems; the one picked becomes
        /// the current system.
        /// </summary>
        private void buttonSwitchODU_Click(object sender, EventArgs e)
        {
            if (CurrentODU == null)
            {
                return;
            }
            ODUnamesList list = new ODUnamesList(CurrentProject.projectODUsManager.ODUsList, CurrentODU);
            // The list opens directly below the button, in screen coordinates.
            list.Location = buttonSwitchODU.PointToScreen(new Point(0, buttonSwitchODU.Height));
            list.ShowDialog(this);
            foreach (DataGridViewRow row in gridODUs.Rows)
            {
                // The current row moves to the system picked in the list, which raises
                // SelectionChanged and so ShowCurrentODU. If the pick matches no row, the current
                // row stays.
                if (row.Tag == ODUnamesList.SelectedODU)
                {
                    gridODUs.CurrentCell = row.Cells[0];
                }
            }
        }

        private void gridODUs_SelectionChanged(object sender, EventArgs e)
        {
            ShowCurrentODU();
        }

        /// <summary>
        /// The current system's name on the switch, and what its connection check finds.
        /// </summary>
        private void ShowCurrentODU()
        {
            ProjectODUsData odu = CurrentODU;
            OutdoorUnitData od = (odu == null) ? null : MyAppConfig.deviceDataManager.OutdoorUnits[odu.ModelID];
            string errorInfo = "";
            if (od != null)
            {
                // The check runs only to collect its messages, so its result is ignored and no
                // combination list is given. The text box is empty when there is no system or its
                // model is not in the catalogue.
                new AbstractIDUconnODU(od, odu.GetIndoorList(), new List<double>()).CheckConnIsOK(ref errorInfo, odu.MaxCombination, CurrentProject.SelectingCondition);
            }
            buttonSwitchODU.Text = (odu == null) ? "" : odu.Name;
            textBoxODUCheck.Text = errorInfo;
        }

        #region ProjectOutdoorClient
        public void AddOutdoor(ProjectODUsData outd)
        {
            UpdatedOutdoor(outd);
        }

        /// <summary>
        /// The units of a deleted system are free again.
        /// </summary>
        public void DelOutdoor(ProjectODUsData outd)
        {
            // Passing no values removes the system's row. The indoor units are then shown again
            // and the check text is refreshed for whatever row is now current.
            ShowRow(gridODUs, outd, null);
            ShowIDUs();
            ShowCurrentODU();
        }

        public void UpdatedOutdoor(ProjectODUsData outd)
        {
            ShowRow(gridODUs, outd, ODUValues(outd));
            ShowCurrentODU();
        }
        #endregion
    }
}
