/*
 * Shows the project's rooms in gridRooms and writes cell edits back to them. Button clicks add or
 * delete rooms through projectRoomManager and record an edit. The ProjectRoomClient methods redraw
 * a room in gridRooms and gridRoomIDUs and refresh the chiller rooms. Areas and loads are
 * converted between the configured unit and the stored standard unit.
 */
using System;
using System.Windows.Forms;
using MyCommonTools;
using SelectionCode;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The rooms tab: rooms with their areas and design loads, in the configured units.
    /// </summary>
    public partial class MainForm
    {
        private ProjectRoomData CurrentRoom
        {
            // Null when there is no current row or its Tag holds no room.
            get { return (gridRooms.CurrentRow == null) ? null : gridRooms.CurrentRow.Tag as ProjectRoomData; }
        }

        private static object[] RoomValues(ProjectRoomData room)
        {
            // Area in the current unit rounded to 2 decimals, e.g. 12.3456 shows as 12.35.
            return new object[] { room.Name, Math.Round(MyAppConfig.UnitConverter.ToCurrentArea(room.Area), 2),
                Capacity(room.DesignLoadCooling), Capacity(room.DesignLoadHeating) };
        }

        private void buttonAddRoom_Click(object sender, EventArgs e)
        {
            ProjectRoomData room = new ProjectRoomData(CurrentProject, NewNameGen.GetNewName(CurrentProject, PrefixNameType.Room));
            CurrentProject.projectRoomManager.AddProjectRoom(room);
            RecordEdit();
        }

        private void buttonDeleteRoom_Click(object sender, EventArgs e)
        {
            // An edit is recorded only when the manager reports the room deleted.
            if (CurrentRoom != null && CurrentProject.projectRoomManager.DelProjectRoomByID(CurrentRoom.ID))
            {
                RecordEdit();
            }
        }

        /// <summary>
        /// An entry is taken when it is a new free name or a new number not below 0; the room is
        /// shown again either way.
        /// </summary>
        private void gridRooms_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing is done while filling is set, or for the header row (RowIndex -1).
            if (filling || e.RowIndex < 0)
            {
                return;
            }
            ProjectRoomData room = (ProjectRoomData)gridRooms.Rows[e.RowIndex].Tag;
            string text = Convert.ToString(gridRooms.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).Trim();
            double v;
            // A number must parse and be 0 or more: "-5" and "abc" both give false.
            bool number = double.TryParse(text, out v) && v >= 0;
            UnitProcess unit = MyAppConfig.UnitConverter;
            // For a non-number, area keeps the stored value so the area branch cannot match, and
            // load is 0 while the load branches also require number.
            double area = number ? unit.ToStandardArea(v) : room.Area, load = number ? unit.ToStandardCapacity(v) : 0;
            bool taken = true;
            // At most one branch runs; an unchanged value, an empty name or a name another room
            // has counts as not taken.
            if (e.ColumnIndex == colRoomName.Index && text.Length > 0 && CurrentProject.projectRoomManager.GetProjectRoomByName(text) == null)
                room.Name = text;
            else if (e.ColumnIndex == colRoomArea.Index && area != room.Area)
                room.Area = area;
            else if (e.ColumnIndex == colRoomCooling.Index && number && load != room.DesignLoadCooling)
                room.DesignLoadCooling = load;
            else if (e.ColumnIndex == colRoomHeating.Index && number && load != room.DesignLoadHeating)
                room.DesignLoadHeating = load;
            else
                taken = false;
            // Called whether or not the entry was taken; only a taken entry records an edit.
            CurrentProject.projectRoomManager.UpdatedProjectRoom(room);
            if (taken)
            {
                RecordEdit();
            }
        }

        #region ProjectRoomClient
        public void AddProjectRoom(ProjectRoomData room)
        {
            UpdatedProjectRoom(room);
        }

        public void DelProjectRoom(ProjectRoomData room)
        {
            // null goes in place of the values for a removed room, in both grids.
            ShowRow(gridRooms, room, null);
            ShowRow(gridRoomIDUs, room, null);
            ShowChillerRooms();
        }

        public void UpdatedProjectRoom(ProjectRoomData room)
        {
            ShowRow(gridRooms, room, RoomValues(room));
            ShowRow(gridRoomIDUs, room, RoomIDUsValues(room));
            ShowChillerRooms();
        }
        #endregion
    }
}
