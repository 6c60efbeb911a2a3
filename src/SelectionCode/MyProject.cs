using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// The project being designed: project and client data, the design conditions, power supply,
    /// refrigerant and climate (taken from the settings when a project is made), the rooms, indoor
    /// units, outdoor systems and chiller systems (each kept by its manager), and the central
    /// control systems. It saves and opens the project file and lists the project's materials.
    /// </summary>
    public class MyProject
    {
        /// <summary>
        /// Format version this program writes. Version gates in the Read methods go up to 11.
        /// </summary>
        public const int CurrentProjectVersion = 11;

        /// <summary>
        /// Version of the project file being read; the Read methods of the managers, units and
        /// diagrams test it for fields older files lack. Outside reading it is the current one.
        /// </summary>
        public static int CurInterProjectVersion = CurrentProjectVersion;

        /// <summary>
        /// First string of every project file, so that other files are refused before anything is
        /// read into the project.
        /// </summary>
        private const string FileSignature = "AirConditionSelection.Project";

        private string projectName, projectAddress, clientName, clientAddress, clientTel, clientFax, clientEmail, engineerName, memo;
        private string cityID, climate, firstSeries, powerHz, waterPowerHz;
        private int selectingCondition;
        private double coolingOutdoorDB, coolingOutdoorWB, heatingOutdoorDB, heatingOutdoorWB;

        public List<string> PowerVoltage;
        public List<string> PowerPhase;
        public List<string> Refrigerant;
        public List<string> WaterPowerVoltage;
        public List<string> WaterRefrigerant;
        public List<int> WaterUnitType;
        public List<int> CooledType;

        public ProjectIDUsManager projectIDUsManager;
        public ProjectODUsManager projectODUsManager;
        public ProjectRoomManager projectRoomManager;
        public ProjectChillerSystemManager projectChillerSystemManager;
        public List<CentralCtrlGraph> CentralCtrls;

        /// <summary>
        /// Objects given to RegisterClients, kept so that a copy of the project (undo history)
        /// reaches the same windows.
        /// </summary>
        private List<object> registeredClients;

        public MyProject()
        {
            projectName = "";
            projectAddress = "";
            clientName = "";
            clientAddress = "";
            clientTel = "";
            clientFax = "";
            clientEmail = "";
            engineerName = "";
            memo = "";

            MyConfigData cfg = MyAppConfig.MyConfig;
            cityID = cfg.City ?? "";
            climate = cfg.Climate ?? "";
            firstSeries = cfg.FirstSeries ?? "";
            powerHz = cfg.PowerHZ ?? "";
            waterPowerHz = cfg.WaterPowerHZ ?? "";
            // Copies: changing the project must not change the settings' lists.
            PowerVoltage = CopyList(cfg.PowerVoltage);
            PowerPhase = SplitList(cfg.PowerPhase);
            Refrigerant = CopyList(cfg.DefaultRefigerant);
            WaterPowerVoltage = CopyList(cfg.WaterPowerVoltage);
            WaterRefrigerant = CopyList(cfg.WaterDefaultRefrigerant);
            WaterUnitType = CopyList(cfg.WaterUnitType);
            CooledType = CopyList(cfg.WaterCooledType);
            selectingCondition = cfg.SelectionCondition;
            if (selectingCondition != ConditionType.cooling440 && selectingCondition != ConditionType.heating480)
            {
                // A setting outside cooling-only/heating-only selects for both.
                selectingCondition = ConditionType.both;
            }

            coolingOutdoorDB = cfg.CoolingOutdoorDB;
            coolingOutdoorWB = cfg.CoolingOutdoorWB;
            heatingOutdoorDB = cfg.HeatingOutdoorDB;
            heatingOutdoorWB = cfg.HeatingOutdoorWB;
            // The project's city, when known, gives the outdoor design conditions.
            CityData city = GetCity();
            if (city != null)
            {
                coolingOutdoorDB = city.CoolingOutdoorDB;
                coolingOutdoorWB = city.CoolingOutdoorWB;
                heatingOutdoorDB = city.HeatingOutdoorDB;
                heatingOutdoorWB = city.HeatingOutdoorWB;
            }

            projectIDUsManager = new ProjectIDUsManager(this);
            projectODUsManager = new ProjectODUsManager(this);
            projectRoomManager = new ProjectRoomManager(this);
            projectChillerSystemManager = new ProjectChillerSystemManager(this);
            CentralCtrls = new List<CentralCtrlGraph>();
            registeredClients = new List<object>();

            FileName = "";
            Saved = true;
        }

        private CityData GetCity()
        {
            if (cityID.Length == 0 || MyAppConfig.environmentManager == null || MyAppConfig.environmentManager.Cities == null)
            {
                return null;
            }
            return MyAppConfig.environmentManager.Cities[cityID];
        }

        private static List<T> CopyList<T>(List<T> src)
        {
            return (src == null) ? new List<T>() : new List<T>(src);
        }

        private static List<string> SplitList(string csv)
        {
            List<string> list = new List<string>();
            if (csv == null)
            {
                return list;
            }
            foreach (string s in csv.Split(','))
            {
                if (s.Trim().Length > 0)
                {
                    list.Add(s.Trim());
                }
            }
            return list;
        }

        #region Project data
        /// <summary>
        /// False once anything of the project changed after it was made, opened or saved.
        /// </summary>
        public bool Saved { get; set; }

        /// <summary>
        /// The project file it was opened from or last saved to; "" for a new project.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// A change of a text or condition makes the project unsaved.
        /// </summary>
        private void SetField<T>(ref T field, T value)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                Saved = false;
            }
        }

        public string ProjectName { get { return projectName; } set { SetField(ref projectName, value ?? ""); } }
        public string ProjectAddress { get { return projectAddress; } set { SetField(ref projectAddress, value ?? ""); } }
        public string ClientName { get { return clientName; } set { SetField(ref clientName, value ?? ""); } }
        public string ClientAddress { get { return clientAddress; } set { SetField(ref clientAddress, value ?? ""); } }
        public string ClientTel { get { return clientTel; } set { SetField(ref clientTel, value ?? ""); } }
        public string ClientFax { get { return clientFax; } set { SetField(ref clientFax, value ?? ""); } }
        public string ClientEmail { get { return clientEmail; } set { SetField(ref clientEmail, value ?? ""); } }
        public string EngineerName { get { return engineerName; } set { SetField(ref engineerName, value ?? ""); } }
        public string Memo { get { return memo; } set { SetField(ref memo, value ?? ""); } }

        /// <summary>
        /// City of the project in the environment database; rooms take their indoor conditions
        /// from it.
        /// </summary>
        public string CityID { get { return cityID; } set { SetField(ref cityID, value ?? ""); } }

        /// <summary>
        /// "T1" or "T3" (hot climate); outdoor series must match it.
        /// </summary>
        public string Climate { get { return climate; } set { SetField(ref climate, value ?? ""); } }
        public bool isT3 { get { return climate == "T3"; } }

        /// <summary>
        /// "MRV/Multi" or "Chiller": which kind of system the project is designed with.
        /// </summary>
        public string FirstSeries { get { return firstSeries; } set { SetField(ref firstSeries, value ?? ""); } }
        public string PowerHz { get { return powerHz; } set { SetField(ref powerHz, value ?? ""); } }
        public string WaterPowerHz { get { return waterPowerHz; } set { SetField(ref waterPowerHz, value ?? ""); } }

        /// <summary>
        /// One of the ConditionType values.
        /// </summary>
        public int SelectingCondition { get { return selectingCondition; } set { SetField(ref selectingCondition, value); } }

        public double CoolingOutdoorDB { get { return coolingOutdoorDB; } set { SetField(ref coolingOutdoorDB, value); } }
        public double CoolingOutdoorWB { get { return coolingOutdoorWB; } set { SetField(ref coolingOutdoorWB, value); } }
        public double HeatingOutdoorDB { get { return heatingOutdoorDB; } set { SetField(ref heatingOutdoorDB, value); } }
        public double HeatingOutdoorWB { get { return heatingOutdoorWB; } set { SetField(ref heatingOutdoorWB, value); } }
        #endregion

        #region Clients
        /// <summary>
        /// Registers a window with every manager whose client interface it implements
        /// (ProjectIndoorClient, ProjectOutdoorClient, ProjectRoomClient,
        /// ProjectChillerSystemClient); a second call for the same object does nothing.
        /// </summary>
        public void RegisterClients(object client)
        {
            if (client == null || registeredClients.Contains(client))
            {
                return;
            }
            registeredClients.Add(client);
            if (client is ProjectIndoorClient)
            {
                projectIDUsManager.RegisterClient((ProjectIndoorClient)client);
            }
            if (client is ProjectOutdoorClient)
            {
                projectODUsManager.RegisterClient((ProjectOutdoorClient)client);
            }
            if (client is ProjectRoomClient)
            {
                projectRoomManager.RegisterClient((ProjectRoomClient)client);
            }
            if (client is ProjectChillerSystemClient)
            {
                projectChillerSystemManager.RegisterClient((ProjectChillerSystemClient)client);
            }
        }
        #endregion

        #region Outdoor selection and central control
        /// <summary>
        /// The smallest outdoor model of the series (among those matching the project's power,
        /// refrigerant and climate) that takes the indoor units within maxCombination percent and
        /// passes every connection check for the project's selecting condition. Failing that, the
        /// smallest within maxCombination, else the largest of the series. "" only when the
        /// series has no model at all.
        /// </summary>
        public string SelectOutdoorForIDUs(string seriesID, string maxCombination, List<ProjectIDUsData> idus)
        {
            List<OutdoorUnitData> candidates = MyAppConfig.deviceDataManager.OutdoorUnits.GetODUdataOfSeries(this, seriesID);
            if (candidates.Count == 0)
            {
                // No model of the series matches the project any more: still choose within it.
                InitialOrderHashTable all = MyAppConfig.deviceDataManager.OutdoorUnits.DataLists;
                for (int i = 0; i < all.Count; i++)
                {
                    OutdoorUnitData od = (OutdoorUnitData)all[i];
                    if (od.SeriesID == seriesID)
                    {
                        candidates.Add(od);
                    }
                }
            }
            if (candidates.Count == 0)
            {
                return "";
            }
            // Smallest first; the stable insertion sort keeps the catalogue order of equal sizes.
            for (int i = 1; i < candidates.Count; i++)
            {
                OutdoorUnitData cur = candidates[i];
                int j = i - 1;
                while (j >= 0 && candidates[j].StdCoolingCapacity > cur.StdCoolingCapacity)
                {
                    candidates[j + 1] = candidates[j];
                    j--;
                }
                candidates[j + 1] = cur;
            }

            int maxcomb;
            double parsed;
            if (maxCombination != null && double.TryParse(maxCombination.Trim(), out parsed) && parsed > 0)
            {
                maxcomb = (int)parsed;
            }
            else
            {
                maxcomb = GetSeriesMaxCombination(seriesID);
            }
            if (idus == null)
            {
                idus = new List<ProjectIDUsData>();
            }

            OutdoorUnitData withinCombination = null;
            for (int i = 0; i < candidates.Count; i++)
            {
                AbstractIDUconnODU conn = new AbstractIDUconnODU(candidates[i], idus, new List<double>());
                string errorInfo = "";
                bool ok;
                try
                {
                    ok = conn.CheckConnIsOK(ref errorInfo, maxcomb, selectingCondition);
                }
                catch
                {
                    // A series without its capacity header cannot be checked; the combination
                    // test below still applies.
                    ok = false;
                }
                if (ok)
                {
                    return candidates[i].Model;
                }
                if (withinCombination == null && candidates[i].StdCoolingCapacity > 0
                    && conn.CoolingMaxCombinationIsOK(maxcomb, false))
                {
                    withinCombination = candidates[i];
                }
            }
            if (withinCombination != null)
            {
                return withinCombination.Model;
            }
            return candidates[candidates.Count - 1].Model;
        }

        /// <summary>
        /// The largest combination (percent) of the series' capacity table; 100 when the series
        /// has none.
        /// </summary>
        internal static int GetSeriesMaxCombination(string seriesID)
        {
            try
            {
                ODUheatingHeaderData header = MyAppConfig.deviceDataManager.ODUheatingHeader[seriesID];
                if (header != null && header.Combinations != null && header.Combinations.Count > 0)
                {
                    double max = header.Combinations[0];
                    for (int i = 1; i < header.Combinations.Count; i++)
                    {
                        max = Math.Max(max, header.Combinations[i]);
                    }
                    return (int)max;
                }
            }
            catch
            {
            }
            return 100;
        }

        /// <summary>
        /// The central control system an outdoor system is connected to, or null.
        /// </summary>
        public CentralCtrlGraph GetCentralCtrlGraph(ProjectODUsData odu)
        {
            if (odu == null)
            {
                return null;
            }
            for (int i = 0; i < CentralCtrls.Count; i++)
            {
                if (CentralCtrls[i] != null && CentralCtrls[i].isContainODU(odu))
                {
                    return CentralCtrls[i];
                }
            }
            return null;
        }

        /// <summary>
        /// CentralCtrlGraph.CentralControlMode or BMScontrolMode, None when not connected.
        /// </summary>
        public int GetCtrlModeOfODU(ProjectODUsData odu)
        {
            CentralCtrlGraph graph = GetCentralCtrlGraph(odu);
            return (graph == null) ? CentralCtrlGraph.None : graph.ControlMode;
        }

        /// <summary>
        /// Zero-based address of an indoor unit on its central control system: the outdoor
        /// systems before its own in the controller's order come first, then its place in its
        /// own system's wiring. byGroup counts control groups (a grouped unit shares its group's
        /// address), otherwise units.
        /// </summary>
        public int GetGroupNumOfIDU(ProjectIDUsData idu, bool byGroup)
        {
            if (idu == null)
            {
                return 0;
            }
            ProjectODUsData odu = idu.ConnectedODU;
            if (odu == null)
            {
                return 0;
            }
            int num = 0;
            CentralCtrlGraph graph = GetCentralCtrlGraph(odu);
            if (graph != null)
            {
                bool found = false;
                for (int c = 0; c < graph.Converters.Count && !found; c++)
                {
                    List<string> odus = graph.Converters[c].ODUsIDsConnected;
                    for (int i = 0; i < odus.Count; i++)
                    {
                        if (odus[i] == odu.ID)
                        {
                            found = true;
                            break;
                        }
                        ProjectODUsData before = projectODUsManager.GetProjectOutdoorByID(odus[i]);
                        if (before != null)
                        {
                            num += byGroup ? before.GetWiringGroups() : before.IDUsCount;
                        }
                    }
                }
            }

            WiringGraph wiring = odu.wiringGraph;
            if (wiring == null)
            {
                return num + Math.Max(0, odu.IndoorUnitIDs.IndexOf(idu.ID));
            }
            if (!byGroup)
            {
                return num + wiring.GetCtrlNum(idu.ID);
            }
            // Groups are runs of the wiring list; a group member takes its group's number.
            int groups = 0;
            for (int i = 0; i < wiring.IndoorList.Count; i++)
            {
                WiringNode node = wiring.IndoorList[i];
                bool startsGroup = !node.IsGroupCtrl || node.IsGroupFirst;
                if (node.ID == idu.ID)
                {
                    return num + (startsGroup ? groups : Math.Max(0, groups - 1));
                }
                if (startsGroup)
                {
                    groups++;
                }
            }
            return num + groups;
        }

        /// <summary>
        /// Names of the central controllers (CentralControlMode systems).
        /// </summary>
        public List<string> GetCentralCtrlNames()
        {
            List<string> names = new List<string>();
            for (int i = 0; i < CentralCtrls.Count; i++)
            {
                if (CentralCtrls[i] != null && CentralCtrls[i].ControlMode == CentralCtrlGraph.CentralControlMode)
                {
                    names.Add(CentralCtrls[i].Name);
                }
            }
            return names;
        }

        /// <summary>
        /// Names of the BMS servers (BMScontrolMode systems).
        /// </summary>
        public List<string> GetBMSCtrlNames()
        {
            List<string> names = new List<string>();
            for (int i = 0; i < CentralCtrls.Count; i++)
            {
                if (CentralCtrls[i] != null && CentralCtrls[i].ControlMode == CentralCtrlGraph.BMScontrolMode)
                {
                    names.Add(CentralCtrls[i].Name);
                }
            }
            return names;
        }

        /// <summary>
        /// Names of all BMS gateways of all central control systems.
        /// </summary>
        public List<string> GetConverterNames()
        {
            List<string> names = new List<string>();
            for (int i = 0; i < CentralCtrls.Count; i++)
            {
                if (CentralCtrls[i] == null)
                {
                    continue;
                }
                for (int j = 0; j < CentralCtrls[i].Converters.Count; j++)
                {
                    string name = CentralCtrls[i].Converters[j].Name;
                    if (name != null && name.Length > 0)
                    {
                        names.Add(name);
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// After a central control system changed (an outdoor system left it): redraws it where
        /// it is shown, gives the freed outdoor systems back to its window's list and marks the
        /// project unsaved.
        /// </summary>
        public void UpdateCentralCtrlGraph(CentralCtrlGraph graph)
        {
            if (graph == null)
            {
                return;
            }
            graph.ShowCtrlImage();
            if (graph.CtrlForm != null && !graph.CtrlForm.IsDisposed)
            {
                graph.CtrlForm.ResetFreeODUs();
            }
            Saved = false;
        }
        #endregion

        #region Material list
        private const string DeviceUnit = "set";

        /// <summary>
        /// Everything the project needs, one entry per model and kind, in the order outdoor units,
        /// indoor units and their panels, receivers and pumps, branch joints, gather pipes and
        /// valve boxes, controllers, central control devices, cables, copper pipes and the
        /// refrigerant to add. Quantities of cables and pipes are lengths in the current length
        /// unit, refrigerant in the current weight unit. Temporary units are left out. Unit prices
        /// come from the price database; what it does not list costs 0.
        /// </summary>
        public List<MaterialNode> GetMaterialList()
        {
            List<MaterialNode> list = new List<MaterialNode>();
            DeviceDataManager dev = MyAppConfig.deviceDataManager;
            UnitProcess unit = MyAppConfig.UnitConverter;

            List<ProjectODUsData> odus = new List<ProjectODUsData>();
            for (int i = 0; i < projectODUsManager.ODUsCount; i++)
            {
                ProjectODUsData odu = projectODUsManager.GetProjectOutdoorByIndex(i);
                if (!odu.isTemp && dev.OutdoorUnits[odu.ModelID] != null)
                {
                    odus.Add(odu);
                }
            }

            // Outdoor units: every module of a combination is a unit of its own.
            foreach (ProjectODUsData odu in odus)
            {
                List<OutdoorUnitData> modules = odu.SubODUs;
                if (modules.Count <= 1)
                {
                    modules = new List<OutdoorUnitData>();
                    modules.Add(dev.OutdoorUnits[odu.ModelID]);
                }
                foreach (OutdoorUnitData m in modules)
                {
                    if (m != null)
                    {
                        AddMaterial(list, MaterialCategory.Outdoor, m.Model, 1, DeviceUnit, odu.Name, ReportPicture(m.PictureFile));
                    }
                }
            }

            // Indoor units with what comes with each: panel, receiver of a wireless controller,
            // drain pump.
            for (int i = 0; i < projectIDUsManager.IDUsCount; i++)
            {
                ProjectIDUsData idu = projectIDUsManager.GetProjectIndoorByIndex(i);
                IndoorUnitData iu = (idu == null || idu.isTemp) ? null : dev.IndoorUnits[idu.ModelID];
                if (iu == null)
                {
                    continue;
                }
                AddMaterial(list, MaterialCategory.Indoor, iu.Model, 1, DeviceUnit, idu.Name, ReportPicture(iu.PictureFile));
                AddMaterial(list, MaterialCategory.Panel, idu.Panel, 1, DeviceUnit, idu.Name, "");
                if (!idu.IsWiredControl && iu.WirelessReceiver != null)
                {
                    AddMaterial(list, MaterialCategory.WirelessReceiver, iu.WirelessReceiver.Trim(), 1, DeviceUnit, idu.Name, "");
                }
                AddMaterial(list, MaterialCategory.Pump, idu.Pump, 1, DeviceUnit, idu.Name, "");
            }

            // Piping parts of the systems whose piping holds all their units.
            foreach (ProjectODUsData odu in odus)
            {
                if (!odu.isPipingOK())
                {
                    continue;
                }
                PipingGraph graph = odu.pipingGraph;
                List<PipingNode> nodes = new List<PipingNode>();
                CollectNodes(graph.OutdoorTree, nodes);
                CollectNodes(graph.IndoorTree, nodes);
                foreach (PipingNode node in nodes)
                {
                    AddPipingParts(list, node);
                }
                OutdoorUnitData od = dev.OutdoorUnits[odu.ModelID];
                if (graph.OilPepeLength > 0 && od.SubUnitsIDs.Count > 1)
                {
                    AddMaterial(list, MaterialCategory.OilDiaPipe, CurrentDia(od.OilDia.ToString()) + " " + unit.GetPipeDiaStr(),
                        unit.ToCurrentLength(graph.OilPepeLength), unit.GetLengthStr(), "", "");
                }
            }

            // Controllers and cables from the wiring diagrams; units outside any system bring
            // their own controller.
            foreach (ProjectODUsData odu in odus)
            {
                WiringGraph wiring = odu.wiringGraph;
                if (wiring == null)
                {
                    continue;
                }
                // The units' cables are set while the diagram is drawn; the bitmap is discarded.
                wiring.DrawWiringImage().Dispose();
                foreach (DeviceStaticData d in wiring.StatisticWiredController())
                {
                    AddMaterial(list, MaterialCategory.WiredCtrl, d.Model, d.Qty, DeviceUnit, odu.Name, WiredCtrlPicture(d.Model));
                }
                foreach (DeviceStaticData d in wiring.StatisticWirelessController())
                {
                    AddMaterial(list, MaterialCategory.WirelessCtrl, d.Model, d.Qty, DeviceUnit, odu.Name, WirelessCtrlPicture(d.Model));
                }
                AddCables(list, wiring.StatisticComCable(), MaterialCategory.CommunicationCable, "CableLength.Type.ComInODUandIDU");
                AddCables(list, wiring.StatisticIDUpower(), MaterialCategory.PowerCable, "CableLength.Type.PowerCable.IDU");
                AddCables(list, wiring.StatisticODUpower(), MaterialCategory.PowerCable, "CableLength.Type.PowerCable.ODU");
                AddCables(list, wiring.StatisticWiredCable(), MaterialCategory.WiredCable, "CableLength.Type.WiredCable");
            }
            for (int i = 0; i < projectIDUsManager.IDUsCount; i++)
            {
                ProjectIDUsData idu = projectIDUsManager.GetProjectIndoorByIndex(i);
                if (idu == null || idu.isTemp || idu.ConnectedODU != null || dev.IndoorUnits[idu.ModelID] == null)
                {
                    continue;
                }
                string model = idu.ControllerModel;
                if (idu.IsWiredControl)
                {
                    AddMaterial(list, MaterialCategory.WiredCtrl, model, 1, DeviceUnit, idu.Name, WiredCtrlPicture(model));
                }
                else
                {
                    AddMaterial(list, MaterialCategory.WirelessCtrl, model, 1, DeviceUnit, idu.Name, WirelessCtrlPicture(model));
                }
            }

            // Central control: the controller or the gateways, their interfaces (one per outdoor
            // system) and the network cable.
            string centralMemo = MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.CentralControl").Trim();
            foreach (CentralCtrlGraph g in CentralCtrls)
            {
                if (g == null)
                {
                    continue;
                }
                if (g.ControlMode == CentralCtrlGraph.CentralControlMode)
                {
                    CentralCtrlData cc = dev.CentralCtrls[g.ModelID ?? ""];
                    if (cc == null)
                    {
                        continue;
                    }
                    AddMaterial(list, MaterialCategory.CentralCtrl, cc.Model, 1, DeviceUnit, g.Name, ReportPicture(cc.PictureFile));
                    // One interface per outdoor system on the controller.
                    CentralCtrlIFdata cif = dev.CentralCtrlIFs[cc.InterfaceID ?? ""];
                    if (cif != null && g.Converters.Count > 0 && g.Converters[0].ODUsIDsConnected.Count > 0)
                    {
                        AddMaterial(list, MaterialCategory.CentralCtrlIF, cif.Model, g.Converters[0].ODUsIDsConnected.Count, DeviceUnit, g.Name, ReportPicture(cif.PictureFile));
                    }
                    // The network cable is made while the diagram is drawn; the bitmap is discarded.
                    g.DrawCtrlImage().Dispose();
                    PipeStaticData lan = g.StatisticControlCable();
                    if (lan.DiaStr != null && lan.Length > 0)
                    {
                        AddMaterial(list, MaterialCategory.CentralCtrlCable, lan.DiaStr, unit.ToCurrentLength(lan.Length), unit.GetLengthStr(),
                            MyAppConfig.LanguagesManager.GetLanguageString("CableLength.Type.CentralCtrlCable"), "");
                    }
                }
                else if (g.ControlMode == CentralCtrlGraph.BMScontrolMode)
                {
                    foreach (CentralCtrlNode node in g.Converters)
                    {
                        BMSconverterData conv = dev.BMSconverters[node.ID ?? ""];
                        if (conv == null)
                        {
                            continue;
                        }
                        AddMaterial(list, MaterialCategory.BMSconverter, conv.Model, 1, DeviceUnit, node.Name, ReportPicture(conv.PictureFile));
                        BMSifData bif = dev.BMSinterfaces[conv.InterfaceID ?? ""];
                        if (bif != null && node.ODUsIDsConnected.Count > 0)
                        {
                            AddMaterial(list, MaterialCategory.BMSif, bif.Model, node.ODUsIDsConnected.Count, DeviceUnit, centralMemo, ReportPicture(bif.PictureFile));
                        }
                    }
                }
            }

            // Copper pipes by size, and the refrigerant to add on site.
            string refMemo = MyAppConfig.LanguagesManager.GetLanguageString("Report.RefrigerantChargeTable.Text2");
            foreach (ProjectODUsData odu in odus)
            {
                if (odu.isPipingOK())
                {
                    List<PipingNode> nodes = new List<PipingNode>();
                    CollectNodes(odu.pipingGraph.OutdoorTree, nodes);
                    CollectNodes(odu.pipingGraph.IndoorTree, nodes);
                    foreach (PipingNode node in nodes)
                    {
                        AddPipe(list, node.AHUvbUnit == null ? node.Pipe : node.AHUvbUnit.Pipe);
                        if (node.VBunit != null)
                        {
                            AddPipe(list, node.VBunit.ThreePipe);
                        }
                        if (node.EasyMRVvbUnit != null)
                        {
                            AddPipe(list, node.EasyMRVvbUnit.Pipe);
                        }
                    }
                }
                double extra = odu.GetExtralRefCharge();
                ODUseriesData series = dev.ODUsSeries[dev.OutdoorUnits[odu.ModelID].SeriesID];
                if (extra > 0 && series != null)
                {
                    AddMaterial(list, MaterialCategory.Refrigeriant, series.Refrigerant, unit.ToCurrentWeight(extra), unit.GetWeightStr(), refMemo, "");
                }
            }

            Dictionary<string, double> prices = LoadPrices();
            foreach (MaterialNode node in list)
            {
                if (node.Unit != DeviceUnit)
                {
                    node.Quantity = Math.Round(node.Quantity, 2);
                }
                double price;
                if (prices.TryGetValue(node.Category.ToString() + "|" + node.Model, out price))
                {
                    node.UnitPrice = price;
                }
            }
            return list;
        }

        /// <summary>
        /// Unit prices from the price database ([PriceData] PriceFile, table PriceTab as
        /// DevicePriceDataManager writes it: Model, Category, Price), keyed "category|model".
        /// Without the file every price stays 0.
        /// </summary>
        private static Dictionary<string, double> LoadPrices()
        {
            Dictionary<string, double> prices = new Dictionary<string, double>();
            string priceFile = MyAppConfig.MyConfig.PriceFile;
            if (priceFile == null || priceFile.Trim().Length == 0)
            {
                return prices;
            }
            string file = Application.StartupPath + priceFile.Trim();
            if (!File.Exists(file))
            {
                return prices;
            }
            MySQLiteDbHelper db = new MySQLiteDbHelper(file);
            try
            {
                DataSet ds = db.QuerySQL("select [Model], [Category], [Price] from [PriceTab]");
                if (ds != null && ds.Tables.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow r = ds.Tables[0].Rows[i];
                        string key = ExtractFromDataRow.GetInt(r, "Category", 0).ToString() + "|" + ExtractFromDataRow.GetString(r, "Model", "");
                        prices[key] = ExtractFromDataRow.GetDouble(r, "Price", 0);
                    }
                    ds.Dispose();
                }
            }
            finally
            {
                db.CloseDatabase();
            }
            return prices;
        }

        /// <summary>
        /// One entry per kind, model and unit; another of the same adds to its quantity and its
        /// name to the memo.
        /// </summary>
        private static void AddMaterial(List<MaterialNode> list, int category, string model, double qty, string unit, string memo, string picture)
        {
            if (model == null || model.Trim().Length == 0 || qty <= 0)
            {
                return;
            }
            model = model.Trim();
            memo = (memo == null) ? "" : memo.Trim();
            foreach (MaterialNode node in list)
            {
                if (node.Category == category && node.Model == model && node.Unit == unit)
                {
                    node.Quantity += qty;
                    if (memo.Length > 0 && Array.IndexOf(node.Memo.Split(','), memo) < 0)
                    {
                        node.Memo = (node.Memo.Length == 0) ? memo : node.Memo + "," + memo;
                    }
                    return;
                }
            }
            MaterialNode n = new MaterialNode();
            n.Category = category;
            n.Model = model;
            n.Quantity = qty;
            n.Memo = memo;
            n.UnitPrice = 0;
            n.Unit = unit;
            n.PictureFile = picture ?? "";
            list.Add(n);
        }

        private void AddPipingParts(List<MaterialNode> list, PipingNode node)
        {
            DeviceDataManager dev = MyAppConfig.deviceDataManager;
            if (node.NodeType == PipingNode.BranchNode && node.ID.Length > 0)
            {
                BranchPipeData branch = dev.BranchPipes[node.ID];
                if (branch != null)
                {
                    AddMaterial(list, MaterialCategory.BranchPipe, branch.Model, 1, DeviceUnit, branch.Memo, ReportPicture(branch.PictureFile));
                }
            }
            else if (node.NodeType == PipingNode.GatherPipeNode && node.ID.Length > 0)
            {
                GatherPipeData gather = dev.GatherPipes[node.ID];
                if (gather != null)
                {
                    AddMaterial(list, MaterialCategory.GatherPipe, gather.Model, 1, DeviceUnit, gather.Memo, ReportPicture(gather.PictureFile));
                }
            }
            if (node.VBunit != null)
            {
                ValveBoxData vb = dev.ValveBoxes[node.VBunit.ModelID ?? ""];
                AddMaterial(list, MaterialCategory.ValveBox, node.VBunit.Model, 1, DeviceUnit, node.VBunit.Name, vb == null ? "" : ReportPicture(vb.Picture));
            }
            if (node.AHUvbUnit != null)
            {
                AHUvbData vb = dev.AHUvbs[node.AHUvbUnit.ModelID ?? ""];
                AddMaterial(list, MaterialCategory.AHUVB, node.AHUvbUnit.Model, 1, DeviceUnit, node.AHUvbUnit.Name, vb == null ? "" : ReportPicture(vb.PictureFile));
            }
            if (node.EasyMRVvbUnit != null)
            {
                EasyMRVvbData vb = dev.EasyMRVvbs[node.EasyMRVvbUnit.ModelID ?? ""];
                AddMaterial(list, MaterialCategory.EasyMRVvb, node.EasyMRVvbUnit.Model, 1, DeviceUnit, node.EasyMRVvbUnit.Name, vb == null ? "" : ReportPicture(vb.PictureFile));
            }
        }

        private static void AddCables(List<MaterialNode> list, List<CableStatisticData> cables, int category, string memoKey)
        {
            string memo = MyAppConfig.LanguagesManager.GetLanguageString(memoKey);
            foreach (CableStatisticData c in cables)
            {
                AddMaterial(list, category, c.Model, c.Length, MyAppConfig.UnitConverter.GetLengthStr(), memo, "");
            }
        }

        /// <summary>
        /// A pipe run by its size ("gas x liquid" in the current diameter unit) and length.
        /// </summary>
        private static void AddPipe(List<MaterialNode> list, RefrigerantPipe pipe)
        {
            if (pipe == null || pipe.PipeDia == null || pipe.PipeDia.Trim().Length == 0
                || pipe.Length == ConstVal.InvalidPipingValue || pipe.Length <= 0)
            {
                return;
            }
            UnitProcess unit = MyAppConfig.UnitConverter;
            AddMaterial(list, MaterialCategory.CuprumPipe, pipe.PipeDia.Trim() + " " + unit.GetPipeDiaStr(),
                unit.ToCurrentLength(pipe.Length), unit.GetLengthStr(), "", "");
        }

        /// <summary>
        /// A catalogue diameter (mm) in the current diameter unit; as it is when the unit has no
        /// entry for it.
        /// </summary>
        private static string CurrentDia(string standardDia)
        {
            try
            {
                return MyAppConfig.UnitConverter.ToCurrentDia(standardDia);
            }
            catch
            {
                return standardDia;
            }
        }

        /// <summary>
        /// All nodes of a piping tree, SuperMatch group members included.
        /// </summary>
        private static void CollectNodes(PipingNode node, List<PipingNode> nodes)
        {
            if (node == null || node.isTemp || nodes.Contains(node))
            {
                return;
            }
            nodes.Add(node);
            for (int i = 0; i < node.Child.Count; i++)
            {
                CollectNodes(node.Child[i], nodes);
            }
            CollectNodes(node.Lchild, nodes);
            CollectNodes(node.Rchild, nodes);
        }

        /// <summary>
        /// The report's small picture (Picture\ReportPic, .png) when there is one, else the
        /// catalogue picture; "" without a picture file.
        /// </summary>
        private static string ReportPicture(string pictureFile)
        {
            if (pictureFile == null || pictureFile.Trim().Length == 0)
            {
                return "";
            }
            string report = Application.StartupPath + "\\Picture\\ReportPic" + pictureFile.Trim().Replace(".jpg", ".png");
            if (File.Exists(report))
            {
                return report;
            }
            return Application.StartupPath + "\\Picture" + pictureFile.Trim();
        }

        private static string WiredCtrlPicture(string model)
        {
            WiredCtrlData data = (model == null) ? null : MyAppConfig.deviceDataManager.WiredCtrls.GetDataByModel(model);
            return (data == null) ? "" : ReportPicture(data.PictureFile);
        }

        private static string WirelessCtrlPicture(string model)
        {
            WirelessCtrlData data = (model == null) ? null : MyAppConfig.deviceDataManager.WirelessCtrls.GetDataByModel(model);
            return (data == null) ? "" : ReportPicture(data.Picturefile);
        }
        #endregion

        #region Copy
        /// <summary>
        /// Makes this (new) project a full copy of src with the same IDs, for the undo history.
        /// The copy reaches the same windows: the managers share src's client lists.
        /// </summary>
        public void MyCopy(MyProject src)
        {
            projectName = src.projectName;
            projectAddress = src.projectAddress;
            clientName = src.clientName;
            clientAddress = src.clientAddress;
            clientTel = src.clientTel;
            clientFax = src.clientFax;
            clientEmail = src.clientEmail;
            engineerName = src.engineerName;
            memo = src.memo;
            cityID = src.cityID;
            climate = src.climate;
            firstSeries = src.firstSeries;
            powerHz = src.powerHz;
            waterPowerHz = src.waterPowerHz;
            selectingCondition = src.selectingCondition;
            coolingOutdoorDB = src.coolingOutdoorDB;
            coolingOutdoorWB = src.coolingOutdoorWB;
            heatingOutdoorDB = src.heatingOutdoorDB;
            heatingOutdoorWB = src.heatingOutdoorWB;
            PowerVoltage = CopyList(src.PowerVoltage);
            PowerPhase = CopyList(src.PowerPhase);
            Refrigerant = CopyList(src.Refrigerant);
            WaterPowerVoltage = CopyList(src.WaterPowerVoltage);
            WaterRefrigerant = CopyList(src.WaterRefrigerant);
            WaterUnitType = CopyList(src.WaterUnitType);
            CooledType = CopyList(src.CooledType);

            // Indoor units first: rooms and outdoor systems refer to them by ID.
            projectIDUsManager.MyCopy(src.projectIDUsManager, true);
            projectRoomManager.MyCopy(src.projectRoomManager, true);
            projectODUsManager.MyCopy(src.projectODUsManager, true);

            CentralCtrls = new List<CentralCtrlGraph>();
            for (int i = 0; i < src.CentralCtrls.Count; i++)
            {
                CentralCtrlGraph graph = new CentralCtrlGraph(this);
                graph.MyCopy(src.CentralCtrls[i]);
                CentralCtrls.Add(graph);
            }

            projectChillerSystemManager = new ProjectChillerSystemManager(this);
            for (int i = 0; i < src.projectChillerSystemManager.ChillerSystemCount(); i++)
            {
                ProjectChillerSystemData system = new ProjectChillerSystemData(this);
                system.MyCopy(src.projectChillerSystemManager.GetChillerSystemByIndex(i), true);
                projectChillerSystemManager.AddChillerSystem(system);
            }
            // The chiller manager does not share its clients, so they are registered again.
            registeredClients = new List<object>(src.registeredClients);
            foreach (object client in registeredClients)
            {
                if (client is ProjectChillerSystemClient)
                {
                    projectChillerSystemManager.RegisterClient((ProjectChillerSystemClient)client);
                }
            }

            FileName = src.FileName;
            Saved = src.Saved;
        }
        #endregion

        #region Project file
        /// <summary>
        /// Saves to the project's file; with saveAs, or for a project never saved, the user picks
        /// the file first. Failures are shown to the user. True when the file was written.
        /// </summary>
        public bool Save(bool saveAs)
        {
            string fileName = FileName;
            if (saveAs || fileName.Length == 0)
            {
                string ext = MyAppConfig.MyConfig.ProjectFileExtName;
                if (ext == null || ext.Trim().Length == 0)
                {
                    ext = ".*";
                }
                ext = ext.Trim();
                if (!ext.StartsWith("."))
                {
                    ext = "." + ext;
                }
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.DefaultExt = ext;
                dialog.Filter = "Project file(*" + ext + ")|*" + ext;
                dialog.FileName = projectName.Trim();
                string folder = MyAppConfig.MyConfig.ProjectFilePath;
                if (folder != null && folder.Trim().Length > 0 && Directory.Exists(folder))
                {
                    dialog.InitialDirectory = folder;
                }
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                fileName = dialog.FileName;
                MyAppConfig.MyConfig.ProjectFilePath = Path.GetDirectoryName(fileName);
            }

            string errorInfo = "";
            if (!SaveTo(fileName, ref errorInfo))
            {
                MessageBox.Show(errorInfo, MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the project file. The whole file is made in memory first, so a failure leaves
        /// an existing file as it was.
        /// </summary>
        public bool SaveTo(string fileName, ref string errorInfo)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter bw = new BinaryWriter(ms);
                Write(bw);
                bw.Flush();
                File.WriteAllBytes(fileName, ms.ToArray());
                bw.Close();
            }
            catch (Exception e)
            {
                errorInfo = "Saving the project file failed: " + fileName + "\r\n" + e.Message;
                return false;
            }
            FileName = fileName;
            Saved = true;
            return true;
        }

        /// <summary>
        /// Reads a project file into this project, which must be new (the managers add to what
        /// they hold). Windows registered before are told of every room, unit and system read.
        /// </summary>
        public bool Open(string fileName, ref string errorInfo)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader br = new BinaryReader(fs);
                    Read(br);
                }
            }
            catch (Exception e)
            {
                errorInfo = "Opening the project file failed: " + fileName + "\r\n" + e.Message;
                return false;
            }
            FileName = fileName;
            Saved = true;
            return true;
        }

        /// <summary>
        /// The file: signature, version, the project's own fields, then the indoor units, rooms,
        /// outdoor systems, central control systems and chiller systems, each through its own
        /// Write. Read expects exactly this order.
        /// </summary>
        private void Write(BinaryWriter bw)
        {
            bw.Write(FileSignature);
            bw.Write(CurrentProjectVersion);

            bw.Write(projectName);
            bw.Write(projectAddress);
            bw.Write(clientName);
            bw.Write(clientAddress);
            bw.Write(clientTel);
            bw.Write(clientFax);
            bw.Write(clientEmail);
            bw.Write(engineerName);
            bw.Write(memo);
            bw.Write(cityID);
            bw.Write(climate);
            bw.Write(firstSeries);
            bw.Write(powerHz);
            WriteList(bw, PowerVoltage);
            WriteList(bw, PowerPhase);
            WriteList(bw, Refrigerant);
            bw.Write(waterPowerHz);
            WriteList(bw, WaterPowerVoltage);
            WriteList(bw, WaterRefrigerant);
            WriteList(bw, WaterUnitType);
            WriteList(bw, CooledType);
            bw.Write(selectingCondition);
            bw.Write(coolingOutdoorDB);
            bw.Write(coolingOutdoorWB);
            bw.Write(heatingOutdoorDB);
            bw.Write(heatingOutdoorWB);

            if (!projectIDUsManager.Write(bw))
            {
                throw new IOException("Writing the indoor units failed.");
            }
            if (!projectRoomManager.Write(bw))
            {
                throw new IOException("Writing the rooms failed.");
            }
            projectODUsManager.Write(bw);
            bw.Write(CentralCtrls.Count);
            for (int i = 0; i < CentralCtrls.Count; i++)
            {
                CentralCtrls[i].Write(bw);
            }
            projectChillerSystemManager.Write(bw);
        }

        /// <summary>
        /// While reading, CurInterProjectVersion is the file's version, so that every Read skips
        /// what older files lack; afterwards it is the current version again.
        /// </summary>
        private void Read(BinaryReader br)
        {
            string signature = br.ReadString();
            if (signature != FileSignature)
            {
                throw new InvalidDataException("Not a project file.");
            }
            int version = br.ReadInt32();
            if (version < 1 || version > CurrentProjectVersion)
            {
                throw new InvalidDataException("The project file was written by a newer version (" + version.ToString() + ").");
            }

            CurInterProjectVersion = version;
            try
            {
                projectName = br.ReadString();
                projectAddress = br.ReadString();
                clientName = br.ReadString();
                clientAddress = br.ReadString();
                clientTel = br.ReadString();
                clientFax = br.ReadString();
                clientEmail = br.ReadString();
                engineerName = br.ReadString();
                memo = br.ReadString();
                cityID = br.ReadString();
                climate = br.ReadString();
                firstSeries = br.ReadString();
                powerHz = br.ReadString();
                PowerVoltage = ReadStringList(br);
                PowerPhase = ReadStringList(br);
                Refrigerant = ReadStringList(br);
                waterPowerHz = br.ReadString();
                WaterPowerVoltage = ReadStringList(br);
                WaterRefrigerant = ReadStringList(br);
                WaterUnitType = ReadIntList(br);
                CooledType = ReadIntList(br);
                selectingCondition = br.ReadInt32();
                coolingOutdoorDB = br.ReadDouble();
                coolingOutdoorWB = br.ReadDouble();
                heatingOutdoorDB = br.ReadDouble();
                heatingOutdoorWB = br.ReadDouble();

                // Indoor units before rooms and outdoor systems, outdoor systems before central
                // control: the later ones look the earlier up by ID.
                if (!projectIDUsManager.Read(br))
                {
                    throw new InvalidDataException("Reading the indoor units failed.");
                }
                if (!projectRoomManager.Read(br))
                {
                    throw new InvalidDataException("Reading the rooms failed.");
                }
                projectODUsManager.Read(br);
                int count = br.ReadInt32();
                CentralCtrls = new List<CentralCtrlGraph>();
                for (int i = 0; i < count; i++)
                {
                    CentralCtrlGraph graph = new CentralCtrlGraph(this);
                    graph.Read(br);
                    CentralCtrls.Add(graph);
                }
                projectChillerSystemManager.Read(br);
            }
            finally
            {
                CurInterProjectVersion = CurrentProjectVersion;
            }
        }

        private static void WriteList(BinaryWriter bw, List<string> list)
        {
            bw.Write(list.Count);
            foreach (string s in list)
            {
                bw.Write(s ?? "");
            }
        }

        private static void WriteList(BinaryWriter bw, List<int> list)
        {
            bw.Write(list.Count);
            foreach (int v in list)
            {
                bw.Write(v);
            }
        }

        private static List<string> ReadStringList(BinaryReader br)
        {
            int n = br.ReadInt32();
            List<string> list = new List<string>();
            for (int i = 0; i < n; i++)
            {
                list.Add(br.ReadString());
            }
            return list;
        }

        private static List<int> ReadIntList(BinaryReader br)
        {
            int n = br.ReadInt32();
            List<int> list = new List<int>();
            for (int i = 0; i < n; i++)
            {
                list.Add(br.ReadInt32());
            }
            return list;
        }
        #endregion
    }
}
