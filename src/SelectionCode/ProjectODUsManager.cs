/*
 * Keeps a project's list of outdoor units and keeps registered ProjectOutdoorClient objects in
 * step with it. Adding, deleting and updating a unit notify every client, then call the unit's
 * UpdateIDUsDataInList and mark the project unsaved. Deleting also detaches the unit from the
 * first central controller that holds it. Units are unique by instance, by ID and by Name. Write
 * stores the count followed by each unit's own data, and Read rebuilds the list through
 * AddProjectOutdoor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SelectionCode
{
    public class ProjectODUsManager
    {
        private MyProject CurrentProject;
        private List<ProjectODUsData> OutdoorUnits;
        private List<ProjectOutdoorClient> Clients;

        /// <summary>
        /// Returns the live list, so changes made through it skip the uniqueness checks, the client
        /// notices and the unsaved mark.
        /// </summary>
        public List<ProjectODUsData> ODUsList
        {
            get { return this.OutdoorUnits; }
        }

        public ProjectODUsManager(MyProject proj)
        {
            this.CurrentProject = proj;
            OutdoorUnits = new List<ProjectODUsData>();
            Clients = new List<ProjectOutdoorClient>();
        }

        public int ODUsCount
        {
            get { return OutdoorUnits.Count; }
        }

       public bool AddProjectOutdoor(ProjectODUsData outd)
       {
           // Rejects null, the same instance, or any unit that shares its ID or its Name with one
           // already held. In those cases nothing changes and no client is told.
           if (outd == null || OutdoorUnits.Contains(outd)) return false;
           foreach (ProjectODUsData outdoo in OutdoorUnits)
           {
               if (outdoo.ID == outd.ID || outdoo.Name == outd.Name)
                   return false;
           }

           OutdoorUnits.Add(outd);

           foreach (ProjectOutdoorClient client in Clients)
           {
               client.AddOutdoor(outd);
           }
           outd.UpdateIDUsDataInList();
           CurrentProject.Saved = false;
           return true;
       }

       public bool DelProjectOutdoorByID(string id)
       {
           ProjectODUsData outd = GetProjectOutdoorByID(id);
           if(outd == null)
               return false;

           // Only the first central controller containing the unit is changed and redrawn, because
           // the loop stops there.
           for (int i = 0; i < CurrentProject.CentralCtrls.Count; i++)
           {
               if (CurrentProject.CentralCtrls[i].isContainODU(outd))
               {
                   CurrentProject.CentralCtrls[i].DeleteODU(outd);
                   CurrentProject.UpdateCentralCtrlGraph(CurrentProject.CentralCtrls[i]);
                   break;
               }
           }
           OutdoorUnits.Remove(outd);

           foreach (ProjectOutdoorClient client in Clients)
           {
               client.DelOutdoor(outd);
           }
           outd.UpdateIDUsDataInList();
           CurrentProject.Saved = false;
           return true;
       }

       public bool DelProjectOutdoor(ProjectODUsData outd)
       {
           if (outd == null)
               return false;
           return DelProjectOutdoorByID(outd.ID);
       }

       public void UpdatedProjectOutdoor(ProjectODUsData outd)
       {
           if (outd == null) return;
           foreach (ProjectOutdoorClient client in Clients)
           {
               client.UpdatedOutdoor(outd);
           }
           outd.UpdateIDUsDataInList();
           CurrentProject.Saved = false;
       }

       public ProjectODUsData GetProjectOutdoorByID(string id)
       {
           for (int i = 0; i < ODUsCount; i++)
           {
               // Only the argument is trimmed; stored IDs are compared as they are, so an ID saved
               // with surrounding spaces is not found. A null id throws on Trim.
               if (OutdoorUnits[i].ID == id.Trim())
                   return OutdoorUnits[i];
           }
           return null;
       }

       public ProjectODUsData GetProjectOutdoorByIndex(int index)
       {
           if(index<0 || index>=OutdoorUnits.Count)
               return null;
           return OutdoorUnits[index];
       }

       public ProjectODUsData GetProjectOutdoorByName(string name)
       {
           for (int i = 0; i < ODUsCount; i++)
           {
               if (OutdoorUnits[i].Name == name.Trim())
                   return OutdoorUnits[i];
           }
           return null;
       }

       public int GetIndexOfODU(ProjectODUsData odu)
       {
           for (int i = 0; i < ODUsCount; i++)
           {
               if (odu == OutdoorUnits[i])
                   return i;
           }
           return -1;
       }

       /// <summary>
       /// Returns the first unit whose IsContainsIndoor accepts the indoor unit, or null if none
       /// does.
       /// </summary>
       public ProjectODUsData GetOutdoorLinkedWith(ProjectIDUsData ind)
       {
           foreach (ProjectODUsData odu in OutdoorUnits)
           {
               if (odu.IsContainsIndoor(ind))
                   return odu;
           }
           return null;
       }

       /// <summary>
       /// No method here removes a client, and registering the same client twice makes it receive
       /// each notice twice.
       /// </summary>
       public void RegisterClient(ProjectOutdoorClient client) { Clients.Add(client); }
     
       public List<string> GetProjectODUsName()
       {
           List<string> oduname = new List<string>();
           foreach (ProjectODUsData outdoor in OutdoorUnits)
           {
               oduname.Add(outdoor.Name);
           }
           return oduname;
       }

       /// <summary>
       /// Compares names exactly, without the trimming that GetProjectOutdoorByName applies.
       /// </summary>
       public bool isExistName(string name)
       {
           foreach (ProjectODUsData od in OutdoorUnits)
           {
               if (od.Name == name)
                   return true;
           }
           return false;
       }

       public void DeleteTempODU()
       {
           // Deleting shifts later units down one place, so i steps back to test the unit that
           // moved into slot i. With units T, A, T, the loop deletes index 0, rechecks A at 0,
           // then deletes the T now at 1.
           for (int i = 0; i < this.OutdoorUnits.Count; i++)
           {
               if (OutdoorUnits[i].isTemp)
               {
                   this.DelProjectOutdoorByID(OutdoorUnits[i].ID);
                   i--;
               }
           }
       }

        public double GetTotalRefAdditional()
        {
            double value = 0;
            for (int i = 0; i < OutdoorUnits.Count; i++)
            {
                value += OutdoorUnits[i].GetExtralRefCharge();
            }
            // Rounds to two decimals by adding 0.5 before truncating. For example, 3.456 gives
            // 345.6 + 0.5 = 346.1, which truncates to 346 and is returned as 3.46.
            value = (int)(value * 100 + 0.5) / 100.0;
            return value;
        }

        /// <summary>
        /// Groups the selected units by model in list order, so models[k] and names[k] belong
        /// together. Units A (model X), B (model Y) and C (model X) give models [X, Y] and names
        /// ["A,C", "B"]. Entries in selectedODUs that this manager does not hold are ignored.
        /// </summary>
        public void StatisticModelAndName(ref List<string> models, ref List<string> names, List<ProjectODUsData> selectedODUs)
        {
            // Existing lists are cleared and reused, so a caller holding the same list objects
            // sees the new contents.
            if (models == null)
                models = new List<string>();
            else
                models.Clear();
            if (names == null)
                names = new List<string>();
            else
                names.Clear();

            int index = 0;
            for (int i = 0; i < OutdoorUnits.Count; i++)
            {
                if (selectedODUs.Contains(OutdoorUnits[i]) == false)
                    continue;
                index = models.IndexOf(OutdoorUnits[i].Model);
                if (index < 0)//没有包含
                {
                    models.Add(OutdoorUnits[i].Model);
                    names.Add(OutdoorUnits[i].Name);
                }
                else
                {
                    names[index] += "," + OutdoorUnits[i].Name;
                }
            }
        }

        public bool Write(BinaryWriter bw)
        {
            // The layout is an Int32 count followed by each unit, in list order, which is the
            // order Read expects.
            bw.Write(this.OutdoorUnits.Count);
            for (int i = 0; i < OutdoorUnits.Count; i++)
            {
                OutdoorUnits[i].Write(bw);
            }
            return true;
        }

        /// <summary>
        /// Each source unit is copied into a new ProjectODUsData bound to this manager's project
        /// and added through AddProjectOutdoor. Duplicate IDs or names are therefore dropped, and
        /// clients registered here beforehand are notified.
        /// </summary>
        public void MyCopy(ProjectODUsManager src, bool isColone = false)
        {
            OutdoorUnits = new List<ProjectODUsData>();
            ProjectODUsData odu = null;
            for (int i = 0; i < src.OutdoorUnits.Count; i++)
            {
                odu = new ProjectODUsData(this.CurrentProject);
                odu.MyCopy(src.OutdoorUnits[i], isColone, false);
                this.AddProjectOutdoor(odu);
            }
            // After this assignment both managers hold the same client list object, so a client
            // registered on either one receives notices from both.
            this.Clients = src.Clients;
        }


        public bool Read(BinaryReader br)
        {
            OutdoorUnits = new List<ProjectODUsData>();
            int count = br.ReadInt32();
            OutdoorUnits = new List<ProjectODUsData>();
            ProjectODUsData odu = null;
            for (int i = 0; i < count; i++)
            {
                odu = new ProjectODUsData(this.CurrentProject);
                odu.Read(br);
                // Adding through AddProjectOutdoor means a unit repeating an earlier ID or Name is
                // read from the stream but dropped. Every client is notified of each unit kept,
                // and the project ends up marked unsaved.
                this.AddProjectOutdoor(odu);
            }
            return true;
        }

    }
}
