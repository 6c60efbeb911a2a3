using System;
using System.Collections.Generic;
using System.IO;

namespace SelectionCode
{
    /// <summary>
    /// One chiller system of the project: the rooms it serves and its chiller units, one model
    /// entry per unit (the same model twice means two units).
    /// </summary>
    public class ProjectChillerSystemData
    {
        /// <summary>
        /// Shared, incremented seed: systems made in the same millisecond still get different IDs.
        /// </summary>
        static private int seed = DateTime.Now.Millisecond;
        private Random rnum;
        private MyProject CurrentProject;
        private string id;
        public string Name;
        public List<string> RoomIDs;
        public List<string> ODUmodels;

        public string ID
        {
            get { return id; }
        }

        public ProjectChillerSystemData(MyProject curProj)
        {
            CurrentProject = curProj;
            rnum = new Random(seed++);
            id = "NewChillerSystem-" + DateTime.Now.ToShortDateString() + DateTime.Now.ToShortTimeString() + rnum.Next().ToString();
            RoomIDs = new List<string>();
            ODUmodels = new List<string>();
            Name = GetFreeName();
        }

        /// <summary>
        /// "CH" plus the lowest three-digit number no other system of the project uses.
        /// </summary>
        private string GetFreeName()
        {
            if (CurrentProject == null || CurrentProject.projectChillerSystemManager == null)
            {
                return "CH001";
            }
            int n = 1;
            while (CurrentProject.projectChillerSystemManager.isContainChillerSystem("CH" + n.ToString("D3")))
            {
                n++;
            }
            return "CH" + n.ToString("D3");
        }

        public bool isContainRoom(string roomID)
        {
            return RoomIDs.Contains(roomID);
        }

        public int GetODUsCount()
        {
            return ODUmodels.Count;
        }

        /// <summary>
        /// "" for an index outside the list.
        /// </summary>
        public string GetODUmodel(int index)
        {
            if (index < 0 || index >= ODUmodels.Count)
            {
                return "";
            }
            return ODUmodels[index];
        }

        /// <summary>
        /// Field order must match Read.
        /// </summary>
        public bool Write(BinaryWriter bw)
        {
            bw.Write(id);
            bw.Write(Name);
            bw.Write(RoomIDs.Count);
            for (int i = 0; i < RoomIDs.Count; i++)
            {
                bw.Write(RoomIDs[i]);
            }
            bw.Write(ODUmodels.Count);
            for (int i = 0; i < ODUmodels.Count; i++)
            {
                bw.Write(ODUmodels[i]);
            }
            return true;
        }

        public bool Read(BinaryReader br)
        {
            id = br.ReadString();
            Name = br.ReadString();
            RoomIDs = new List<string>();
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                RoomIDs.Add(br.ReadString());
            }
            ODUmodels = new List<string>();
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                ODUmodels.Add(br.ReadString());
            }
            return true;
        }

        /// <summary>
        /// A clone (undo history) keeps the ID; a plain copy gets its own ID and a free name.
        /// </summary>
        public void MyCopy(ProjectChillerSystemData src, bool isColone = false)
        {
            if (isColone)
            {
                id = src.id;
                Name = src.Name;
            }
            RoomIDs = new List<string>(src.RoomIDs);
            ODUmodels = new List<string>(src.ODUmodels);
        }
    }
}
