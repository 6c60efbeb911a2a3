/*
 * Loads the selection program's device catalogue from a SQLite-backed store into typed in-memory
 * sets and answers project-matching queries over them. The constructor creates every set, then
 * InitData has each one read itself through the shared devdata helper. A language-change event
 * reruns RefreshLanguage, which reloads the subset of sets that carry translated text. Series and
 * family queries funnel through isODUdataMatched to test outdoor units against the project's
 * series, refrigerant and power settings. AHU models from a separate XML dataset are turned into
 * an AHU family and indoor-unit entries so they can be chosen like ordinary indoor units.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;

using MyCommonTools;

namespace SelectionCode
{
	public class DeviceDataManager
	{
        /// <summary>
        /// Each path is the application startup folder joined with a relative name from
        /// MyAppConfig.MyConfig. Only this one is per instance; the data file and database paths
        /// are static.
        /// </summary>
        string ExcelConfigFile = Application.StartupPath + MyCommonTools.MyAppConfig.MyConfig.DatabaseExcelConfig;
        static string ExcelDataFile = Application.StartupPath + MyCommonTools.MyAppConfig.MyConfig.DeviceDataFile;
		static string EncryptDatabaseFile=Application.StartupPath+MyCommonTools.MyAppConfig.MyConfig.DeviceDatabase;

        /// <summary>
        /// Capacity thresholds in ascending order, paired index for index with capaHPs below.
        /// RefreshAHUdata picks the first threshold that is at least an AHU's cooling capacity, so
        /// both lists must keep the same length and order.
        /// </summary>
        List<double> capacity = new List<double> { 14.000, 16.800, 22.400, 28.000, 56.000 };
        List<double> capaHPs = new List<double> { 5.0, 6.0, 8.0, 10.0, 15.0 };

		/// <summary>
		/// Single database helper that every GetData call reads from. It is null until OpenDatabase
		/// or ResetDatabase assigns it, and both of those close the previous helper before
		/// replacing it.
		/// </summary>
		MyCommonTools.MySQLiteDbHelper devdata;

		public IDUsSeriesDataSet IDUsSeries;		//表示目前数据库中所有的室内机系列（如：标准机）及其相关信息
		public IndFamilySet IDUsFamily;			//表示目前数据库中所有的室内机型号（如：Wall Mounted）及其相关信息
		public IndoorUnitSet IndoorUnits;			//表示目前数据库中所有的室内机具体型号及相关信息

        public List<AHUclass> AHUunits;

		public ODUseriesDataSet ODUsSeries;		//表示目前数据库中所有的室外机系列（如：MRVIII）及相关信息
		public OutdoorUnitSet OutdoorUnits;		//表示目前数据库中所有的室外机具体型号及相关信息
		public IDUconnODUdata IduConnOdu;			//表示室内机连室外机特殊情况列表

        public BranchPipeSet BranchPipes;
        public RefPipeSet RefPipes;
        public GatherPipeSet GatherPipes;
        public GatherRefPipeDataSet GatherRefPipes;

		public ValveBoxSet ValveBoxes;			//VRF系列实际使用的三通阀部分
		public AHUvbDataSet AHUvbs;			//AHU专用头部原数据
		public AHUpipeDiaDataSet AHUvbPipesData;	//AHU专用头部不同制冷量下推荐管径数据

		public EasyMRVvbDataSet EasyMRVvbs;		//V-II一拖多及中小MRV系列三通阀部分

        public WiredCtrlSet WiredCtrls;			//有线控制器清单
        public WirelessCtrlSet WirelessCtrls;		//无线控制器清单
        public CentralCtrlSet CentralCtrls;		//FTC中央控制器清单
        public CentralCtrlIFset CentralCtrlIFs;		//V-III中央控制器接口
        public BMSconverterSet BMSconverters;		//BMS变换设备（电压变换、485控制接口等）清单
        public BMSifSet BMSinterfaces;			//BMS接口参数清单

        public CommunicationCableSet CommunicationCables; //室内机通信线清单
        public IndPowerCableSet IndPowerCables;	    //室内机电源线清单
        public WiredCableSet WiredCables;			//有线控制线
        public CentralCtrlCableSet CentralCtrlCables;	    //集中控制线

		//制冷量修正表
		public IDUcoolingHeaderSet		IDUcoolingHeader;
		public IDUcoolingCapacityData	IDUcoolingCapacityTable;

		//制热量修正表
		public IDUheatingHeaderSet		IDUheatingHeader;
		public IDUheatingCapacityData	IDUheatingCapacityTable;

		//ODU制冷量单列不修正表
		public ODUcoolingHeaderSet	ODUcoolingHeader;
		public ODUcoolingCapacityData		ODUcoolingCapacityTable;

		//水流量表
		public WaterVolumnSet	WaterODUsVolumn;

		//ODU制热量单列不修正表
		public ODUheatingHeaderSet	ODUheatingHeader;
		public ODUheatingCapacityData ODUheatingCapacityTable;

		public CoolingPipeLengthData	CoolingPipeLength;
		public HeatingPipeLengthData	HeatingPipeLength;

		public CoolingAirflowData	CoolingAirflow;
		public HeatingAirfolwData	HeatingAirflow;

		public DropAdjustLowerODUdata			ODUdropAdjust;
		public CoolingLengthDropAdjustData		CoolingLengthDropAdjust;
		public HeatingLengthDropAdjustData		HeatingLengthDropAdjust;
		public HeatingDefrostData				HeatingDefrost;

		public NormalODUdipswitch		NormalDipSwitchOfODU;	//V-III/V-II/V-II Pro系列室外机拨码表
		public ChillerODUseriesDataSet ChillerODUsSeries;
		public WaterODUdipswitchData	WaterDipSwitchOfODU;	//风水一体机拨码表

		public ChillerODUdataSet ChillerOutdoorUnits;		//冷水机组室外机具体参数
		public ChillerAirCooledOFCcorrected ChillerAirCooledOFCCapacityCorrected;	//冷水机组室外机定制修正表：风冷机组OFC效率修正表
		public ChillerModulerOFCcorrected ChillerModulerOFCcapacityCorrected;	//模块机OFC制冷量修正值
		public ChillerWaterCooledOFCcorrected ChillerOFCvarCapacity;	//水冷机组制冷量修正

		//各系列水冷、风水机组制冷量参数表
		public ChillerODUsCoolingCapacityHeaderDataSet	ChillerODUsCoolingCapacityHeaders;
		public ChillerODUsCoolingCapacityData			ChillerODUsCoolingCapacity;
		//各系列水冷、风水机组制热量参数表
		public ChillerODUsHeatingCapacityHeaderDataSet	ChillerODUsHeatingCapacityHeaders;
		public ChillerODUsHeatingCapacityData			ChillerODUsHeatingCapacity;


		public MatchTableDataSet CoolingMatchTable;		//制冷时室内外机匹配率数据表
		public MatchTableDataSet HeatingMatchTable;		//制热时室内外机匹配率数据表
		public CADconfigDataSet DXFconfigData;		//CAD输出配置信息

		/// <summary>
		/// Every set must exist before InitData runs, because InitData calls GetData on each
		/// without null checks. Load failures are reported with a message box and not thrown, so
		/// the manager is still constructed, possibly with partly filled sets.
		/// </summary>
		public DeviceDataManager()
		{
			IDUsSeries = new IDUsSeriesDataSet();
			IDUsFamily = new IndFamilySet();
            IndoorUnits = new IndoorUnitSet();

			ODUsSeries = new ODUseriesDataSet();

			OutdoorUnits = new OutdoorUnitSet();
            
			IduConnOdu=new IDUconnODUdata();
            
            BranchPipes = new BranchPipeSet();
            RefPipes = new RefPipeSet();
            GatherPipes = new GatherPipeSet();
            GatherRefPipes = new GatherRefPipeDataSet();

			ValveBoxes=new ValveBoxSet();
			AHUvbs=new AHUvbDataSet();
			AHUvbPipesData=new AHUpipeDiaDataSet();
			EasyMRVvbs=new EasyMRVvbDataSet();

			WiredCtrls=new WiredCtrlSet();
			WirelessCtrls=new WirelessCtrlSet();
			CentralCtrls=new CentralCtrlSet();
			CentralCtrlIFs=new CentralCtrlIFset();
			BMSconverters=new BMSconverterSet();
			BMSinterfaces=new BMSifSet();

			CommunicationCables=new CommunicationCableSet();
			IndPowerCables=new IndPowerCableSet();
			WiredCables=new WiredCableSet();
			CentralCtrlCables=new CentralCtrlCableSet();

			IDUcoolingHeader=new IDUcoolingHeaderSet();
			IDUcoolingCapacityTable=new IDUcoolingCapacityData();

			IDUheatingHeader=new IDUheatingHeaderSet();
			IDUheatingCapacityTable=new IDUheatingCapacityData();

			//室外机的制冷量表
			ODUcoolingHeader=new ODUcoolingHeaderSet();
			ODUcoolingCapacityTable=new ODUcoolingCapacityData();

			//水流量表
			WaterODUsVolumn=new WaterVolumnSet();
			//室外机的制热量表
			ODUheatingHeader=new ODUheatingHeaderSet();
			ODUheatingCapacityTable=new ODUheatingCapacityData();
			
			CoolingPipeLength=new CoolingPipeLengthData();
			HeatingPipeLength=new HeatingPipeLengthData();

			CoolingAirflow=new CoolingAirflowData();
			HeatingAirflow=new HeatingAirfolwData();

			ODUdropAdjust=new DropAdjustLowerODUdata();
			CoolingLengthDropAdjust=new CoolingLengthDropAdjustData();
			HeatingLengthDropAdjust=new HeatingLengthDropAdjustData();
			HeatingDefrost=new HeatingDefrostData();

			NormalDipSwitchOfODU=new NormalODUdipswitch();
			WaterDipSwitchOfODU=new WaterODUdipswitchData();

			ChillerODUsSeries=new ChillerODUseriesDataSet();

			ChillerOutdoorUnits=new ChillerODUdataSet();
			ChillerAirCooledOFCCapacityCorrected=new ChillerAirCooledOFCcorrected();
			ChillerModulerOFCcapacityCorrected=new ChillerModulerOFCcorrected();
			ChillerOFCvarCapacity = new ChillerWaterCooledOFCcorrected();

			ChillerODUsCoolingCapacityHeaders=new ChillerODUsCoolingCapacityHeaderDataSet();
			ChillerODUsCoolingCapacity=new ChillerODUsCoolingCapacityData();

			ChillerODUsHeatingCapacityHeaders=new ChillerODUsHeatingCapacityHeaderDataSet();
			ChillerODUsHeatingCapacity=new ChillerODUsHeatingCapacityData();

			CoolingMatchTable=new MatchTableDataSet("CoolingMatchTable");
			HeatingMatchTable=new MatchTableDataSet("HeatingMatchTable");

			DXFconfigData=new CADconfigDataSet();

			try
			{	if(!InitData())
					MessageBox.Show("Device Database Initial Error!");
			}
			catch(Exception e)
			{MessageBox.Show("Device Database Error!\r\n"+e.ToString());}

            // From here on, each language change reruns RefreshLanguage, so the same devdata must
            // still be open when that event fires.
            MyCommonTools.MyAppConfig.LanguagesManager.LanguageChangedListener += new MyCommonTools.LanguageChangedHandler(RefreshLanguage);
		}

		/// <summary>
		/// Rebuilds the database from the Excel data file using the Excel config mapping, via
		/// ImportDatabase. The in-memory sets are not reloaded here; InitData reads them again.
		/// </summary>
		public  bool ResetDatabase()
		{	if(devdata!=null)
				devdata.CloseDatabase();
			devdata=new MySQLiteDbHelper(EncryptDatabaseFile, ExcelConfigFile);

			if(!devdata.ImportDatabase(ExcelDataFile, true))
				return false;

            return true;
		}

		/// <summary>
		/// Opens the database file without an import step and returns true in every case.
		/// </summary>
		public bool OpenDatabase()
		{	if(devdata!=null)
				devdata.CloseDatabase();  
			devdata=new MySQLiteDbHelper(EncryptDatabaseFile);
			return true;
		}

		/// <summary>
		/// Needs devdata to be assigned first, by OpenDatabase, ResetDatabase or InitData.
		/// </summary>
		public void CloseDatabase()
		{	devdata.CloseDatabase();  }

		//初始化设备数据，当程序开始运行时需要调用此函数
		public bool InitData()
		{	if((devdata==null) && !OpenDatabase())
				return false;

            if (!IDUsSeries.GetData(devdata))
                return false;
            if (!IDUsFamily.GetData(devdata))
                return false;
            if (!IndoorUnits.GetData(devdata))
                return false;

            if (!ODUsSeries.GetData(devdata))
                return false;
            if (!OutdoorUnits.GetData(devdata))
                return false;
            if (!IduConnOdu.GetData(devdata))
                return false;

            if (!BranchPipes.GetData(devdata))
                return false;
            if (!RefPipes.GetData(devdata))
                return false;
            if (!GatherPipes.GetData(devdata))
                return false;
            if (!GatherRefPipes.GetData(devdata))
                return false;

            if (!ValveBoxes.GetData(devdata))
                return false;
            if (!AHUvbs.GetData(devdata))
                return false;
            if (!AHUvbPipesData.GetData(devdata))
                return false;
            if (!EasyMRVvbs.GetData(devdata))
                return false;
            if (!WiredCtrls.GetData(devdata))
                return false;
            if (!WirelessCtrls.GetData(devdata))
                return false;
            if (!CentralCtrls.GetData(devdata))
                return false;
            if (!CentralCtrlIFs.GetData(devdata))
                return false;
            if (!BMSconverters.GetData(devdata))
                return false;
            if (!BMSinterfaces.GetData(devdata))
                return false;
            if (!CommunicationCables.GetData(devdata))
                return false;
            if (!IndPowerCables.GetData(devdata))
                return false;
            if (!WiredCables.GetData(devdata))
                return false;
            if (!CentralCtrlCables.GetData(devdata))
                return false;

            if (!IDUcoolingHeader.GetData(devdata))
                return false;
            if (!IDUcoolingCapacityTable.GetData(devdata))
                return false;
            if (!IDUheatingHeader.GetData(devdata))
                return false;
            if (!IDUheatingCapacityTable.GetData(devdata))
                return false;
            //室外机的制冷量表
            if (!ODUcoolingHeader.GetData(devdata))
                return false;
            if (!ODUcoolingCapacityTable.GetData(devdata))
                return false;
            //水流量表
            if (!WaterODUsVolumn.GetData(devdata))
                return false;
            //室外机的制热量表
            if (!ODUheatingHeader.GetData(devdata))
                return false;
            if (!ODUheatingCapacityTable.GetData(devdata))
                return false;

            if (!CoolingPipeLength.GetData(devdata))
                return false;
            if (!HeatingPipeLength.GetData(devdata))
                return false;

            if (!CoolingAirflow.GetData(devdata))
                return false;
            if (!HeatingAirflow.GetData(devdata))
                return false;

            if (!ODUdropAdjust.GetData(devdata))
                return false;
            if (!CoolingLengthDropAdjust.GetData(devdata))
                return false;
            if (!HeatingLengthDropAdjust.GetData(devdata))
                return false;
            if (!HeatingDefrost.GetData(devdata))
                return false;

            if (!NormalDipSwitchOfODU.GetData(devdata))
                return false;
            if (!WaterDipSwitchOfODU.GetData(devdata))
                return false;

            // Must come after IDUsFamily, IndoorUnits and AHUvbs are loaded, because
            // RefreshAHUdata adds the AHU family and models into the first two and looks up pipe
            // diameters in AHUvbs.
            if (!LoadAHUdata())
                return false;

            if (!ChillerODUsSeries.GetData(devdata))
                return false;
            if (!ChillerOutdoorUnits.GetData(devdata))
                return false;
            if (!ChillerAirCooledOFCCapacityCorrected.GetData(devdata))
                return false;
            if (!ChillerModulerOFCcapacityCorrected.GetData(devdata))
                return false;
            if (!ChillerOFCvarCapacity.GetData(devdata))
                return false;
            if (!ChillerODUsCoolingCapacityHeaders.GetData(devdata))
                return false;
            if (!ChillerODUsCoolingCapacity.GetData(devdata))
                return false;
            if (!ChillerODUsHeatingCapacityHeaders.GetData(devdata))
                return false;
            if (!ChillerODUsHeatingCapacity.GetData(devdata))
                return false;
            if (!CoolingMatchTable.GetData(devdata))
                return false;
            if (!HeatingMatchTable.GetData(devdata))
                return false;
            if (!DXFconfigData.GetData(devdata))
                return false;

            return true;
		}

        /// <summary>
        /// Reloads only the sets that hold language-dependent text. IDUsSeries, the capacity and
        /// correction tables and the match tables are left as they are.
        /// </summary>
        public bool RefreshLanguage()
        {
            if (!IDUsFamily.GetData(devdata))
                return false;
            if (!IndoorUnits.GetData(devdata))
                return false;

            if (!ODUsSeries.GetData(devdata))
                return false;
            if (!OutdoorUnits.GetData(devdata))
                return false;
            if (!IduConnOdu.GetData(devdata))
                return false;

            if (!BranchPipes.GetData(devdata))
                return false;
            if (!RefPipes.GetData(devdata))
                return false;

            if (!GatherPipes.GetData(devdata))
                return false;
            if (!GatherRefPipes.GetData(devdata))
                return false;

            if (!ValveBoxes.GetData(devdata))
                return false;
            if (!AHUvbs.GetData(devdata))
                return false;
            if (!EasyMRVvbs.GetData(devdata))
                return false;
            if (!WiredCtrls.GetData(devdata))
                return false;
            if (!WirelessCtrls.GetData(devdata))
                return false;
            if (!CentralCtrls.GetData(devdata))
                return false;
            if (!CentralCtrlIFs.GetData(devdata))
                return false;
            if (!BMSconverters.GetData(devdata))
                return false;
            if (!BMSinterfaces.GetData(devdata))
                return false;
            if (!CommunicationCables.GetData(devdata))
                return false;
            if (!IndPowerCables.GetData(devdata))
                return false;
            if (!WiredCables.GetData(devdata))
                return false;
            if (!CentralCtrlCables.GetData(devdata))
                return false;

            // Runs after IDUsFamily and IndoorUnits are reloaded so the AHU family and models are
            // added back into the fresh lists. It also re-reads the series name through the
            // language manager.
            if (!LoadAHUdata())
                return false;

            if (!ChillerODUsSeries.GetData(devdata))
                return false;
            if (!ChillerOutdoorUnits.GetData(devdata))
                return false;

            return true;
        }


		#region 匹配检验类辅助方法

		/// <summary>
		/// A chiller project accepts only outdoor units whose SeriesID contains "-Water" and skips
		/// every other test. Any other project rejects those units, then requires an equal isT3
		/// flag, the unit's refrigerant and voltage found in the project's values, and the
		/// project's frequency found in the unit's PowerHz. All tests run, and any single failure
		/// gives false.
		/// </summary>
		public bool isODUdataMatched(MyProject curProj, OutdoorUnitData odu)
		{ bool serieOK=true;
			
			if(curProj.FirstSeries=="Chiller")	//水机项目
			{	if(odu.SeriesID.Contains("-Water")==false)	//不是chiller就错误
					serieOK=false;
			}
			else	//非水机系统
			{	if(odu.SeriesID.Contains("-Water"))	//是chiller就错误
					serieOK=false;

				if(odu.isT3 != curProj.isT3)
					serieOK=false;
			
				if(curProj.Refrigerant.IndexOf(odu.Refrigerant)<0)
					serieOK=false;

				if(curProj.PowerVoltage.IndexOf(odu.PowerVoltage)<0)
					serieOK=false;

				if(odu.PowerHz.IndexOf(curProj.PowerHz)<0)
					serieOK=false;

				// PowerType begins with the phase count, as in "1,220~230,50/60". A unit marked
				// "3," fails unless the project's PowerPhase contains "3", and a unit marked "1,"
				// fails unless it contains "1".
				if((odu.PowerType.Contains("1,") && !curProj.PowerPhase.Contains("1"))
					||(odu.PowerType.Contains("3,") && !curProj.PowerPhase.Contains("3")))
				{
					serieOK=false;
				}
			}
			return serieOK;
		}

		/// <summary>
		/// 获取当前满足该项目的所有室外机系列列表
		/// </summary>
		/// <param name="curProj">项目参数</param>
		/// <returns>满足项目的室外机系列列表</returns>
		public List<ODUseriesData> GetAllODUsSeries(MyProject curProj)
		{ List<ODUseriesData> odusseries=new List<ODUseriesData>();

            OutdoorUnitData odu = null;
			for(int i=0; i<OutdoorUnits.DataLists.Count; i++)
			{   odu = (OutdoorUnitData)(OutdoorUnits.DataLists[i]);
				if(odusseries.Contains(ODUsSeries[odu.SeriesID])==false	&&	isODUdataMatched(curProj, odu))
					odusseries.Add(ODUsSeries[odu.SeriesID]);
			}
			return odusseries;
		}

		//获取当前满足该项目的所有室内机系列列表
		public List<IDUsSeriesData> GetIDUsSeries(MyProject curProj)
		{	List<IndFamilyData> family=GetIDUsFamily(curProj);
			List<IDUsSeriesData> series=new List<IDUsSeriesData>();
			IDUsSeriesData temp=null;
			for(int i=0; i<family.Count; i++)
			{	temp=MyAppConfig.deviceDataManager.IDUsSeries[family[i].IDUsSeriesID];
				if(series.Contains(temp)==false)
					series.Add(temp);
			}

			return series;
		}

		//获取当前满足该项目的所有室内机列列表
		public List<IndFamilyData> GetIDUsFamily(MyProject curProj)
		{	List<IndFamilyData> family=new List<IndFamilyData>();
			IndoorUnitData indu=null;
			OutdoorUnitData odu=null;
			bool serieOK=true;
			foreach(string a in IDUsFamily.DataLists.Keys)
			{
				if((((IndFamilyData)IDUsFamily.DataLists[a]).IDUsSeriesID.Contains("Water")) 
					&& curProj.FirstSeries=="Chiller")
				{
					family.Add((IndFamilyData)IDUsFamily.DataLists[a]);
				}
				else
				{	serieOK=false;	// each family is judged on its own units
					for(int i=0; i<this.IndoorUnits.DataLists.Count; i++)
					{	indu=(IndoorUnitData)IndoorUnits.DataLists[i];
						if(indu.FamilyID==a)	//找到了满足该家族的所有室内机单位
						{	for(int j=0; j<OutdoorUnits.DataLists.Count; j++)
							{	odu=(OutdoorUnitData)OutdoorUnits.DataLists[j];
								// This is an exact element match on the unit's list of connecting
								// series IDs.
								if(indu.ConnectingODUseriesID.IndexOf(odu.SeriesID)>=0)	//找到了该家族室内机所连接的所有室外机系列
								{	serieOK=isODUdataMatched(curProj, odu);

									if(serieOK)
									{	family.Add((IndFamilyData)IDUsFamily.DataLists[a]);
										break;
									}
								}
							}
							// serieOK can only be true here right after the family was added, so
							// this break moves on to the next family. A false value keeps the
							// search going through the family's remaining indoor units.
							if(serieOK)	//已经找到了，无需继续找，跳出循环去寻找下一个家族
								break;
						}
					}
				}
			}

			return family;
		}

		//根据已经确定的指定系列来获取当前满足该项目的所有家族列表
		public List<IndFamilyData> GetIDUsFamily(MyProject curProj, string seriesID)
		{	List<IndFamilyData> family=GetIDUsFamily(curProj);

			for(int i=0; i<family.Count;i++)
			{	if(family[i].IDUsSeriesID!=seriesID)
				{	family.RemoveAt(i);
					i--;
				}
			}
			return family;
		}


		//判断控制器的订货学号是否为有线控制器
		public bool isWiredControllerByModel(string model)
		{
			foreach(string a in WiredCtrls.DataLists.Keys)
			{	if(WiredCtrls[a].Model==model)
					return true;
			}

			foreach(string a in WirelessCtrls.DataLists.Keys)
			{	if(WirelessCtrls[a].Model==model)
					return false;
			}

			return true;
		}

		//取得当前剩余室内机数量大于0的室外机系列号列表
		public List<string> GetODUsSeriesIDwithFreeIDUs(MyProject curProj)
		{	List<string> odusync=new List<string>();
            List<ProjectIDUsData> freeIDUs = curProj.projectIDUsManager.GetFreeIDUs();
            foreach (ProjectIDUsData pidu in freeIDUs)
            {
                // ModelID of a project indoor unit is the key into IndoorUnits, so each free unit
                // must have a catalogue entry.
                List<string> connODUseries = MyAppConfig.deviceDataManager.IndoorUnits[pidu.ModelID].ConnectingODUseriesID;
                foreach (string cod in connODUseries)
                {
                    if (!odusync.Contains(cod) 
                        && MyAppConfig.deviceDataManager.ODUsSeries[cod] != null
                        && MyAppConfig.deviceDataManager.ODUsSeries[cod].isAvailable)
                    {
                        odusync.Add(cod);
                    }
                }
            }

			OutdoorUnitData odu=null;
			bool isHave=false;
			for(int i=0; i<odusync.Count;i++)
			{	isHave=false;
				for(int j=0; j<OutdoorUnits.DataLists.Count; j++)
				{	odu=(OutdoorUnitData)OutdoorUnits.DataLists[j];
					if(odu.SeriesID==odusync[i] && isODUdataMatched(curProj, odu))
					{	isHave=true;
						break;
					}
				}
				if(!isHave)
				{	odusync.RemoveAt(i);
					i--;
				}
			}

			return odusync;
		}

        /// <summary>
        /// Match rules for chiller series live in each series' own isMatchOK. The local list shares
        /// its name with the field, so the loaded set is reached only through this.
        /// </summary>
        public List<ChillerODUseriesData> GetChillerODUsSeries(MyProject CurrentProject)
        {
            List<ChillerODUseriesData> ChillerODUsSeries = new List<ChillerODUseriesData>();
            foreach (string chillerSeriesID in this.ChillerODUsSeries.DataLists.Keys)
            {
                if (this.ChillerODUsSeries[chillerSeriesID].isMatchOK(CurrentProject))
                {
                    ChillerODUsSeries.Add(this.ChillerODUsSeries[chillerSeriesID]);
                }
            }
            return ChillerODUsSeries;
        }

		//查询当前程序中所有了的室外机系列列表
		public List<ODUseriesData> GetAllSeries(MyProject curProj)
		{	List<ODUseriesData> series=MyAppConfig.deviceDataManager.ODUsSeries.GetAllSeries();
			OutdoorUnitData odu=null;

			for(int i=0; i<series.Count; i++)
			{	bool isHave=false;
				for(int j=0; j<OutdoorUnits.DataLists.Count; j++)
				{	odu=(OutdoorUnitData)OutdoorUnits.DataLists[j];
					if(odu.SeriesID==series[i].SeriesID	&& isODUdataMatched(curProj, odu))
					{	isHave=true;
						break;
					}
				}
				if(!isHave)
				{	series.RemoveAt(i);
					i--;
				}
			}
			return series;
		}
		#endregion

		#region AHU数据

		//读取AHU数据
		public bool LoadAHUdata()
		{	
			AHUdataset ds=new AHUdataset();
			if(!ds.DataFromXml(""))
				return false;
			
			AHUunits=new List<AHUclass>();
			AHUclass ahu=null;
			for(int i=0; i<ds.Tables[0].Rows.Count; i++)
			{	ahu=new AHUclass(ds.Tables[0].Rows[i]);
				AHUunits.Add(ahu);
			}

			//将数据添加到室内机数据中
			RefreshAHUdata(AHUunits, true);

			return true;
		}

		//将AHU数据转换为标准的数据格式
		public void RefreshAHUdata(List<AHUclass> ahudata, bool clearExists=true)
		{	string ahuID="IndFamily_AHU";
			bool isHave=false;
			foreach(string key in IDUsFamily.DataLists.Keys)
			{	if(IDUsFamily[key].FamilyID==ahuID)
				{	isHave=true;	break;	}
			}

			#region 添加或删除Family
			IndFamilyData foo;
			// The AHU family is created only when there are AHU records and it is not present yet.
			// An empty record list removes the family only when clearExists is true.
			if(ahudata.Count>0 && isHave==false)	//添加新的Family属性类
			{	foo=new IndFamilyData();
				foo.FamilyID=ahuID;
				foo.IDUsSeriesID="IDUsSeries-MRV";
				foo.PicFile="\\IndPic\\FamilyS\\AHU.png";
				foo.LargePicFile="\\IndPic\\FamilyL\\AHU.png";
				foo.FamilyOrder=99;
                foo.MultiLangStr = "IndFamily.AHU";
                foo.ExtraHandleClassName = "";
                foo.NickName = "AHU";
                foo.Available = true;

				IDUsFamily.DataLists.Add(ahuID, foo);	//添加AHU数据，可能会需要一个Family属性
			}
			else if(ahudata.Count==0)
			{	if(isHave && clearExists)
					IDUsFamily.DataLists.Remove(ahuID);
			}
			#endregion

			#region 将型号添加到IndoorUnit中，用于项目管理及数据库管理

			// AHU indoor units are found by FamilyID and removed in place. Index access on
			// DataLists and its Keys is used so each removal can be followed by a step back.
			if(ahudata.Count>0)
			{	if(clearExists)	
				{	for(int i=0; i<IndoorUnits.DataLists.Keys.Count; i++)
					{	if(((IndoorUnitData)IndoorUnits.DataLists[i]).FamilyID==ahuID)
						{	IndoorUnits.DataLists.Remove(IndoorUnits.DataLists.Keys[i]);
							i--;	//同时添加的是多个相同前缀的内容就会跳过一部分，所以i必须先回退一步！
						}
					}
				}

				IndoorUnitData ind=null;
				AHUvbData ahuvb=null;
				for(int i=0; i<ahudata.Count; i++)
				{	ind=new IndoorUnitData();
					// The key is the model name plus "-AHU", so model "M1" becomes "M1-AHU".
					// Removing that key first means the Add at the end replaces an entry of the
					// same model instead of colliding with it.
					ind.ModelID=ahudata[i].Model+"-AHU";
					IndoorUnits.DataLists.Remove(ind.ModelID);

					ind.Model=ahudata[i].Model;
					ind.ID=ind.ModelID;
					ind.IsAvailable=true;
					ind.PowerType="1,220~230,50/60";
					ind.PowerConnection="L,N,GND";
					ind.PowerVoltage="220V";
					ind.PowerHz=new List<string>();
					ind.PowerHz.Add("50Hz");
					ind.PowerHz.Add("60Hz");
					// Every AHU entry is linked to the same fixed set of outdoor series.
					// GetIDUsFamily and GetODUsSeriesIDwithFreeIDUs read this list to decide
					// whether the AHU family fits a project.
					ind.ConnectingODUseriesID=new List<string>();
					ind.ConnectingODUseriesID.Add("ODU-Series-MRVIII-C-220V");
					ind.ConnectingODUseriesID.Add("ODU-Series-MRVIII-C-380V");
					ind.ConnectingODUseriesID.Add("ODU-Series-MRVIII-C-460V");
					ind.ConnectingODUseriesID.Add("ODU-Series-MRVIII-S");

					ind.ConnectingODUseriesID.Add("ODU-Series-T3");

					ind.ConnectingODUseriesID.Add("ODU-Series-MX7");
					ind.ConnectingODUseriesID.Add("ODU-Series-MRVIII-Plus");
					ind.ConnectingODUseriesID.Add("ODU-Series-MX7-T3");

					ind.FamilyID=ahuID;
					ind.Refrigerant="R410A";
					ind.PictureFile="\\IndPic\\AHU.png";

					ind.CapacityHP=0;
					ind.CoolingStdIndoorDBWB="27/19";
					ind.CoolingStdOutdoorDBWB="35/24";
					ind.HeatingStdIndoorDB="20";
					ind.HeatingStdOutdoorDBWB="7/6";
					ind.StdCoolingCapacity=ahudata[i].CoolingCapacity;
					ind.StdHeatingCapacity=ahudata[i].HeatingCapacity;

                    int capIndex = 0;
                    capIndex = 0;
                    // Finds the first threshold at least as large as the cooling capacity. A
                    // capacity of 20.0 stops at 22.4, index 2, and gives 8.0. A capacity above
                    // 56.0 runs off the end and is clamped to the last index, which gives 15.0.
                    for (; capIndex < capacity.Count; capIndex++)
                    {
                        if (ind.StdCoolingCapacity <= capacity[capIndex])
                        {
                            break;  
                        }
                    }
                    if (capIndex >= capacity.Count)
                        capIndex = capacity.Count - 1;
                    ind.CapacityHP = capaHPs[capIndex];
					ind.Airflow=0;
					ind.Noise="/";
					ind.ExternalStaticPressure="/";

					// Takes the first valve box, in key order, whose MaxCapacity covers the unit's
					// cooling capacity, and the pipe diameters below come from it. If none covers
					// it, the loop ends holding the last box enumerated.
					foreach(string key in AHUvbs.DataLists.Keys)
					{	ahuvb=(AHUvbData)AHUvbs.DataLists[key];
						if(ahuvb.MaxCapacity>=ind.StdCoolingCapacity)
							break;
					}
					
					ind.GasPipeDia=ahuvb.GasPipeDia;
					ind.LiquidPipeDia=ahuvb.LiquidPipeDia;
					ind.Size="/";
					ind.Weight=0;
					ind.Current=ahudata[i].Current;
					
					ind.ComConnectionString="";
					ind.ComConnectionString="";
					ind.WiredConnectionString="";
					ind.WiredCtrlModelID=new List<string>();
					ind.WiredCtrlModelID.Add("WiredCtrl-E17");
                    ind.WiredCtrlModelID.Add("WiredCtrl-E16B");
                    ind.WiredCtrlModelID.Add("WiredCtrl-E16A");
					ind.WiredCtrlModelID.Add("WiredCtrl_HWBA116ABK");
					ind.WirelessCtrlModelID=new List<string>();
					ind.WirelessReceiver="";

					ind.DefaultCtrl="WiredCtrl-E17";
					ind.MolectronBoard="";
					ind.Panel="";
					ind.Pump="";
					ind.Filter=new List<string>();
					ind.MFA=0;
					ind.MCA=0;
                    ind.Memo = "AHU Unit";
					ind.FamilyID=ahuID;
					ind.Family="AHU Type";
					ind.SeriesID="IDUsSeries-MRV";
					ind.Series=MyAppConfig.LanguagesManager.GetLanguageString("IDUsSeries.MRV");
					// Added under ModelID, which is also the key that project indoor units use to
					// look the model up.
					IndoorUnits.DataLists.Add(ind.ModelID, ind);
				}
			}
			else
			{	for(int i=0; i<IndoorUnits.DataLists.Keys.Count; i++)
				{	if(((IndoorUnitData)IndoorUnits.DataLists[i]).FamilyID==ahuID)
					{	IndoorUnits.DataLists.Remove(IndoorUnits.DataLists.Keys[i]);
						i--;	//同时添加的是多个相同前缀的内容就会跳过一部分，所以i必须先回退一步！
					}
				}
			}

			#endregion

			// Save path: the rows are rebuilt from the catalogue entries, not from ahudata, so the
			// file receives every AHU unit now in IndoorUnits. That includes units kept from
			// before this call.
			if(!clearExists)
			{	AHUdataset	ds=new AHUdataset();
				DataRow dr=null;
				IndoorUnitData indu=null;
				for(int i=0; i<IndoorUnits.DataLists.Keys.Count; i++)
				{	indu=(IndoorUnitData)IndoorUnits.DataLists[i];
					if(indu.FamilyID.Contains("_AHU"))
					{	dr=ds.Tables[0].NewRow();
						dr["Model"]=indu.Model;
						dr["CoolingCapacity"]=indu.StdCoolingCapacity;
						dr["HeatingCapacity"]=indu.StdHeatingCapacity;
						dr["Current"]=indu.Current;

						ds.Tables[0].Rows.Add(dr);
					}
				}

				ds.DataToXml("");
			}
		}
		#endregion

        //检查是否满足这个Chiller机组的参数要求
        public bool isChillerODUdataMatched(MyProject curProj, ChillerOutdoorData odu)
        {   return false;   }
	}
}
