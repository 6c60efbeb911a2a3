/*
 * Holds one room's data for a project: area, room type, design airflow, indoor design
 * temperatures, entered loads, and the IDs of the indoor units placed in the room. Units are
 * stored only by ID and resolved through CurrentProject.projectIDUsManager whenever the capacity
 * and water-flow totals are computed; each total is truncated to two decimals. MyCopy either
 * clones a room with the same id, name and unit IDs, or makes a new copy whose units come from
 * positions recorded earlier by SetCopyNum or are duplicated one by one. Wirte and Read write and
 * read the fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using MyCommonTools;

namespace SelectionCode
{
    public class ProjectRoomData
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="curproj"></param>
        /// <param name="roomName"></param>
        public ProjectRoomData(MyProject curproj, string roomName)
        {
            // On a null project or a blank name, construction stops early and IndoorUnitsID stays
            // null; IDUsCount reports 0 for that case.
            if (null == curproj || roomName.Trim().Length == 0)
                return;

            // seed is static and incremented on each construction, so rooms built within the same
            // millisecond still get differently seeded generators.
            rnum = new Random(seed++);
            // The id joins the trimmed name, a dash, the current short date and short time in the
            // current culture's formats, and a random non-negative integer.
            id = roomName.Trim() + "-"
                + DateTime.Now.ToShortDateString()
                + DateTime.Now.ToShortTimeString()
                + rnum.Next().ToString();
            this.copyid = 0;

            this.idsIndex = new List<int>();

            this.CurrentProject = curproj;
            this.Name = roomName.Trim();
            this.RoomTypeIndex = -1;
            this.RoomTypeID = "";
            this.DesignedAirflow = 0;
            this.area = 0;

            // Application-wide defaults are assigned first and are replaced only when a city is
            // found for the project's CityID.
            this.CoolingIndoorDB = MyCommonTools.MyAppConfig.MyConfig.CoolingIndoorDB;
            this.CoolingIndoorWB = MyCommonTools.MyAppConfig.MyConfig.CoolingIndoorWB;
            this.HeatingIndoorDB = MyCommonTools.MyAppConfig.MyConfig.HeatingIndoorDB;
            this.HeatingIndoorWB = MyCommonTools.MyAppConfig.MyConfig.HeatingIndoorWB;

            CityData curcity = MyCommonTools.MyAppConfig.environmentManager.Cities[this.CurrentProject.CityID];
            if (curcity != null)
            {
                this.CoolingIndoorDB = curcity.CoolingIndoorDB;
                this.CoolingIndoorWB = curcity.CoolingIndoorWB;
                this.HeatingIndoorDB = curcity.HeatingIndoorDB;
                this.HeatingIndoorWB = curcity.HeatingIndoorWB;
            }

            this.unitloadcooling = 0;
            this.designedloadcooling = 0;

            this.unitloadheating = 0;
            this.designedloadheating = 0;

            this.IndoorUnitsID = new List<string>();
        }

        /// <summary>
        /// Lists and combo boxes that show the room display its Name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// copy值设置成新的
        /// </summary>
        public void SetCopyNum()
        {
            // Records, for each unit in this room, its position in the unit list of the outdoor
            // unit connected to the first room unit that is found and connected. For example, room
            // units [u2, u5] with that outdoor unit's list [u1, u2, u3, u5] give idsIndex [1, 3],
            // which MyCopy later maps onto another outdoor unit.
            if (this.IDUsCount <= 0)
                return;
            ProjectIDUsData fidu = null;

            int k = 0;
            for (; k < this.IDUsIDsList.Count; k++ )
            {
                fidu = CurrentProject.projectIDUsManager.GetProjectIndoorByID(this.IDUsIDsList[k]);
                if (fidu != null && fidu.ConnectedODU != null)
                    break;
            }



            // When no room unit is connected to an outdoor unit, the method returns without
            // touching idsIndex.
            if (null == fidu || null == fidu.ConnectedODU)
                return;

            List<string> srcidus = fidu.ConnectedODU.IndoorUnitIDs;

            if (null == idsIndex)
                this.idsIndex = new List<int>();
            this.idsIndex.Clear();
            for (int i = 0; i < this.IDUsIDsList.Count; i++)
            {
                // IndexOf gives -1 for a unit that is not on that outdoor unit, and MyCopy then
                // skips that unit.
                this.idsIndex.Add(srcidus.IndexOf(this.IDUsIDsList[i]));               
            }
            
        }

        /// <summary>
        /// 两种拷贝： 
        ///     选房间后面板上的程序生成的新项目拷贝
        ///     和复制房间
        /// </summary>
        /// <param name="src"></param>
        public void MyCopy(ProjectRoomData src, bool copyIDUs = true, bool isColone = false, ProjectODUsData ConnectedODU = null)
        {
            // A clone keeps the source's id and name. A new copy increments the source's copyid
            // first, so successive copies of a source with id X and copyid 0 get the ids X-cp1,
            // X-cp2 and so on.
            if (isColone)
            {
                this.id = src.id;
                this.Name = src.Name;
            }
            else
            {
                src.copyid++;
                this.id = src.CopyID;
                this.Name = NewNameGen.GetNewName(CurrentProject, 1, 0);
            }
                

            this.area = src.area;
            this.RoomTypeID = src.RoomTypeID;
            this.RoomTypeIndex = src.RoomTypeIndex;
            this.DesignedAirflow = src.DesignedAirflow;
            this.CoolingIndoorDB = src.CoolingIndoorDB;
            this.CoolingIndoorWB = src.CoolingIndoorWB;
            this.HeatingIndoorDB = src.HeatingIndoorDB;
            this.HeatingIndoorWB = src.HeatingIndoorWB;
            this.unitloadcooling = src.unitloadcooling;
            this.designedloadcooling = src.designedloadcooling;
            this.unitloadheating = src.unitloadheating;
            this.designedloadheating = src.designedloadheating;

            // A new list is always made, so the copy never shares the source's unit list.
            this.IndoorUnitsID = new List<string>();

            // With copyIDUs false, the copy ends with no units.
            if (false == copyIDUs)
                return;

            //进选型
            if (isColone)
            {
                // A clone refers to the same units by ID rather than creating new ones.
                this.IDUsIDsList.Clear();
                for (int k = 0; k < src.IDUsCount; k++)
                {
                    this.IDUsIDsList.Add(src.IDUsIDsList[k]);
                }
                return;
            }

            //从ui复制房间
            if (src.idsIndex.Count > 0)
            {
                if (null == ConnectedODU)
                    return;
                List<string> curODUids = ConnectedODU.IndoorUnitIDs;
                this.IDUsIDsList.Clear();
                
                for (int k = 0; k < src.idsIndex.Count; k++)
                {
                    if (src.idsIndex[k] >= 0)
                        this.IDUsIDsList.Add(curODUids[src.idsIndex[k]]);
                }
                // Clearing here means a later copy takes this path again only after another
                // SetCopyNum call.
                src.idsIndex.Clear();
                CurrentProject.projectRoomManager.UpdatedProjectRoom(this);
                return;
            }
            
            //从excel读取的复制内机
            ProjectIDUsData fidu = null, tidu = null;
            // Otherwise each source unit is duplicated, registered with the project's unit
            // manager, and added to this room, so the copy owns new units rather than sharing the
            // source's.
            foreach (string kk in src.IndoorUnitsID)
            {
                fidu = src.CurrentProject.projectIDUsManager.GetProjectIndoorByID(kk);
                tidu = new ProjectIDUsData(this.CurrentProject);
                tidu.MyCopy(fidu, false, true);
                this.CurrentProject.projectIDUsManager.AddProjectIndoor(tidu);
                this.AddIndoorUnit(tidu);
            }

        }

        /// <summary>
        /// 写
        /// </summary>
        /// <param name="bw"></param>
        /// <returns></returns>
        public bool Wirte(BinaryWriter bw)
        {
            // The field order must match Read exactly. RoomTypeIndex is not written because Read
            // recomputes it from RoomTypeID. The unit list is written as a count followed by each
            // ID, and the method always returns true.
            bw.Write(this.ID);
            bw.Write(this.Name);
            bw.Write(this.copyid);
            bw.Write(this.Area);
            bw.Write(this.RoomTypeID);
            bw.Write(this.DesignedAirflow);
            bw.Write(this.CoolingIndoorDB);
            bw.Write(this.CoolingIndoorWB);
            bw.Write(this.HeatingIndoorDB);
            bw.Write(this.HeatingIndoorWB);
            bw.Write(this.UnitLoadCooling);
            // Goes through the property getter, so the truncated two-decimal value is what gets
            // saved.
            bw.Write(this.DesignLoadCooling);
            bw.Write(this.UnitLoadHeating);
            bw.Write(this.DesignLoadHeating);
            bw.Write(this.IndoorUnitsID.Count);
            foreach (string s in this.IndoorUnitsID)
            {
                bw.Write(s);
            }

            return true;
        }

        /// <summary>
        /// 读
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public bool Read(BinaryReader br)
        {
            this.id = br.ReadString();

            this.Name = br.ReadString();

            // Files whose version is 1 or lower have no copyid field; for them, copyid keeps its
            // current value.
            if (MyProject.CurInterProjectVersion > 1)
                copyid = br.ReadInt32();

            this.area = br.ReadDouble();
            this.RoomTypeID = br.ReadString();
            // RoomTypeIndex becomes the position of the first room type for the project's city
            // whose ID matches; with no match, it keeps its previous value.
            List<RoomTypeData> roomtypelist = MyCommonTools.MyAppConfig.environmentManager.RoomTypes.GetCityData(CurrentProject.CityID);
            int j = 0;
            for (; j < roomtypelist.Count; j++)
            {
                if (roomtypelist[j].RoomTypeID == this.RoomTypeID)
                {
                    this.RoomTypeIndex = j;
                    break;
                }
            }
            this.DesignedAirflow = br.ReadDouble();
            this.CoolingIndoorDB = br.ReadDouble();
            this.CoolingIndoorWB = br.ReadDouble();
            this.HeatingIndoorDB = br.ReadDouble();
            this.HeatingIndoorWB = br.ReadDouble();
            this.unitloadcooling = br.ReadDouble();
            this.designedloadcooling = br.ReadDouble();
            this.unitloadheating = br.ReadDouble();
            this.designedloadheating = br.ReadDouble();

            // IDs are appended to the existing list rather than replacing it, so Read expects a
            // room whose list is still empty, as the constructor leaves it.
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                this.IndoorUnitsID.Add(br.ReadString());
            }
            return true;
        }
#region 属性
        /// <summary>
        /// 生成ID;
        /// </summary>
        static int seed = DateTime.Now.Millisecond;
        /// <summary>
        /// Used only by the constructor, to build the random part of id.
        /// </summary>
        Random rnum;
        /// <summary>
        /// 房间ID
        /// </summary>
        string id;
        /// <summary>
        /// 房间ID
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// copy id
        /// </summary>
        int copyid;
        /// <summary>
        /// copy id
        /// </summary>
        public string CopyID
        {
            // Combines id with the current copyid, for example "X-cp2" when copyid is 2.
            get
            {
                return id + "-cp" + copyid;
            }
        }

        /// <summary>
        /// 所属项目
        /// </summary>
        MyProject CurrentProject;
        /// <summary>
        /// 房间名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 房间面积
        /// </summary>
        double area;
        /// <summary>
        /// 房间面积
        /// </summary>
        public double Area
        {
            get
            {
                return area;
            }
            set
            {
                // Negative areas are ignored and the previous value is kept; the same rule applies
                // to the load setters below.
                if (value < 0)
                    return;
                area = value;
            }
        }
        /// <summary>
        /// 功能房间类型的索引
        /// </summary>
        public int RoomTypeIndex;
        /// <summary>
        /// 风量设计阀值
        /// </summary>
        public double DesignedAirflow;

        /// <summary>
        /// 制冷室内干球温度
        /// </summary>
        public double CoolingIndoorDB;
        /// <summary>
        /// 制冷室内湿球温度
        /// </summary>
        public double CoolingIndoorWB;
        /// <summary>
        /// 制冷室内相对湿度
        /// </summary>
        public double CoolingIndoorRH;

        /// <summary>
        /// 制热室内干球温度
        /// </summary>
        public double HeatingIndoorDB;

        /// <summary>
        /// 制热室内湿球温度
        /// </summary>
        public double HeatingIndoorWB;

        /// <summary>
        /// 制热室内相对湿度
        /// </summary>
        public double HeatingIndoorRH;

        /// <summary>
        /// Matched against the city's room types in Read to recompute RoomTypeIndex.
        /// </summary>
        public string RoomTypeID;

        /// <summary>
        /// Adds the WaterFlow of each unit's model and skips IDs the project no longer resolves.
        /// The total is truncated, not rounded, to two decimals: 3.456 becomes 345.6, then 345,
        /// then 3.45.
        /// </summary>
        public double SumWaterFlow
        {
            get
            {
                if (IndoorUnitsID.Count == 0)
                    return 0;

                double temphold = 0.0;
                ProjectIDUsData tempdata = null;
                foreach (string s in IndoorUnitsID)
                {
                    tempdata = CurrentProject.projectIDUsManager.GetProjectIndoorByID(s);
                    if (null != tempdata)
                        temphold += MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[tempdata.ModelID].WaterFlow;
                }
                temphold = (int)(temphold * 100) / 100.0;
                return temphold;
            }
        }

        private double unitloadcooling;
        private double designedloadcooling;
        public double UnitLoadCooling
        {
            get
            {

                return unitloadcooling; 
            }
            set
            {
                if (value < 0)
                    return;
                unitloadcooling = value;
            }
        }
        public double DesignLoadCooling
        {
            get
            {
                // The getter truncates to two decimals while the stored value keeps full
                // precision; DesignLoadHeating returns its value unchanged.
                return (int)(designedloadcooling * 100) / 100.0;
            }
            set
            {
                if (value < 0)
                    return;
                designedloadcooling = value;
            }
        }
        /// <summary>
        /// Standard cooling capacity, summed over the room's resolvable units' models.
        /// </summary>
        public double SumLoadCooling
        {
            get
            {
                if (IndoorUnitsID.Count == 0)
                    return 0;

                double temphold = 0.0;
                ProjectIDUsData tempdata = null;
                foreach (string s in IndoorUnitsID)
                {
                    tempdata = CurrentProject.projectIDUsManager.GetProjectIndoorByID(s);
                    if(null!=tempdata)
                        temphold += MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[tempdata.ModelID].StdCoolingCapacity;
                }
                temphold = (int)(temphold * 100) / 100.0;
                return temphold;
            }
        }
        /// <summary>
        /// Each model's cooling capacity is corrected for the project's outdoor cooling dry bulb,
        /// this room's cooling indoor wet bulb and the project's isT3 flag.
        /// </summary>
        public double ActualLoadCooling
        {
            get
            {
                if (IndoorUnitsID.Count == 0)
                    return 0;
                double temphold = 0.0;
                ProjectIDUsData tempdata = null;
                foreach (string s in IndoorUnitsID)
                {
                    tempdata = CurrentProject.projectIDUsManager.GetProjectIndoorByID(s);
                    if (null != tempdata)
                        temphold += MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[tempdata.ModelID].GetCorrectedCoolingCapacity
                            (CurrentProject.CoolingOutdoorDB, this.CoolingIndoorWB, this.CurrentProject.isT3);
                }
                temphold = (int)(temphold * 100) / 100.0;
                return temphold;
            }
        }

        
        private double unitloadheating;
        private double designedloadheating;
        public double UnitLoadHeating
        {
            get
            {
                return unitloadheating;
            }
            set
            {
                if (value < 0)
                    return;
                unitloadheating = value;
            }
        }
        public double DesignLoadHeating
        {
            get
            {
                return designedloadheating;
            }
            set
            {
                if (value < 0)
                    return;
                designedloadheating = value;
            }
        }
        public double SumLoadHeating
        {
            get
            {
                if (IndoorUnitsID.Count == 0)
                    return 0;

                double temphold = 0.0;
                ProjectIDUsData tempdata = null;
                foreach (string s in IndoorUnitsID)
                {
                    tempdata = CurrentProject.projectIDUsManager.GetProjectIndoorByID(s);
                    if (null != tempdata)
                        temphold += MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[tempdata.ModelID].StdHeatingCapacity;
                }
                temphold = (int)(temphold * 100) / 100.0;
                return temphold;
            }
        }
        /// <summary>
        /// Each model's heating capacity is corrected for the project's outdoor heating wet bulb
        /// and this room's heating indoor dry bulb.
        /// </summary>
        public double ActualLoadHeating
        {
            get
            {
                if (IndoorUnitsID.Count == 0)
                    return 0;
                double temphold = 0.0;
                ProjectIDUsData tempdata = null;
                foreach (string s in IndoorUnitsID)
                {
                    tempdata = CurrentProject.projectIDUsManager.GetProjectIndoorByID(s);
                    if (null != tempdata)
                        temphold += MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[tempdata.ModelID].GetCorrectedHeatingCapacity
                            (CurrentProject.HeatingOutdoorWB, this.HeatingIndoorDB);
                }
                temphold = (int)(temphold * 100) / 100.0;
                return temphold;
            }
        }

        /// <summary>
        /// Holds project indoor unit IDs only; the units themselves live in the project's unit
        /// manager.
        /// </summary>
        private List<string> IndoorUnitsID;
        /// <summary>
        /// Positions recorded by SetCopyNum, one per room unit, with -1 for a unit that is not on
        /// that outdoor unit; MyCopy reads and then clears them.
        /// </summary>
        public List<int> idsIndex;

        /// <summary>
        /// Returns the room's own list, so changes made through it, as MyCopy makes, change the
        /// room directly.
        /// </summary>
        public List<string> IDUsIDsList
        {
            get
            {
                return IndoorUnitsID;
            }
        }
        public int IDUsCount
        {
            get
            {
                if (null == IndoorUnitsID)
                    return 0;
                return IndoorUnitsID.Count;
            }
        }
        /// <summary>
        /// Rejects an ID that is already present and returns false, so an ID appears at most once.
        /// Unlike deletion, adding does not notify the room manager.
        /// </summary>
        public bool AddIndoorUnitByID(string ProjectIndoorID)
        {
            if (IndoorUnitsID.Contains(ProjectIndoorID) == true)
                return false;
            IndoorUnitsID.Add(ProjectIndoorID);
            return true;
        }
        /// <summary>
        /// An unknown name finds no unit, and the call then returns false.
        /// </summary>
        public bool AddIndoorUnitByName(string indname)
        {
            ProjectIDUsData ind = CurrentProject.projectIDUsManager.GetProjectIndoorByName(indname);
            return this.AddIndoorUnit(ind);
        }
        public bool AddIndoorUnit(ProjectIDUsData ind)
        {
            if (null == ind)
                return false;
            return this.AddIndoorUnitByID(ind.ID);
        }
        /// <summary>
        /// With deleteComplete set, the unit is also removed from the project itself. The room
        /// manager is told of the change only when the ID was actually in this room.
        /// </summary>
        public bool DelIndoorUnitByID(string ProjectIndoorID, bool deleteComplete = false)
        {
            if (IndoorUnitsID.Contains(ProjectIndoorID) == false)
                return false;
            IndoorUnitsID.Remove(ProjectIndoorID);
            if (true == deleteComplete)
                CurrentProject.projectIDUsManager.DelProjectIndoorByID(ProjectIndoorID);
            CurrentProject.projectRoomManager.UpdatedProjectRoom(this);
            return true;
        }
        public bool DelIndoorUnitByName(string indname, bool deleteComplete = false)
        {
            ProjectIDUsData ind = CurrentProject.projectIDUsManager.GetProjectIndoorByName(indname);
            return this.DelIndoorUnit(ind, deleteComplete);
        }
        public bool DelIndoorUnit(ProjectIDUsData ind, bool deleteComplete = false)
        {
            if (null == ind)
                return false;
            return this.DelIndoorUnitByID(ind.ID, deleteComplete);
        }
        public bool IsContainsByID(string ProjectIndoorID)
        {
            return IndoorUnitsID.Contains(ProjectIndoorID);
        }
        /// <summary>
        /// An index outside 0 to IDUsCount minus 1 yields null.
        /// </summary>
        public ProjectIDUsData GetIndoorByIndex(int index)
        {
            if (index < 0 || index >= this.IDUsCount)
                return null;
            return CurrentProject.projectIDUsManager.GetProjectIndoorByID(IndoorUnitsID[index]);
        }
#endregion
    }
}
