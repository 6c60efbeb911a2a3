/*
 * Handles the chiller tab of MainForm: a series grid where quantities are typed, a checked list of
 * rooms no chiller system serves, and a grid of chiller systems. Select reads the quantities and
 * checked rooms, asks the chiller data set for fitting chiller IDs and adds a new system to the
 * project's manager. The client region refreshes one grid row and rebuilds the room list for a
 * given system.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MyCommonTools;
using SelectionCode;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The chiller tab: for the checked rooms, chillers of the series and quantities entered that
    /// together cover the rooms' loads at the leaving water temperature and the project's outdoor
    /// temperature make a chiller system.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Null when no row is current or its Tag is not a chiller system.
        /// </summary>
        private ProjectChillerSystemData CurrentChillerSystem
        {
            get { return (gridChillers.CurrentRow == null) ? null : gridChillers.CurrentRow.Tag as ProjectChillerSystemData; }
        }

        /// <summary>
        /// Rooms are shown by name, or by ID when the project no longer has that room; names and
        /// models are comma-joined.
        /// </summary>
        private object[] ChillerValues(ProjectChillerSystemData system)
        {
            List<string> rooms = new List<string>();
            foreach (string id in system.RoomIDs)
            {
                ProjectRoomData room = CurrentProject.projectRoomManager.GetProjectRoomByID(id);
                rooms.Add((room == null) ? id : room.Name);
            }
            return new object[] { system.Name, string.Join(",", rooms), string.Join(",", system.ODUmodels) };
        }

        /// <summary>
        /// One row a chiller series that fits the project, its quantity 0.
        /// </summary>
        private void ShowChillerSeries()
        {
            gridChillerSeries.Rows.Clear();
            foreach (ChillerODUseriesData series in MyAppConfig.deviceDataManager.GetChillerODUsSeries(CurrentProject))
            {
                SelectingODUTypeQtyData selecting = new SelectingODUTypeQtyData();
                selecting.Series = series;
                ShowRow(gridChillerSeries, selecting, new object[] { series.Series, 0 });
            }
        }

        /// <summary>
        /// The rooms no chiller system serves yet.
        /// </summary>
        private void ShowChillerRooms()
        {
            List<ProjectRoomData> rooms = new List<ProjectRoomData>();
            foreach (ProjectRoomData room in CurrentProject.projectRoomManager.AllRooms)
            {
                if (!CurrentProject.projectChillerSystemManager.isContainRoom(room))
                {
                    rooms.Add(room);
                }
            }
            ShowItems(checkedListBoxChillerRooms, rooms);
        }

        private void buttonSelectChiller_Click(object sender, EventArgs e)
        {
            List<SelectingODUTypeQtyData> selecting = new List<SelectingODUTypeQtyData>();
            foreach (DataGridViewRow row in gridChillerSeries.Rows)
            {
                SelectingODUTypeQtyData s = (SelectingODUTypeQtyData)row.Tag;
                // The parsed quantity is written straight into the row's Tag object; blank or
                // unparsable text gives 0, so that series is left out.
                int.TryParse(Convert.ToString(row.Cells[colChillerQty.Index].Value), out s.Qty);
                if (s.Qty > 0)
                {
                    selecting.Add(s);
                }
            }
            ProjectChillerSystemData system = new ProjectChillerSystemData(CurrentProject);
            // Loads are summed over the checked rooms: cooling loads 3.5 and 2.0 give 5.5.
            double cooling = 0, heating = 0, water;
            foreach (ProjectRoomData room in checkedListBoxChillerRooms.CheckedItems)
            {
                system.RoomIDs.Add(room.ID);
                cooling += room.DesignLoadCooling;
                heating += room.DesignLoadHeating;
            }
            // Without a positive quantity, a checked room or a numeric water temperature, nothing
            // happens and no message is shown.
            if (selecting.Count == 0 || system.RoomIDs.Count == 0 || !double.TryParse(textBoxLeavingWater.Text, out water))
            {
                return;
            }
            ChillerODUdataSet chillers = MyAppConfig.deviceDataManager.ChillerOutdoorUnits;
            // The entered water temperature is converted to the standard unit; the project's
            // cooling outdoor dry bulb comes along as the outdoor condition.
            List<string> ids = chillers.GetODUsIDbyTypeAndQty(CurrentProject, selecting, cooling, heating,
                MyAppConfig.UnitConverter.ToStandardTemperature(water), CurrentProject.CoolingOutdoorDB);
            if (ids.Count == 0)
            {
                MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("Message.MainForm.NoChillers"),
                    MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            foreach (string id in ids)
            {
                // One model per returned ID, so repeated IDs list the model more than once.
                system.ODUmodels.Add(chillers[id].Model);
            }
            CurrentProject.projectChillerSystemManager.AddChillerSystem(system);
            RecordEdit();
        }

        private void buttonDeleteChiller_Click(object sender, EventArgs e)
        {
            if (CurrentChillerSystem != null)
            {
                CurrentProject.projectChillerSystemManager.DelProjectChillerSystem(CurrentChillerSystem);
                RecordEdit();
            }
        }

        #region ProjectChillerSystemClient
        public void AddChillerSystem(ProjectChillerSystemData chillersystem)
        {
            UpdateChillerSystem(chillersystem);
        }

        public void UpdateChillerSystem(ProjectChillerSystemData chillersystem)
        {
            ShowRow(gridChillers, chillersystem, ChillerValues(chillersystem));
            ShowChillerRooms();
        }

        public void DeleteChillerSystem(ProjectChillerSystemData chillersystem)
        {
            // Null values instead of ChillerValues for the deleted system, then the room list is
            // rebuilt from the manager.
            ShowRow(gridChillers, chillersystem, null);
            ShowChillerRooms();
        }
        #endregion
    }
}
