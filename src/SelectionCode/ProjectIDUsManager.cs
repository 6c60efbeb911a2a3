/*
 * Holds the project's indoor units and tells registered ProjectIndoorClient objects about adds,
 * deletes and updates unless LockedListener is set. Each change marks the project unsaved.
 * Updating a unit that is attached to an outdoor unit reruns outdoor model selection for that
 * outdoor unit's indoor list, and reports any model change to the outdoor manager. Write stores an
 * optional copy of the AHU XML database, then the unit records. Read restores that AHU data into
 * the device data manager (project version 5 or later), then re-adds and updates each unit, so
 * clients and outdoor selection run again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml.XPath;
using System.IO;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    public class ProjectIDUsManager 
    {
        MyProject CurrentProject;
        List<ProjectIDUsData> IndoorUnits;
        List<ProjectIndoorClient> Clients;
        /// <summary>
        /// When true, add, delete and update still change the list and the Saved flag but skip
        /// every client notification.
        /// </summary>
        public bool LockedListener;
        public int IDUsCount
        {
            get
            {
                return IndoorUnits.Count;
            }
        }
        public ProjectIDUsManager(MyProject curProj)
        {
            CurrentProject = curProj;
            IndoorUnits = new List<ProjectIDUsData>();
            Clients = new List<ProjectIndoorClient>();
            LockedListener = false;
        }
        public bool AddProjectIndoor(ProjectIDUsData ind)
        {
            if(ind == null)
            {
                return false;
            }
            // A unit already present (by List.Contains) is rejected with false, so a unit is never
            // listed twice.
            if (IndoorUnits.Contains(ind))
            {
                return false;
            }
           IndoorUnits.Add(ind);
           if (LockedListener == false)
           {
               foreach (ProjectIndoorClient client in Clients)
               {
                   client.AddProjectIndoor(ind);
               }
           }
           // Every successful add clears Saved, including the adds made by Read and MyCopy.
           CurrentProject.Saved = false;
           return true;
        }
        public bool DelProjectIndoorByID(string id)
        {
            int index = 0;
            // Linear search. When nothing matches, index ends equal to Count, and the check below
            // reads that as not found.
            for (index = 0; index < IndoorUnits.Count;index++)
            {
                if (IndoorUnits[index].ID == id)
                {
                    break;
                }
            }
            if (index < IndoorUnits.Count)
            {
                ProjectIDUsData ind = IndoorUnits[index];
                // The unit is detached from its room and outdoor unit before it leaves this list.
                if (ind.Room != null)
                {
                    ind.Room.DelIndoorUnit(ind,false);
                }
                if (ind.ConnectedODU != null)
                {
                    ind.ConnectedODU.DelIndoorUnitByID(ind.ID);
                }
                // The entry is removed only if the slot at index still holds the requested ID.
                // Clients are notified and true is returned either way.
                if (index < IndoorUnits.Count)
                {
                    if (IndoorUnits[index].ID == id)
                    {
                        IndoorUnits.RemoveAt(index);
                    }
                }
                if (LockedListener == false)
                {
                    foreach (ProjectIndoorClient client in Clients)
                    {
                        client.DelProjectIndoor(ind);
                    }
                }
                CurrentProject.Saved = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        public ProjectIDUsData GetProjectIndoorByID(string id)
        {
            int index = 0;
            for (index = 0; index < IndoorUnits.Count; index++)
            {
                if (IndoorUnits[index].ID == id)
                {
                    break;
                }
            }
            if (index < IndoorUnits.Count)
            {
                return IndoorUnits[index];
            }
            return null;
        }
        public ProjectIDUsData GetProjectIndoorByIndex(int index)
        {
            // Only indexes at or above Count return null. A negative index reaches the list
            // indexer, which throws.
            if (index < IndoorUnits.Count)
            {
                return IndoorUnits[index];
            }
            return null;
        }
        public ProjectIDUsData GetProjectIndoorByName(string name)
        {
            int  index = 0;
            for (index  =0 ;index < IndoorUnits.Count; index++)
            {
                // When names repeat, the first unit with the name is returned.
                if (IndoorUnits[index].Name == name)
                {
                    break;
                }
            }
            if (index < IndoorUnits.Count)
            {
                return IndoorUnits[index];
            }
            return null;

        }
        public void UpdatedIndoor(ProjectIDUsData ind)
        {
            if( ind == null)
            {
                return;
            }
            if (LockedListener == false)
            {
                foreach (ProjectIndoorClient client in Clients)
                {
                    client.UpdatedProjectIndoor(ind);
                }
            }
            CurrentProject.Saved = false;
            // The outdoor unit's series comes from the device catalogue entry for its ModelID. If
            // the selection for its current indoor list returns a different model name, ModelID is
            // switched to that model's ID and the outdoor manager is told. For example, a unit on
            // model "A" whose indoor load now selects "B" gets B's ModelID.
            if (ind.ConnectedODU != null)
            {
                string temp_model = CurrentProject.SelectOutdoorForIDUs(MyAppConfig.deviceDataManager.OutdoorUnits[ind.ConnectedODU.ModelID].SeriesID, ind.ConnectedODU.MaxCombination.ToString(), ind.ConnectedODU.GetIndoorList());
                if (temp_model != ind.ConnectedODU.Model)
                {
                    ind.ConnectedODU.ModelID = MyAppConfig.deviceDataManager.OutdoorUnits.GetDataByModel(temp_model).ModelID;
                    CurrentProject.projectODUsManager.UpdatedProjectOutdoor(ind.ConnectedODU);
                }
            }

        }
        public void UpdateAllIDUs()
        {
            // Each unit runs outdoor reselection separately, so an outdoor unit shared by several
            // indoor units is reselected once per unit.
            for (int i = 0; i < IndoorUnits.Count; i++)
            {
                UpdatedIndoor(IndoorUnits[i]);
            }
        }
        public void UpdatedIndoorByID(string id)
        {
            ProjectIDUsData ind = GetProjectIndoorByID(id);
            if (ind == null)
            {
                return;
            }
            UpdatedIndoor(ind);
        }

        public void RegisterClient(ProjectIndoorClient client)
        {
           Clients.Add(client);
        }

        public List<string> GetProjectIDUsName()
        {
            List<string> name = new List<string>();
            foreach (ProjectIDUsData ind in IndoorUnits)
            {
                name.Add(ind.Name);
            }
            return name;
        }
        public List<string> GetIDUsID()
        {
            List<string> id = new List<string>();
            for (int i = 0; i < IndoorUnits.Count; i++)
            {
                id.Add(IndoorUnits[i].ID);
            }
            return id;
        }
        public List<ProjectIDUsData> GetFreeIDUs()
        {
            List<ProjectIDUsData> freeIDU = new List<ProjectIDUsData>();
            foreach (ProjectIDUsData ind in IndoorUnits)
            {
                // A unit counts as free when it has no ConnectedODU.
                if (ind.ConnectedODU == null)
                {
                    freeIDU.Add(ind);
                }
            }
            return freeIDU;
        }
        public List<ProjectIDUsData> GetFreeIDUs(string seriesID)
        {
            List<ProjectIDUsData> freeIDU = GetFreeIDUs();
            for (int i = 0; i < freeIDU.Count; i++)
            {
                // Units whose catalogue model cannot connect to the series are removed in place,
                // and i steps back to recheck the shifted slot. For example, in [a,b,c] with b
                // incompatible, b is removed at i=1, i returns to 1, and c is checked next.
                if (!MyAppConfig.deviceDataManager.IndoorUnits[freeIDU[i].ModelID].ConnectingODUseriesID.Contains(seriesID))
                {
                    freeIDU.RemoveAt(i);
                    i--;
                }
            }
            return freeIDU;
        }


        public bool isExistIDUsName(string name)
        {
            foreach (ProjectIDUsData ind in IndoorUnits)
            {
                if (ind.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        public void DeleteTempIDU()
        {
            for (int i = 0; i < IndoorUnits.Count; i++)
            {
                if (IndoorUnits[i].isTemp)
                {
                    // The delete shifts later units down one place, so i is stepped back to
                    // examine the same position again.
                    DelProjectIndoorByID(IndoorUnits[i].ID);
                    i--;
                }
               
            }
        }

        /// <summary>
        /// Groups the units attached to any of selectedODUs by model, in first-seen order. The
        /// three output lists stay parallel by position. For example, units X(m1,O1), Y(m2,O1) and
        /// Z(m1,O2) give models [m1,m2], names ["X,Z","Y"] and odus ["O1,O2","O1"]. Unattached
        /// units appear only if selectedODUs contains null, and then their outdoor name is six
        /// spaces.
        /// </summary>
        public void StatisticModelAndName(ref List<string> models, ref List<string> names, ref List<string> odus, List<ProjectODUsData> selectedODUs)
        {
            // Lists passed in are cleared and reused. Null ones are created, which is why the
            // parameters are passed by ref.
            if (models == null)
            {
                models = new List<string>();
            }
            else
            {
                models.Clear();
            }
            if (names == null)
            {
                names = new List<string>();
            }
            else
            {
                names.Clear();
            }
            if (odus == null)
            {
                odus = new List<string>();
            }
            else
            {
                odus.Clear();
            }
            int mIndex = 0;
            for (int i = 0; i < IndoorUnits.Count; i++)
            {
                if (!selectedODUs.Contains(IndoorUnits[i].ConnectedODU) )
                {
                    continue;
                }
                mIndex = models.IndexOf(IndoorUnits[i].Model);
                if (mIndex < 0)
                {
                    models.Add(IndoorUnits[i].Model);
                    names.Add(IndoorUnits[i].Name);
                    if (IndoorUnits[i].ConnectedODU == null)
                    {
                         odus.Add("      ");
                    }
                    else
                    {
                        odus.Add(IndoorUnits[i].ConnectedODU.Name);
                    }
                }
                else
                {
                    names[mIndex] = names[mIndex] + "," + IndoorUnits[i].Name;
                    if (IndoorUnits[i].ConnectedODU == null)
                    {
                        odus[mIndex] = odus[mIndex] + ",      ";
                    }
                    else
                    {
                        odus[mIndex] = odus[mIndex] + "," + IndoorUnits[i].ConnectedODU.Name;
                    }
                }
            }
        }
        public bool Write(BinaryWriter bw)
        {
            // A leading flag records whether AHU data is embedded. When any AHU units are loaded,
            // the whole Database\AHU.xml file under the startup folder is written as one string.
            if (MyAppConfig.deviceDataManager.AHUunits.Count > 0)
            {
                bw.Write(true);
                FileStream fs = new FileStream(Application.StartupPath + "\\Database\\AHU.xml", FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);
                bw.Write(sr.ReadToEnd());
                sr.Close();
                fs.Close();
            }
            else
            {
                bw.Write(false);
            }
            
            // The unit count follows. The first unit that fails to write returns false, leaving
            // the stream partly written.
            bw.Write(IndoorUnits.Count);
            foreach (ProjectIDUsData ind in IndoorUnits)
            {
                if(ind.Write(bw)==false)
                {
                    return false;
                }
            }
            return true;
        }
        public void MyCopy(ProjectIDUsManager src,bool isColone = false)
        {
            // Copies are added through AddProjectIndoor and UpdatedIndoor using this manager's
            // current LockedListener and Clients. The source's flag and client list are taken over
            // only afterwards, and the client list is shared by reference rather than copied.
            IndoorUnits = new List<ProjectIDUsData>();
            ProjectIDUsData ind = null;
            for (int i = 0; i < src.IndoorUnits.Count; i++)
            {
                ind = new ProjectIDUsData(CurrentProject);
                ind.MyCopy(src.IndoorUnits[i],isColone,true);
                AddProjectIndoor(ind);
                UpdatedIndoor(ind);
            }
            LockedListener = src.LockedListener;
            Clients = src.Clients;
        }
        public bool Read(BinaryReader br)
        {   
            // Files below version 5 have no AHU flag, so reading goes straight to the unit count.
            if (MyProject.CurInterProjectVersion >= 5)
            {
                if (br.ReadBoolean())
                {
                    string data = br.ReadString();
                    // ".xml" is appended until the name is unused. For example, if ahu.xml exists,
                    // ahu.xml.xml is tried next.
                    string tempPath = Environment.GetEnvironmentVariable("TEMP") + "\\ahu";
                    do
                    {
                        tempPath = tempPath + ".xml";
                    }while(File.Exists(tempPath));
                    FileStream fs = new FileStream(tempPath, FileMode.OpenOrCreate);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.Write(data);
                    sw.Close();
                    fs.Close();
                    AHUdataset ahudataset = new AHUdataset();
                    ahudataset.DataFromXml(tempPath);
                    List<AHUclass> temp =new  List<AHUclass>();
                    AHUclass TempAHU = null;
                    // Each row becomes an AHUclass, with "" or 0 wherever a column is missing. The
                    // list then replaces the catalogue's AHU data, and the temporary file is
                    // deleted.
                    for (int i = 0; i < ahudataset.Tables[0].Rows.Count; i++)
                    {
                        TempAHU = new AHUclass();
                        TempAHU.Model = ExtractFromDataset.GetString(ahudataset, i, "Model", "");
                        TempAHU.CoolingCapacity = ExtractFromDataset.GetDouble(ahudataset, i, "CoolingCapacity", 0);
                        TempAHU.HeatingCapacity = ExtractFromDataset.GetDouble(ahudataset, i, "HeatingCapacity", 0);
                        TempAHU.Current = ExtractFromDataset.GetDouble(ahudataset, i, "Current",0);
                        temp.Add(TempAHU);
                    }
                    MyAppConfig.deviceDataManager.RefreshAHUdata(temp, false);
                    File.Delete(tempPath);
                }
            }
            ProjectIDUsData ind = null;
            int Count = br.ReadInt32();
            // The list is replaced, and units are added through AddProjectIndoor, so clients hear
            // of each one unless locked and the project is marked unsaved.
            IndoorUnits = new List<ProjectIDUsData>();
            for (int i = 0; i < Count; i++)
            {
                ind = new ProjectIDUsData(CurrentProject);
                // A failed unit read returns false at once, keeping the units already read.
                if(ind.Read(br)==false)
                {
                    return false;
                }
                AddProjectIndoor(ind);
                UpdatedIndoor(ind);
            }
            return true;
        }
    }
}
