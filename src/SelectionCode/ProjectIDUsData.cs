/*
 * Holds one indoor unit of a project: its id and name, model, design temperatures, controller and
 * accessory fields. Setting ModelID or ControllerID looks the value up in
 * MyAppConfig.deviceDataManager, updates the related fields and marks the project unsaved. Room
 * and ConnectedODU are not stored; each is found by searching the project's managers on every
 * read. MyCopy builds a clone or a numbered copy. Write and Read store the fields in one fixed
 * order that must stay the same in both, with Read skipping fields older project versions lack.
 */
using System;
using System.IO;

using MyCommonTools;
using static MyCommonTools.MyAppConfig;

namespace SelectionCode
{
    public class ProjectIDUsData
    {
        /// <summary>
        /// The seed starts at the current millisecond, and each constructor takes seed++. Units
        /// created within the same tick therefore still get different Random sequences.
        /// </summary>
        static private int seed = DateTime.Now.Millisecond; // Seed for random-returned function
        private Random rnum;
        private MyProject CurrentProject; // Parent project
        private string id; // Unique id
        private int copyid;
        public string Name; // User-defined name
        private string modelid; // Device model id
        private string model; // Device model-the real model of indoor unit
        public double Drop; // Drop of indoor unit
        public double CoolingIndoorDB; // Cooling indoor dry-bulb temperature provided by user
        public double CoolingIndoorWB; // Cooling indoor wet-bult temperature provided by user
        public double CoolingIndoorRH;
        public double HeatingIndoorDB; // Heating indoor dry-bulb temperature provided by user
        public double HeatingIndoorWB; // Heating indoor wet-bult temperature provided by user
        public double HeatingIndoorRH;
        private string controllerID; // the default/specified controller in working state
        private string controllermodel;
        public bool IsGroupControl; // Whether the IDU will be a group control end
        public bool isIndependentCtrl;
        public bool isTemp;
        public string Panel;//the panel
        public string Pump;
        public string Filter;

        public string ID
        {
            get { return id; }
        }
        public string CopyID
        {
            // CopyID joins id, "-cp" and the copy counter. For example, id "A" after two copies
            // gives "A-cp2".
            get { return id + "-cp" + copyid; }
        }
        public string ModelID
        {
            get
            {
                return modelid;
            }
            set
            {
                // Values are trimmed before comparing, so setting the same id with extra spaces
                // returns early and does not mark the project unsaved.
                if (modelid == value.Trim())
                {
                    return;
                }

                modelid = value.Trim();
                CurrentProject.Saved = false;

                // When the model is found, its Model and Panel are copied and controllerID is
                // cleared, so the next ControllerID read supplies the new model's default. When it
                // is not found, model becomes "" and the other fields keep their old values.
                IndoorUnitData iu = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[modelid];
                if (iu != null)
                {
                    model = iu.Model;

                    controllerID = "";

                    Panel = iu.Panel;
                }
                else
                {


                    model = "";

                }


            }
        }

        public string Model
        {
            get
            {
                return model;
            }
        }

        public ProjectRoomData Room
        {
            get
            {
                ProjectRoomData room = CurrentProject.projectRoomManager.GetRoomOfIndoor(this);
                return room;
            }
        }

        public string ControllerID
        {
            get
            {
                // Reading fills an empty controllerID from the catalog default and stores it, so
                // this getter can change state.
                if (controllerID.Trim().Length == 0)
                {
                    controllerID = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[ModelID].DefaultCtrl;
                }

                return controllerID;
            }
            set
            {
                // A blank value is replaced by the model's default controller. The controller
                // model is then looked up in the wired list first, then the wireless list, and set
                // to "" if neither has it.
                controllerID = value.Trim();
                if (controllerID == "")
                {
                    controllerID = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[ModelID].DefaultCtrl;
                }
                CurrentProject.Saved = false;


                WiredCtrlData wc = MyCommonTools.MyAppConfig.deviceDataManager.WiredCtrls[controllerID];
                if (wc != null)
                {
                    controllermodel = wc.Model;
                }
                else
                {
                    WirelessCtrlData wlc = MyCommonTools.MyAppConfig.deviceDataManager.WirelessCtrls[controllerID];
                    if (wlc != null)
                    {
                        controllermodel = wlc.Model;
                    }
                    else
                    {
                        controllermodel = "";
                    }
                }
            }
        }

        public string ControllerModel
        {
            get
            {
                // When no controller model is stored, the catalog default for the current ModelID
                // is returned, but not saved.
                if (controllermodel == null || controllermodel.Trim().Length == 0)
                {
                    return MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[ModelID].DefaultCtrlModel;
                }
                else
                {
                    return controllermodel;
                }
            }
        }

        /// <summary>
        /// 检查控制器是否一个有线控制器
        /// </summary>
        public bool IsWiredControl
        {
            get
            {
                // The result is true when the controller is in the wired list, false when it is
                // only in the wireless list, and true again when it is in neither.
                WiredCtrlData wc = MyCommonTools.MyAppConfig.deviceDataManager.WiredCtrls[ControllerID];
                if (wc != null)
                {
                    return true;
                }
                else
                {
                    WirelessCtrlData wlc = MyCommonTools.MyAppConfig.deviceDataManager.WirelessCtrls[ControllerID];
                    if (wlc != null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

            }
        }

        public ProjectIDUsData(MyProject curProj)
        {
            // With a null project the constructor returns before setting anything, so every field
            // keeps its default (null or 0).
            if (curProj == null)
            {
                return;
            }
            CurrentProject = curProj;

            rnum = new Random(seed++);
            // The id is "NewIDU-" followed by the short date, the short time and a random integer,
            // with no separators between them.
            id = "NewIDU-" + System.DateTime.Now.ToShortDateString() + System.DateTime.Now.ToShortTimeString() + rnum.Next().ToString();
            copyid = 0;
            Name = "";
            modelid = "";
            Drop = -999999;
            controllerID = "";
            Panel = "";
            Pump = "";
            Filter = "";
            IsGroupControl = false;
            isIndependentCtrl = false;
            isTemp = false;
        }

        public double ActualCoolingCapacity
        {
            get
            {
                IndoorUnitData iu = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[ModelID];
                double dResult;
                // Units whose FamilyID contains "_AHU" report their standard cooling capacity
                // without correction and a heating capacity of 0. Other units correct cooling from
                // the project's outdoor dry-bulb, this unit's indoor wet-bulb and isT3. They
                // correct heating from the outdoor wet-bulb and indoor dry-bulb.
                if (iu.FamilyID.Contains("_AHU"))
                {
                    
                    dResult = iu.StdCoolingCapacity;
                }
                else
                {
                    dResult = iu.GetCorrectedCoolingCapacity(CurrentProject.CoolingOutdoorDB, CoolingIndoorWB, CurrentProject.isT3);
                }
                return dResult;
            }
        }

        public double ActualHeatingCapacity
        {
            get
            {
                IndoorUnitData iu = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[ModelID];
                double dResult;
                if ( iu.FamilyID.Contains("_AHU"))
                {
                    dResult = 0;
                }
                else
                {
                    dResult = iu.GetCorrectedHeatingCapacity(CurrentProject.HeatingOutdoorWB, HeatingIndoorDB);
                }

                return dResult;
            }
        }
        public override string ToString()
        {
            return Name;
        }

        public ProjectODUsData ConnectedODU
        {
            get
            {
                ProjectODUsData po = null;
                // The outdoor units are scanned in index order, and the first one whose
                // IsContainsIndoor accepts this unit is returned. The result is null when none
                // does.
                for (int i = 0; i < CurrentProject.projectODUsManager.ODUsCount; ++i)
                {
                    po = CurrentProject.projectODUsManager.GetProjectOutdoorByIndex(i);
                    if (po.IsContainsIndoor(this))
                    {
                        return po;
                    }
                }

                return null;
            }
        }

        public void MyCopy(ProjectIDUsData src, bool isColone = false, bool copyRoom = true)
        {
            // A clone keeps the source's id and name. A copy instead increments the source's
            // counter and takes its CopyID, so source "A" at counter 0 yields "A-cp1", with a
            // freshly generated name.
            if (isColone)
            {
                id = src.id;
                Name = src.Name;
            }
            else
            {
                src.copyid++;
                id = src.CopyID;
                Name = NewNameGen.GetNewName(CurrentProject, GeneralDef.NameFrom.IDU);
            }

            // ModelID goes through its setter, which marks the project unsaved and clears
            // controllerID. For that reason ControllerID is assigned afterwards. Panel is copied
            // again at the end, replacing the catalog value the setter put in.
            ModelID = src.ModelID;
            Drop = src.Drop;
            // The new id is added to the source's room only when copyRoom is false.
            if (!copyRoom)
            {
                if (src.Room != null)
                {
                    src.Room.AddIndoorUnitByID(id);
                }
            }

            CoolingIndoorDB = src.CoolingIndoorDB;
            CoolingIndoorWB = src.CoolingIndoorWB;
            HeatingIndoorDB = src.HeatingIndoorDB;
            HeatingIndoorWB = src.HeatingIndoorWB;
            ControllerID = src.ControllerID;
            IsGroupControl = src.IsGroupControl;
            isIndependentCtrl = src.isIndependentCtrl;
            isTemp = src.isTemp;
            Panel = src.Panel;
            Pump = src.Pump;
            Filter = src.Filter;
        }

        #region Files Operations
        public bool Write(BinaryWriter bw)
        {
            try
            {
                // Field order here must match Read exactly: id, Name, copyid, ModelID, Drop, the
                // four temperatures, the raw controllerID, three flags, then Panel, Pump and
                // Filter. The RH fields are not written. Any exception while writing returns
                // false.
                bw.Write(id);
                bw.Write(Name);
                bw.Write(copyid);
                bw.Write(ModelID);
                bw.Write(Drop);
                bw.Write(CoolingIndoorDB);
                bw.Write(CoolingIndoorWB);
                bw.Write(HeatingIndoorDB);
                bw.Write(HeatingIndoorWB);
                bw.Write(controllerID);
                bw.Write(IsGroupControl);
                bw.Write(isIndependentCtrl);
                bw.Write(isTemp);
                bw.Write(Panel);
                bw.Write(Pump);
                bw.Write(Filter);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Read(BinaryReader br)
        {
            // Values are restored through the setters in the same order as Write. ModelID must
            // come before ControllerID and the Panel fallback, because both look up the catalog by
            // ModelID. copyid is read only when CurInterProjectVersion is above 1, and Panel only
            // from version 11 onward; otherwise Panel comes from the catalog. Exceptions are not
            // caught here.
            id = br.ReadString();
            Name = br.ReadString();
            if (MyProject.CurInterProjectVersion > 1)
            {
                copyid = br.ReadInt32();
            }

            ModelID = br.ReadString();
            Drop = br.ReadDouble();
            CoolingIndoorDB = br.ReadDouble();
            CoolingIndoorWB = br.ReadDouble();
            HeatingIndoorDB = br.ReadDouble();
            HeatingIndoorWB = br.ReadDouble();
            ControllerID = br.ReadString();
            IsGroupControl = br.ReadBoolean();
            isIndependentCtrl = br.ReadBoolean();
            isTemp = br.ReadBoolean();
            if (MyProject.CurInterProjectVersion >= 11)
            {
                Panel = br.ReadString();
            }
            else
            {
                Panel = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits[ModelID].Panel;
            }
            Pump = br.ReadString();
            Filter = br.ReadString();
            return true;
        }

        #endregion
    }
}
