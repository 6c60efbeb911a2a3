using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using MyCommonTools;
using SelectionCode;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The indoor units tab: for each room a family (picked from the grid's MyListBox) and a
    /// quantity, from which the smallest models that cover the room's loads are chosen; below,
    /// the project's indoor units, whose data DetailDataOfIDU shows.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The families that fit the project by their text "series-family", the name
        /// IndoorUnitSet.GetMinQtyOfIDUs takes.
        /// </summary>
        private Dictionary<string, IndFamilyData> families = new Dictionary<string, IndFamilyData>();

        private static string FamilyText(IndFamilyData family)
        {
            IDUsSeriesData series = MyAppConfig.deviceDataManager.IDUsSeries[family.IDUsSeriesID];
            return ((series == null) ? "" : series.Series) + "-" + family.FamilyStr;
        }

        private void ShowFamilies()
        {
            families.Clear();
            Hashtable pictures = new Hashtable();
            foreach (IndFamilyData f in MyAppConfig.deviceDataManager.GetIDUsFamily(CurrentProject))
            {
                families[FamilyText(f)] = f;
                pictures[FamilyText(f)] = ShowPicture.LoadImage(Application.StartupPath + "\\Picture" + f.PicFile);
            }
            gridRoomIDUs.SetComboxTexts(colIDUFamily.Name, pictures);
            // MyDataGridView has no list for a column it was given no texts for.
            colIDUFamily.Visible = families.Count > 0;
        }

        /// <summary>
        /// A room with its loads, the family of its first indoor unit, their number and models.
        /// </summary>
        private static object[] RoomIDUsValues(ProjectRoomData room)
        {
            string family = null, models = "";
            for (int i = 0; i < room.IDUsCount; i++)
            {
                ProjectIDUsData idu = room.GetIndoorByIndex(i);
                IndoorUnitData iu = (idu == null) ? null : MyAppConfig.deviceDataManager.IndoorUnits[idu.ModelID];
                if (iu != null)
                {
                    IndFamilyData f = MyAppConfig.deviceDataManager.IDUsFamily[iu.FamilyID];
                    family = family ?? ((f == null) ? null : FamilyText(f));
                    models += ((models.Length > 0) ? "," : "") + idu.Model;
                }
            }
            return new object[] { room.Name, Capacity(room.DesignLoadCooling), Capacity(room.DesignLoadHeating), family, room.IDUsCount, models };
        }

        private static object[] IDUValues(ProjectIDUsData idu)
        {
            bool known = MyAppConfig.deviceDataManager.IndoorUnits[idu.ModelID] != null;
            return new object[] { idu.Name, idu.Model, (idu.Room == null) ? "" : idu.Room.Name,
                (idu.ConnectedODU == null) ? "" : idu.ConnectedODU.Name,
                known ? Capacity(idu.ActualCoolingCapacity) : "", known ? Capacity(idu.ActualHeatingCapacity) : "" };
        }

        private void ShowIDUs()
        {
            gridIDUs.Rows.Clear();
            for (int i = 0; i < CurrentProject.projectIDUsManager.IDUsCount; i++)
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByIndex(i);
                ShowRow(gridIDUs, idu, IDUValues(idu));
            }
            ShowFreeIDUs();
        }

        /// <summary>
        /// A picked family takes the quantity the catalogue computes for the room's loads; a
        /// quantity entered is kept when it is not below that.
        /// </summary>
        private void gridRoomIDUs_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (filling || e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = gridRoomIDUs.Rows[e.RowIndex];
            ProjectRoomData room = (ProjectRoomData)row.Tag;
            string text = Convert.ToString(row.Cells[colIDUFamily.Index].Value);
            IndFamilyData family;
            int min = int.MaxValue, qty;
            if (families.TryGetValue(text, out family))
            {
                min = MyAppConfig.deviceDataManager.IndoorUnits.GetMinQtyOfIDUs(CurrentProject, text, room.DesignLoadCooling, room.DesignLoadHeating, 0);
            }
            if (min == int.MaxValue)
            {
                ShowRow(gridRoomIDUs, room, RoomIDUsValues(room));
                return;
            }
            int.TryParse(Convert.ToString(row.Cells[colIDUQty.Index].Value), out qty);
            SelectIDUs(room, family, (e.ColumnIndex == colIDUFamily.Index || qty < min) ? min : qty);
        }

        /// <summary>
        /// The room's indoor units are replaced by qty units of the family that together cover
        /// its loads.
        /// </summary>
        private void SelectIDUs(ProjectRoomData room, IndFamilyData family, int qty)
        {
            SelectingFamilyQtyData selecting = new SelectingFamilyQtyData();
            selecting.Family = family;
            selecting.Qty = qty;
            List<string> models = MyAppConfig.deviceDataManager.IndoorUnits.GetIDUsIDbyFamilyAndQty(CurrentProject,
                new List<SelectingFamilyQtyData> { selecting }, room.DesignLoadCooling, room.DesignLoadHeating, 0);
            if (models.Count == 0)
            {
                ShowRow(gridRoomIDUs, room, RoomIDUsValues(room));
                return;
            }
            ProjectIDUsManager manager = CurrentProject.projectIDUsManager;
            foreach (string id in new List<string>(room.IDUsIDsList))
            {
                manager.DelProjectIndoorByID(id);
            }
            foreach (string modelID in models)
            {
                ProjectIDUsData idu = new ProjectIDUsData(CurrentProject);
                idu.Name = NewNameGen.GetNewName(CurrentProject, PrefixNameType.Indoor);
                idu.ModelID = modelID;
                idu.CoolingIndoorDB = room.CoolingIndoorDB;
                idu.CoolingIndoorWB = room.CoolingIndoorWB;
                idu.HeatingIndoorDB = room.HeatingIndoorDB;
                idu.HeatingIndoorWB = room.HeatingIndoorWB;
                manager.AddProjectIndoor(idu);
                room.AddIndoorUnit(idu);
                manager.UpdatedIndoor(idu);
            }
            CurrentProject.projectRoomManager.UpdatedProjectRoom(room);
            RecordEdit();
        }

        private void buttonIDUDetails_Click(object sender, EventArgs e)
        {
            ProjectIDUsData idu = (gridIDUs.CurrentRow == null) ? null : gridIDUs.CurrentRow.Tag as ProjectIDUsData;
            IndoorUnitData data = (idu == null) ? null : MyAppConfig.deviceDataManager.IndoorUnits[idu.ModelID];
            if (data != null)
            {
                new DetailDataOfIDU(data).ShowDialog(this);
            }
        }

        #region ProjectIndoorClient
        public void AddProjectIndoor(ProjectIDUsData ind)
        {
            UpdatedProjectIndoor(ind);
        }

        /// <summary>
        /// A deleted unit also leaves its outdoor system, which does not tell of it.
        /// </summary>
        public void DelProjectIndoor(ProjectIDUsData ind)
        {
            ShowRow(gridIDUs, ind, null);
            ShowFreeIDUs();
            foreach (ProjectODUsData odu in CurrentProject.projectODUsManager.ODUsList)
            {
                UpdatedOutdoor(odu);
            }
        }

        /// <summary>
        /// A copy of the project made for the undo history shares this window with the project
        /// and tells of its own units while it is made: only the shown project's units are shown.
        /// </summary>
        public void UpdatedProjectIndoor(ProjectIDUsData ind)
        {
            if (CurrentProject.projectIDUsManager.GetProjectIndoorByID(ind.ID) != ind)
            {
                return;
            }
            ShowRow(gridIDUs, ind, IDUValues(ind));
            ShowFreeIDUs();
        }
        #endregion
    }
}
