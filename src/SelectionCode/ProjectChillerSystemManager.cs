/*
 * Keeps a project's chiller systems in a list and forwards each change to the registered clients.
 * Add, delete and update first change the list where needed, then call the matching method on
 * every client in registration order. Update changes nothing itself and only notifies. Write
 * stores an Int32 count followed by each system's own record. Read mirrors that layout and routes
 * every rebuilt system through the project's projectChillerSystemManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using MyCommonTools;

namespace SelectionCode
{
    public class ProjectChillerSystemManager
    {
        MyProject CurrentProject;
        List<ProjectChillerSystemData> ChillerSystems;
        List<ProjectChillerSystemClient> Clients;
        public ProjectChillerSystemManager(MyProject curProj)
        {
            CurrentProject = curProj;
            ChillerSystems = new List<ProjectChillerSystemData>();
            Clients = new List<ProjectChillerSystemClient>();
        }
        public void DelProjectChillerSystem(ProjectChillerSystemData delSystem)
        {
            // List.Remove drops only the first matching entry. Clients are notified even when the
            // system was not in the list.
            ChillerSystems.Remove(delSystem);
            foreach (ProjectChillerSystemClient client in Clients)
            {
                client.DeleteChillerSystem(delSystem);
            }
        }
        public void DelProjectChillerSystemByID(string delid)
        {
            ProjectChillerSystemData delsystem = null;
            for (int i = 0; i < ChillerSystems.Count; i++)
            {
                // Stops at the first system with this ID, so removing inside the loop cannot skip
                // elements. If no ID matches, nothing is removed and no client hears about it.
                if (ChillerSystems[i].ID == delid)
                {
                    delsystem = ChillerSystems[i];
                    ChillerSystems.Remove(delsystem);
                    foreach (ProjectChillerSystemClient client in Clients)
                    {
                        client.DeleteChillerSystem(delsystem);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// 判断一个房间是不是已经加入了制冷系统
        /// </summary>
        public bool isContainRoom(ProjectRoomData room)
        {
            for (int i = 0; i < ChillerSystems.Count;i++ )
            {
                // A room counts as assigned if any system reports its ID. The room must be
                // non-null because room.ID is read.
                if (ChillerSystems[i].isContainRoom(room.ID))
                {
                    return true;
                }
            }
            return false;
        }
        public void RegisterClient(ProjectChillerSystemClient client)
        {
            Clients.Add(client);
        }
        public bool isContainChillerSystem(string name)
        {
            for (int i = 0; i < ChillerSystems.Count; i++)
            {
                // The lookup is exact, case-sensitive string equality on the system name.
                if (ChillerSystems[i].Name == name)
                {
                    return true;
                }
            }
            return false;
        }
        public bool AddChillerSystem(ProjectChillerSystemData chillersystem)
        {
            // Only null is rejected. The same system or a duplicate name can still be added, so
            // callers check isContainChillerSystem first.
            if (chillersystem == null)
            {
                return false;
            }            
            ChillerSystems.Add(chillersystem);
            foreach (ProjectChillerSystemClient client in Clients)
            {
                client.AddChillerSystem(chillersystem);
            }
            return true;
        }
        public void UpdateChillerSystem(ProjectChillerSystemData chillersystem)
        {
            // The list holds the same object the caller changed, so only the clients need telling.
            foreach (ProjectChillerSystemClient client in Clients)
            {
                client.UpdateChillerSystem(chillersystem);
            }
        }
        public ProjectChillerSystemData GetChillerSystemByID(string sysid)
        {
            for (int i = 0; i < ChillerSystems.Count; i++)
            {
                if (ChillerSystems[i].ID == sysid)
                {
                    return ChillerSystems[i];
                }
            }
            return null;
        }
        public int ChillerSystemCount()
        {
            return ChillerSystems.Count;
        }
        public ProjectChillerSystemData GetChillerSystemByIndex(int index)
        {
            
            // An out-of-range index returns null instead of throwing. For example, index 3 with
            // three systems gives null.
            if ((index >= 0) && (index < ChillerSystems.Count))
            {
                return ChillerSystems[index];
            }
            return null;
        }
        public bool Write(BinaryWriter bw)
        {
            // Read expects exactly this order: the count first, then the records.
            bw.Write(ChillerSystems.Count);
            for (int i = 0; i < ChillerSystems.Count; i++)
            {
                ChillerSystems[i].Write(bw);
            }
            return true;
        }
        public bool Read(BinaryReader br)
        {
            int cscount = br.ReadInt32();
            ProjectChillerSystemData chillerSystem;
            for (int i = 0; i < cscount; i++)
            {
                chillerSystem = new ProjectChillerSystemData(CurrentProject);
                chillerSystem.Read(br);
                // Existing entries are not cleared before reading, so each Read appends to the
                // list that manager already holds.
                CurrentProject.projectChillerSystemManager.AddChillerSystem(chillerSystem);
            }
            return true;
        }
    }

}
