/*
 * Keeps the project's room list, finds rooms by ID, name, index or contained indoor unit, and
 * moves indoor units between rooms by name. Adding, deleting and updating a room passes the change
 * to every registered ProjectRoomClient unless LockedListener is set, and marks the project
 * unsaved. Delete and unlocked update also ask the project's projectIDUsManager to refresh each
 * indoor unit whose ID the room lists. SetRoomOfIDU is built on these three calls. Write and Read
 * store the room count followed by each room; Read re-adds rooms through AddProjectRoom, so
 * clients hear of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelectionCode
{
    public class ProjectRoomManager
    { 
        /// <summary>
        /// Owning project; its Saved flag is cleared after every change made here.
        /// </summary>
        private MyProject CurrentProject;
        private List<ProjectRoomData> Rooms;
        private List<ProjectRoomClient> Clients;
        /// <summary>
        /// When true, add, delete and update skip client notification; UpdatedProjectRoom also
        /// skips the indoor-unit refresh.
        /// </summary>
        public bool LockedListener;
        /// <summary>
        /// Returns the live list, so changes made through it bypass client notification and the
        /// Saved flag.
        /// </summary>
        public List<ProjectRoomData> AllRooms
        {
            get { return Rooms; }
        }
        public ProjectRoomManager(MyProject proj)
        {
            CurrentProject = proj;
            Rooms = new List<ProjectRoomData>();
            Clients = new List<ProjectRoomClient>();
            LockedListener = false;
        }
        /// <summary>
        /// 添加房间
        /// </summary>
        public bool AddProjectRoom(ProjectRoomData room)
        {
            // Duplicates are found with List.Contains, which uses ProjectRoomData's Equals, so two
            // distinct room objects with the same ID can both be added.
            if (room == null || Rooms.Contains(room)) return false;
            else Rooms.Add(room);
            if(!this.LockedListener)
            {
                foreach (ProjectRoomClient client in this.Clients)
                {
                    client.AddProjectRoom(room);
                }
            }
            this.CurrentProject.Saved = false;
            return true;
        }
        /// <summary>
        /// 按ID删除特定房间
        /// </summary>
        /// <param name="id">房间ID</param>
        public bool DelProjectRoomByID(string id)
        {
            // Linear search for the first room with this ID; index ending at Count means no match.
            int index = 0;
            for (index = 0; index < this.Rooms.Count; index++)
            {
                if (this.Rooms[index].ID == id) break;
            }
            if (index >= this.Rooms.Count) return false;
            ProjectRoomData del_data = this.Rooms[index];
            // The unit ID list is taken before removal so that, after clients drop the room, each
            // unit that was in it can be refreshed.
            List<string> lis = del_data.IDUsIDsList;
            Rooms.RemoveAt(index);
            if (!this.LockedListener)
            {
                foreach (ProjectRoomClient client in this.Clients)
                {
                    client.DelProjectRoom(del_data);
                }
            }
            if (lis != null && lis.Count > 0)
            {
                for (int j = 0; j < lis.Count; j++)
                {
                    this.CurrentProject.projectIDUsManager.UpdatedIndoorByID(lis[j]);
                }
            }
            this.CurrentProject.Saved = false;
            return true;
        }
        public void UpdatedProjectRoom(ProjectRoomData room)
        {
            if (room == null) return;
            // Unlike deletion, the unit refresh sits inside the lock check, and IDUsIDsList is
            // used without a null check here.
            if(!this.LockedListener)
            {
                foreach (ProjectRoomClient client in this.Clients)
                {
                    client.UpdatedProjectRoom(room);
                }
                List<string> lis = room.IDUsIDsList;
                for(int j = 0;j<lis.Count;j++)
                {
                    this.CurrentProject.projectIDUsManager.UpdatedIndoorByID(lis[j]);
                }  
            }         
            this.CurrentProject.Saved = false;
        }
        /// <summary>
        /// 根据房间ID返回房间对象
        /// </summary>
        /// <param name="id">房间ID</param>
        public ProjectRoomData GetProjectRoomByID(string id)
        {          
            int index = 0;
            for (index = 0; index < this.Rooms.Count; index++)
            {
                if (this.Rooms[index].ID == id) break;
            }
            if (index >= this.Rooms.Count) return null;
            return this.Rooms[index];
        }
        /// <summary>
        /// Exact, case-sensitive match on the first room with this name; SetRoomOfIDU passes a
        /// trimmed name.
        /// </summary>
        public ProjectRoomData GetProjectRoomByName(string name)
        {
            int index = 0;
            for (index = 0; index < this.Rooms.Count; index++)
            {
                if (this.Rooms[index].Name == name) break;
            }
            if (index >= this.Rooms.Count) return null;
            return this.Rooms[index];
        }
        public ProjectRoomData GetProjectRoomByIndex(int index)
        {
            if (index < 0 || index >= this.Rooms.Count) return null;
            return this.Rooms[index];
        }
        public List<string> GetProjectRoomName()
        {
            List<string> lis = new List<string>();
            foreach (ProjectRoomData r in this.Rooms)
            {
                lis.Add(r.Name);
            }
            return lis;
        }
        public List<string> GetProjectRoomID()
        {
            List<string> lis = new List<string>();
            foreach(ProjectRoomData r in this.Rooms)
            {
                lis.Add(r.ID);
            }
            return lis;
        }
        public ProjectRoomData GetRoomOfIndoor(ProjectIDUsData ind)
        {
            // Returns the first room whose IsContainsByID accepts the unit's ID; ind must not be
            // null.
            foreach(ProjectRoomData room in this.Rooms)
            {
                if(room.IsContainsByID(ind.ID))
                {
                    return room;
                }             
            }
            return null;
        }
        public int RoomsCount
        {
            get { if (this.Rooms == null) return 0; return this.Rooms.Count; }
        }
        /// <summary>
        /// Example: a unit in room "A" with roomname " B " is trimmed to "B". If no room B exists,
        /// one is created and added. The unit leaves A and joins B, both rooms are updated, and A
        /// is deleted if it now has no units and zero design cooling load. An empty name only
        /// detaches the unit, and roomname must not be null because it is trimmed.
        /// </summary>
        public void SetRoomOfIDU(ProjectIDUsData projidu,string roomname)
        {
            if (projidu == null) return;
            ProjectRoomData last_Room = projidu.Room;
            string room_name = roomname.Trim();
            ProjectRoomData new_room = this.GetProjectRoomByName(room_name);
            if(last_Room == null)
            {
                if (room_name.Length == 0) return;
                else
                {
                    if(new_room==null)
                    {
                        new_room = new ProjectRoomData(this.CurrentProject,room_name);
                        this.AddProjectRoom(new_room);
                    }
                    new_room.AddIndoorUnit(projidu);
                    this.UpdatedProjectRoom(new_room);
                }
            }
            else
            {
                // Same trimmed name as the current room means nothing changes.
                if (last_Room.Name == room_name) return;
                if(room_name.Length == 0)
                {
                    last_Room.DelIndoorUnit(projidu, false);
                    this.UpdatedProjectRoom(last_Room);
                    // A room with no units is kept while it still has a non-zero design cooling
                    // load.
                    if(last_Room.IDUsCount == 0&&last_Room.DesignLoadCooling == 0)
                    {
                        this.CurrentProject.projectRoomManager.DelProjectRoomByID(last_Room.ID);
                    }
                }
                else
                {
                    if (new_room == null)
                    {
                        new_room = new ProjectRoomData(this.CurrentProject, room_name);
                        this.AddProjectRoom(new_room);
                    }
                    last_Room.DelIndoorUnit(projidu, false);
                    new_room.AddIndoorUnit(projidu);
                    this.UpdatedProjectRoom(last_Room);
                    this.UpdatedProjectRoom(new_room);
                    if (last_Room.IDUsCount == 0 && last_Room.DesignLoadCooling == 0)
                    {
                        this.CurrentProject.projectRoomManager.DelProjectRoomByID(last_Room.ID);
                    }
                }          
            }
        }
        public void RegisterClient(ProjectRoomClient client)
        {
            this.Clients.Add(client);
        }
        public bool Write(System.IO.BinaryWriter bw)
        {
            // Layout is an Int32 room count followed by each room's own record; Read expects
            // exactly this order.
            bw.Write(this.Rooms.Count);//写入房间个数
            foreach (ProjectRoomData rd in this.Rooms)
            {
                if (!rd.Wirte(bw)) return false;
            }
            return true;
        }
        /// <summary>
        /// Replaces this manager's rooms with copies of src's rooms, calling SetCopyNum on each
        /// source room first. Copies are added while this manager's own lock flag and clients are
        /// still in effect. Only after that are src's LockedListener and client list taken over,
        /// the list by reference, so a later RegisterClient on either manager affects both.
        /// </summary>
        public void MyCopy(ProjectRoomManager src,bool isColone=false)
        {
            Rooms = new List<ProjectRoomData>();
            ProjectRoomData pr = null;
            for (int i = 0; i < src.Rooms.Count; i++)
            {
                src.Rooms[i].SetCopyNum();
                pr = new ProjectRoomData(this.CurrentProject,"test");
                pr.MyCopy(src.Rooms[i],true,isColone,null);
                AddProjectRoom(pr);
                this.UpdatedProjectRoom(pr);
            }
            this.LockedListener = src.LockedListener;
            this.Clients = src.Clients;
        }
        public bool Read(System.IO.BinaryReader br)
        {
            ProjectRoomData data = null;
            // The count comes first; if a room fails to read, false is returned and the rooms read
            // before it stay added.
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                data = new ProjectRoomData(this.CurrentProject,"read");
                if (!data.Read(br)) return false;
                this.AddProjectRoom(data);
            }
            return true;
        }
    }
}
