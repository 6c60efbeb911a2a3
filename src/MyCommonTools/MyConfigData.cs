/*
 * Loads application settings from an INI file into typed fields when the object is built, and then
 * writes each change straight back to that file through the matching property setter. The
 * constructor reads every section in one pass. It turns comma-separated text into lists and Base64
 * text back into passwords, a counter and a date. It falls back to defaults for empty password,
 * counter and date entries and for missing folders. Each setter updates its field and then calls
 * IniWriteValue on one shared IniFile object, which exists only when the constructed path named an
 * existing file. EncodeBase64 and DecodeBase64 are shared by the date, password and counter
 * entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;

namespace MyCommonTools
{
    /// <summary>
    /// Getters only return fields, except Version and ValidDate, which build their result from
    /// several fields. Nothing but the constructor reads the file, so later edits to the file made
    /// elsewhere are not seen by an existing instance.
    /// </summary>
    public class MyConfigData
    {
        /// <summary>
        /// Assigned only in the constructor and only when the file exists; otherwise it stays null,
        /// and every setter needs it because each one ends in IniWriteValue.
        /// </summary>
        private IniFile IniFileObj;

        // [Client]
        private string company;		// Company 公司名称

        // [Update]
        private int versionint;		// VersionInt 版本整数 
        /// <summary>
        /// Version joins these three parts; VersionInt comes from its own key, is not derived from
        /// them and is never written by this class.
        /// </summary>
        private int major_version;		// MajorVersion 主版号
        private int minor_version;		// MinorVersion 次版号 
        private int revision_version;		// RevisionVersion 修订版号
        private string setuppackage;		// SetupPackage 安装包名称(如:Setup_V4.0.9.exe)
        private string versionmemo;		// VersionMemo 版本信息(如:内部优化了OP分支的选型计算)

        // [Start]
        private bool wellcome;		// Wellcome 标记是否显示欢迎Form
        private string cadoptfile;		// CADoptFile 记录上次打开的CAD设备序列清单文件名
        private string id;		// ID 识别码
        private int skinIndex;		// SkinIndex 皮肤索引
        private string servaddr;		// ServerAddress Web Service 地址
        /// <summary>
        /// These three parts are what is saved and loaded; validdate is only rebuilt from them by
        /// the ValidDate getter on every read.
        /// </summary>
        private int validYear;		// Valid Year 使用授权日期        
        private int validMonth;		// Valid Month 使用授权月份    
        private int validDay;		// Valid Day 使用授权天数       
        private DateTime validdate;		// ValidDate   使用授权日期
        private bool AHUtip;		// 是否显示AHU选型提示

        // [DevData]
        private string databaseExcelConfig;		// DatabaseExcelConfig 标记设备Excel 对应数据库字段的配置信息
        private string deviceDataFile;		    // DeviceDataFile 设备基本数据文件
        private string deviceDatabase;		    // DeviceDatabase 设备基本数据库文件

        // [EnvironmentData]
        private string environmentExcelConfig;		// ExcelConfig 标记环境数据Excel 对应数据库字段的配置信息
        private string environmentDataFile;		    // DataFile 环境数据文件
        private string environmentDatabase;		    // DatabaseFile 环境数据库文件

        // [PriceData]
        private string pricefile;		// PriceFile 设备价格数据文件

        // [Project Info]
        private string region;		// Region  地区
        private string country;		// Country 国家
        private string city;		// City 城市(从Web Service 下载的气象参数来源城市文件名或DeviceData里的)
        private string firstseries;		// FirstSeries RAS系列中最先选型的系列(主要是在高温地区时)
        private string climate;		// Climate 气候区域
        /// <summary>
        /// Filled from the comma-separated WaterCooledType key, one int per item, in file order.
        /// </summary>
        private List<int> watercooledtype;		// WaterCooledType 冷却状态 1-室外型(风4管)，2-内机RAS，4-室内型，8-模块机，16-水冷机，32-紧凑型热回收，64-室内型热回收
        /// <summary>
        /// These string lists come from comma-separated keys and are never empty after loading: an
        /// empty key splits into one empty string.
        /// </summary>
        private List<string> defaultref;		// DefaultRefrigerant  默认冷媒
        private List<string> waterdefaultref;		// WaterDefaultRefrigerant  水冷机默认冷媒
        private List<string> powervoltage;		// PowerVoltage  默认电源电压
        private string powerphase;		// PowerPhase  电源相数
        private List<string> waterpowervoltage;		// WaterPowerVoltage  水冷机默认电源电压
        private string powerhz;		// PowerHZ  电源Hz(和默认电源电压一一对应)
        private string waterpowerhz;		// WaterPowerHZ  水冷机电源Hz
        private int selcond;		// SelectionCondition 自动选型时判断条件  0:判断Load，1:判断COP，2:判断EER，3:价格   RAS用
        private List<int> waterunittype;		// WaterUnitType 机型的Index，用于根据机型选项指示切换Label的文字 1 单冷、2 热泵、3 单冷热回收、4 热泵热回收 ，用于水冷机选型
        /// <summary>
        /// The eight design temperatures are loaded through IniFile.GetDouble with -999999 as its
        /// last argument and saved with double.ToString(), which follows the current culture's
        /// number format.
        /// </summary>
        private double coolingindoorDB;		        // Coolding Design Indoor DB 制冷室内设计干球温度
        private double coolingindoorWB;		        // Coolding Design Indoor WB 制冷室内设计湿球温度
        private double coolingoutdoorDB;		    // Coolding Design Outdoor DB 制冷室外设计干球温度
        private double coolingoutdoorWB;		    // Coolding Design Outdoor WB 制冷室外设计湿球温度
        private double heatingindoorDB;		        // Heating Design Indoor DB 制热室内设计干球温度
        private double heatingindoorWB;		        // Heating Design Indoor WB 制热室内设计湿球温度
        private double heatingoutdoorDB;		    // Heating Design Outdoor DB 制热室外设计干球温度
        private double heatingoutdoorWB;		    // Heating Design Outdoor WB 制热室外设计湿球温度

        // [Directory]
        private string projfileext;		// ProjFileExt 项目文件(.mdf)扩展名
        /// <summary>
        /// Kept in the Language section, not in Directory.
        /// </summary>
        private int curlang;		// CurrentLanguage 当前语言
        /// <summary>
        /// If the stored folder does not exist at load time, the constructor puts the startup
        /// folder here without writing it back, so the file keeps the old text until the property
        /// is set.
        /// </summary>
        private string projfilepath;		// ProjFilePath 项目文件(.mdf)路径
        private string reportfilepath;		// ReportFilePath 报表文件(.mdf)路径
        /// <summary>
        /// Unlike the two paths above, this one is loaded without checking that the folder exists.
        /// </summary>
        private string setuppath;		// SetupPath 安装包文件路径

        // [Password]
        private string decpass;		// DevicePass 设备数据文件密码
        /// <summary>
        /// After construction these hold plain text; the file holds the Base64 form made by
        /// EncodeBase64.
        /// </summary>
        private string pricepass;		// PricePass 设备价格数据文件密码
        private string loginpass;		// LoginPass 加密和解密项目文件密码
        private string setupcheck;		// SetupCheck 安装Check, 和ID配对
        /// <summary>
        /// The InvalidCount setter keeps this in 0..55, but the constructor loads the decoded
        /// CountCheck value without that check.
        /// </summary>
        private int invalidNum; // 记录累计‘密码错误’次数

        // [Unit]
        private int tempunit;		// TemperatureUnit 温度单位: 1-摄氏度，0-华氏度
        private int capunit;		// CapacityUnit 能力单位: 1-kw，0-kcal/h
        private int airflowunit;		// AirflowUnit 风量单位: 1-立方米/小时，0-立方英尺/分
        private int weightunit;		// WeightUnit 重量单位: 1-千克，0-磅
        private int pipediaunit;		// PipeDiaUnit 配管尺寸单位: 1-英制，0-公制
        private int lengthunit;		// LengthUnit 长度单位: 1-米，0-英尺
        private int dimensionunit;		// DimensionUnit 尺寸单位: 1-毫米，0-英寸
        private int waterunit;		// WaterVolumnUnit 水流量单位: 1-立方米/小时，0-加仑/分
        private int areaunit;		// AreaUnit 面积单位: 1-平方米，0-平方英尺
        private string priceunit;		// PriceUnit 价格单位(USD,JPY,EURO,RMB...)

        // [Prefix]
        private string indpre;                      // 室内机的名称前缀
        private string outpre;                      // 室外机的名称前缀
        private string roompre;                     // 房间面积
        private string vbpre;                       // 阀体
        private string centralCtrlPre;              // 中央控制器
        private string centralCtrlDetectorPre;      // 中央控制显示屏
        private string serverPre;                   // 网关
        private string bmsConverter;                // bms转换器

        /// <summary>
        /// Trims before storing, so field and file hold the same text.
        /// </summary>
        public string Company { get { return this.company; } set { this.company = value.Trim(); IniFileObj.IniWriteValue("Client", "Company", this.company); } }
        /// <summary>
        /// Joins the three parts with dots, e.g. 4, 0 and 9 give "4.0.9".
        /// </summary>
        public string Version { get { return this.major_version.ToString() + "." + this.minor_version.ToString() + "." + this.revision_version.ToString(); } }
        public int VersionInt { get { return this.versionint; } }
        /// <summary>
        /// Each part setter writes only its own key; VersionInt is left unchanged.
        /// </summary>
        public int MajorVersion { get { return this.major_version; } set { this.major_version = value; IniFileObj.IniWriteValue("Update", "MajorVersion", value.ToString()); } }
        public int MinorVersion { get { return this.minor_version; } set { this.minor_version = value; IniFileObj.IniWriteValue("Update", "MinorVersion", value.ToString()); } }
        public int RevisionVersion { get { return this.revision_version; } set { this.revision_version = value; IniFileObj.IniWriteValue("Update", "RevisionVersion", value.ToString()); } }
        /// <summary>
        /// bool.ToString() writes "True" or "False", which Convert.ToBoolean in the constructor
        /// reads back.
        /// </summary>
        public bool Wellcome { get { return this.wellcome; } set { this.wellcome = value; IniFileObj.IniWriteValue("Start", "Wellcome", this.wellcome.ToString().Trim()); } }
        /// <summary>
        /// A blank or whitespace-only value is ignored, keeping the previous name in both field and
        /// file; otherwise the trimmed name is written first and then stored.
        /// </summary>
        public string CadOperationFile { get { return this.cadoptfile; } set { if(value.Trim().Length > 0) { IniFileObj.IniWriteValue("Start", "CADoptFile", value.Trim()); this.cadoptfile = value.Trim(); } } }
        /// <summary>
        /// No blank check here: an empty ID is written and stored like any other value.
        /// </summary>
        public string ID { get { return this.id; } set { IniFileObj.IniWriteValue("Start", "ID", value.Trim()); this.id = value.Trim(); } }
        public int SkinIndex { get { return this.skinIndex; } set { this.skinIndex = value; IniFileObj.IniWriteValue("Start", "SkinIndex", this.skinIndex.ToString()); } }
        public string ServerAddress { get { return this.servaddr; } set { this.servaddr = value.Trim(); IniFileObj.IniWriteValue("Start", "ServerAddress", this.servaddr); } }

        /// <summary>
        /// No separate date is saved: the getter builds a new DateTime from year, month and day on
        /// each read, so those three fields must form a valid date before it is called.
        /// </summary>
        public DateTime ValidDate
        { 
            get
            {
                this.validdate = new DateTime(this.validYear, this.validMonth, this.validDay);
                return this.validdate;
            } 
            set
            { 
                this.validdate = value; 
                // Only the calendar date survives in the three parts; the time of day is not
                // saved.
                this.validDay = this.validdate.Day;
                this.validMonth = this.validdate.Month;
                this.validYear = this.validdate.Year;
                // Saved as Base64 of year-month-day text with no zero padding, so month 3 is
                // written as 3; the constructor splits the decoded text on '-' in this same order.
                IniFileObj.IniWriteValue("Start", "ValidDate", MyConfigData.EncodeBase64(this.validYear + "-" + this.validMonth + "-" + this.validDay)); 
            }
        }
        public string SetupPackage { get { return this.setuppackage; } set { this.setuppackage = value.Trim(); IniFileObj.IniWriteValue("Update", "SetupPackage", this.setuppackage); } }
        public string VersionMemo { get { return this.versionmemo; } set { this.versionmemo = value.Trim(); IniFileObj.IniWriteValue("Update", "VersionMemo", this.versionmemo); } }
        /// <summary>
        /// Saved as "True" or "False" under key AHUtip in the Start section.
        /// </summary>
        public bool showAHUtip { get { return this.AHUtip; } set { this.AHUtip = value; IniFileObj.IniWriteValue("Start", "AHUtip", this.AHUtip.ToString()); } }


        /// <summary>
        /// In the DevData, EnvironmentData and PriceData setters, field and file both get the
        /// trimmed value.
        /// </summary>
        public string DatabaseExcelConfig { get { return this.databaseExcelConfig; } set { this.databaseExcelConfig = value.Trim(); IniFileObj.IniWriteValue("DevData", "DatabaseExcelConfig", value.Trim()); } }
        public string DeviceDataFile { get { return this.deviceDataFile; } set { this.deviceDataFile = value.Trim(); IniFileObj.IniWriteValue("DevData", "DeviceDataFile", value.Trim()); } }
        public string DeviceDatabase { get { return this.deviceDatabase; } set { this.deviceDatabase = value.Trim(); IniFileObj.IniWriteValue("DevData", "DeviceDatabase", value.Trim()); } }

        public string EnvironmentExcelConfig { get { return this.environmentExcelConfig; } set { this.environmentExcelConfig = value.Trim(); IniFileObj.IniWriteValue("EnvironmentData", "ExcelConfig", value.Trim()); } }
        public string EnvironmentDataFile { get { return this.environmentDataFile; } set { this.environmentDataFile = value.Trim(); IniFileObj.IniWriteValue("EnvironmentData", "DataFile", value.Trim()); } }
        /// <summary>
        /// Saved under key DatabaseFile in EnvironmentData, the same key the constructor loads.
        /// </summary>
        public string EnviromentDatabase { get { return this.environmentDatabase; } set { this.environmentDatabase = value.Trim(); IniFileObj.IniWriteValue("EnvironmentData", "DatabaseFile", value.Trim()); } }

        public string PriceFile { get { return this.pricefile; } set { this.pricefile = value.Trim(); IniFileObj.IniWriteValue("PriceData", "PriceFile", value.Trim()); } }

        /// <summary>
        /// These keys live in the ProjectInfo section, written without a space, which is also the
        /// name the constructor reads.
        /// </summary>
        public string Region { get { return this.region; } set { this.region = value.Trim(); IniFileObj.IniWriteValue("ProjectInfo", "Region", this.region); } }
        public string Country { get { return this.country; } set { this.country = value.Trim(); IniFileObj.IniWriteValue("ProjectInfo", "Country", this.country); } }
        public string City { get { return this.city; } set { this.city = value.Trim(); IniFileObj.IniWriteValue("ProjectInfo", "City", this.city); } }
        /// <summary>
        /// Unlike its neighbours, the value is stored and written as given, without trimming.
        /// </summary>
        public string FirstSeries { get { return this.firstseries; } set { this.firstseries = value; IniFileObj.IniWriteValue("ProjectInfo", "FirstSeries", this.firstseries); } }
        public string Climate { get { return this.climate; } set { this.climate = value.Trim(); IniFileObj.IniWriteValue("ProjectInfo", "Climate", value.ToString().Trim()); } }
               
        /// <summary>
        /// Keeps the caller's list object itself and writes its items joined by commas, e.g. 1, 4
        /// and 16 become "1,4,16"; items added later through the getter reach the file only when
        /// the setter runs again.
        /// </summary>
        public List<int> WaterCooledType 
        { 
            get { return this.watercooledtype; } 
            set 
            { 
                this.watercooledtype = value;
                string wct = "";
                for (int i = 0; i < this.watercooledtype.Count; i++)
                { 
                    wct += this.watercooledtype[i] + ",";
                }
                // Drops the trailing comma. The list must hold at least one item: with none, wct
                // is empty, Substring gets length -1 and throws ArgumentOutOfRangeException after
                // the field is already replaced.
                wct = wct.Substring(0, wct.Length - 1);
                IniFileObj.IniWriteValue("ProjectInfo", "WaterCooledType", wct); 
            }
        }

        /// <summary>
        /// Same join as WaterCooledType; an item that itself contains a comma comes back as two
        /// items on the next load, because the constructor splits on every comma.
        /// </summary>
        public List<string> DefaultRefigerant
        {
            get { return this.defaultref; } 
            set 
            { 
                this.defaultref = value;
                string waterdefaultref = "";
                for (int i = 0; i < this.defaultref.Count; i++)
                { 
                    waterdefaultref = waterdefaultref + this.defaultref[i] + ",";
                }
                waterdefaultref = waterdefaultref.Substring(0, waterdefaultref.Length - 1);
                IniFileObj.IniWriteValue("ProjectInfo", "DefaultRefrigerant", waterdefaultref); 
            }
        }

        /// <summary>
        /// Saved under key WaterRefrigerant, the key the constructor reads for this list.
        /// </summary>
        public List<string> WaterDefaultRefrigerant
        {
            get { return this.waterdefaultref; }
            set
            {
                this.waterdefaultref = value;
                string waterdefaultref = "";
                for (int i = 0; i < this.waterdefaultref.Count; i++)
                {
                    waterdefaultref = waterdefaultref + this.waterdefaultref[i] + ",";
                }
                waterdefaultref = waterdefaultref.Substring(0, waterdefaultref.Length - 1);
                IniFileObj.IniWriteValue("ProjectInfo", "WaterRefrigerant", waterdefaultref);
            }
        }

        /// <summary>
        /// Same comma join and same need for at least one item as the other list setters.
        /// </summary>
        public List<string> PowerVoltage 
        {
            get { return this.powervoltage; } 
            set 
            { 
                this.powervoltage = value; 
                string pv = "";
                for (int i = 0; i < this.powervoltage.Count; i++)
                { 
                    pv = pv + this.powervoltage[i] + ",";
                }
                pv = pv.Substring(0, pv.Length - 1);
                IniFileObj.IniWriteValue("ProjectInfo", "PowerVoltage", pv); 
            }
        }

        /// <summary>
        /// Stored and written untrimmed; the constructor trims when loading, so outer spaces
        /// disappear on the next load.
        /// </summary>
        public string PowerPhase { get { return this.powerphase; } set { this.powerphase = value; IniFileObj.IniWriteValue("ProjectInfo", "PowerPhase", value); } }

        public List<string> WaterPowerVoltage 
        {
            get { return this.waterpowervoltage; } 
            set 
            { 
                this.waterpowervoltage = value; 
                string pv = "";
                for (int i = 0; i < this.waterpowervoltage.Count; i++)
                { 
                    pv = pv + this.waterpowervoltage[i] + ",";
                }
                pv = pv.Substring(0, pv.Length - 1);
                IniFileObj.IniWriteValue("ProjectInfo", "WaterPowerVoltage", pv); 
            }
        }

        /// <summary>
        /// The field keeps the value as given while the file gets the trimmed text;
        /// value.ToString() on a string returns the same text.
        /// </summary>
        public string PowerHZ { get { return this.powerhz; } set { this.powerhz = value; IniFileObj.IniWriteValue("ProjectInfo", "PowerHZ", value.ToString().Trim()); } }
        public string WaterPowerHZ { get { return this.waterpowerhz; } set { this.waterpowerhz = value; IniFileObj.IniWriteValue("ProjectInfo", "WaterPowerHZ", value.ToString().Trim()); } }
        /// <summary>
        /// Any int is accepted and written; no range is checked here.
        /// </summary>
        public int SelectionCondition { get { return this.selcond; } set { this.selcond = value; IniFileObj.IniWriteValue("ProjectInfo", "SelectionCondition", value.ToString().Trim()); } }

        /// <summary>
        /// Same join as WaterCooledType; on load each item goes back through Convert.ToInt32.
        /// </summary>
        public List<int> WaterUnitType 
        {
            get { return this.waterunittype; } 
            set 
            { 
                this.waterunittype = value;
                string wut = "";
                for (int i = 0; i < this.waterunittype.Count; i++)
                { 
                    wut = wut + this.waterunittype[i] + ",";
                }
                wut = wut.Substring(0, wut.Length - 1);
                IniFileObj.IniWriteValue("ProjectInfo", "WaterUnitType", wut); 
            }
        }

        /// <summary>
        /// Each design temperature setter writes the double as text in the current culture's number
        /// format.
        /// </summary>
        public double CoolingIndoorDB { get { return this.coolingindoorDB; } set { this.coolingindoorDB = value; IniFileObj.IniWriteValue("ProjectInfo", "CoolingIndoorDB", value.ToString().Trim()); } }
        public double CoolingIndoorWB { get { return this.coolingindoorWB; } set { this.coolingindoorWB = value; IniFileObj.IniWriteValue("ProjectInfo", "CoolingIndoorWB", value.ToString().Trim()); } }
        public double CoolingOutdoorDB { get { return this.coolingoutdoorDB; } set { this.coolingoutdoorDB = value; IniFileObj.IniWriteValue("ProjectInfo", "CoolingOutdoorDB", value.ToString().Trim()); } }
        public double CoolingOutdoorWB { get { return this.coolingoutdoorWB; } set { this.coolingoutdoorWB = value; IniFileObj.IniWriteValue("ProjectInfo", "CoolingOutdoorWB", value.ToString().Trim()); } }
        public double HeatingIndoorDB { get { return this.heatingindoorDB; } set { this.heatingindoorDB = value; IniFileObj.IniWriteValue("ProjectInfo", "HeatingIndoorDB", value.ToString().Trim()); } }
        public double HeatingIndoorWB { get { return this.heatingindoorWB; } set { this.heatingindoorWB = value; IniFileObj.IniWriteValue("ProjectInfo", "HeatingIndoorWB", value.ToString().Trim()); } }
        public double HeatingOutdoorDB { get { return this.heatingoutdoorDB; } set { this.heatingoutdoorDB = value; IniFileObj.IniWriteValue("ProjectInfo", "HeatingOutdoorDB", value.ToString().Trim()); } }
        public double HeatingOutdoorWB { get { return this.heatingoutdoorWB; } set { this.heatingoutdoorWB = value; IniFileObj.IniWriteValue("ProjectInfo", "HeatingOutdoorWB", value.ToString().Trim()); } }

        /// <summary>
        /// Read and written under ProjectInfo, not Directory.
        /// </summary>
        public string ProjectFileExtName { get { return this.projfileext; } set { this.projfileext = value.Trim(); IniFileObj.IniWriteValue("ProjectInfo", "ProjFileExt", value.ToString().Trim()); } }
        public int CurrentLanguage { get { return this.curlang; } set { this.curlang = value; IniFileObj.IniWriteValue("Language", "CurrentLanguage", this.curlang.ToString()); } }
        /// <summary>
        /// Any text is stored and written; the folder-exists check with its startup-folder fallback
        /// runs only in the constructor.
        /// </summary>
        public string ProjectFilePath { get { return this.projfilepath; } set { this.projfilepath = value; IniFileObj.IniWriteValue("Directory", "ProjFilePath", this.projfilepath); } }
        public string ReportFilePath { get { return this.reportfilepath; } set { this.reportfilepath = value; IniFileObj.IniWriteValue("Directory", "ReportFilePath", this.reportfilepath); } }
        /// <summary>
        /// Blank or whitespace-only values are ignored, like CadOperationFile and PriceUnit.
        /// </summary>
        public string SetupPath { get { return this.setuppath; } set { if(value.Trim().Length > 0) { this.setuppath = value.Trim(); IniFileObj.IniWriteValue("Directory", "SetupPath", this.setuppath); } } }

        /// <summary>
        /// The field keeps the plain value and the file gets its Base64 form; an empty value leaves
        /// the field empty while the file gets the Base64 of "DEFAULT_PASSWORD".
        /// </summary>
        public string DevicePassword { get { return this.decpass; } set { this.decpass = value; if(this.decpass.Length > 0) { IniFileObj.IniWriteValue("Password", "DevicePass", MyConfigData.EncodeBase64(this.decpass)); } else { IniFileObj.IniWriteValue("Password", "DevicePass", MyConfigData.EncodeBase64("DEFAULT_PASSWORD")); } } }
        public string PricePassword { get { return this.pricepass; } set { this.pricepass = value; if(this.pricepass.Length > 0) { IniFileObj.IniWriteValue("Password", "PricePass", MyConfigData.EncodeBase64(this.pricepass)); } else { IniFileObj.IniWriteValue("Password", "PricePass", MyConfigData.EncodeBase64("DEFAULT_PASSWORD")); } } }
        public string LoginPassword { get { return this.loginpass; } set { this.loginpass = value; if(this.loginpass.Length > 0) { IniFileObj.IniWriteValue("Password", "LoginPass", MyConfigData.EncodeBase64(this.loginpass)); } else { IniFileObj.IniWriteValue("Password", "LoginPass", MyConfigData.EncodeBase64("DEFAULT_PASSWORD")); } } }
        /// <summary>
        /// An empty value writes the Base64 of "not setup"; the constructor's fallback passes
        /// "invalid", which is non-empty, so it takes the first branch instead.
        /// </summary>
        public string SetupCheck { get { return this.setupcheck; } set { this.setupcheck = value; if(this.setupcheck.Length > 0) { IniFileObj.IniWriteValue("Password", "SetupCheck", MyConfigData.EncodeBase64(this.setupcheck)); } else { IniFileObj.IniWriteValue("Password", "SetupCheck", MyConfigData.EncodeBase64("not setup")); } } }
        /// <summary>
        /// Values from 1 to 55 are kept; zero, negatives and anything above 55 become 0, e.g. 56
        /// stores 0 and 3 stores 3.
        /// </summary>
        public int InvalidCount {
            get { return this.invalidNum; }
            set {
                if (value <= 0 || value > 55) {
                    this.invalidNum = 0;
                } else {
                    this.invalidNum = value;
                }
                // Saved under key CountCheck as Base64 of the decimal text; with Encoding.Unicode
                // a count of 1 becomes "MQA=".
                IniFileObj.IniWriteValue("Password", "CountCheck", MyConfigData.EncodeBase64(this.invalidNum.ToString()));
            }
        }

        /// <summary>
        /// Each unit setter writes plain decimal text of the int to the Unit section.
        /// </summary>
        public int TemperatureUnit { get { return this.tempunit; } set { this.tempunit = value; IniFileObj.IniWriteValue("Unit", "TemperatureUnit", this.tempunit.ToString()); } }
        public int CapacityUnit { get { return this.capunit; } set { this.capunit = value; IniFileObj.IniWriteValue("Unit", "CapacityUnit", this.capunit.ToString()); } }
        public int AirflowUnit { get { return this.airflowunit; } set { this.airflowunit = value; IniFileObj.IniWriteValue("Unit", "AirflowUnit", this.airflowunit.ToString()); } }
        public int WeightUnit { get { return this.weightunit; } set { this.weightunit = value; IniFileObj.IniWriteValue("Unit", "WeightUnit", this.weightunit.ToString()); } }
        public int PipeDiaUnit { get { return this.pipediaunit; } set { this.pipediaunit = value; IniFileObj.IniWriteValue("Unit", "PipeDiaUnit", this.pipediaunit.ToString()); } }
        public int LengthUnit { get { return this.lengthunit; } set { this.lengthunit = value; IniFileObj.IniWriteValue("Unit", "LengthUnit", this.lengthunit.ToString()); } }
        public int DimensionUnit { get { return this.dimensionunit; } set { this.dimensionunit = value; IniFileObj.IniWriteValue("Unit", "DimensionUnit", this.dimensionunit.ToString()); } }
        public int WaterVolumnUnit { get { return this.waterunit; } set { this.waterunit = value; IniFileObj.IniWriteValue("Unit", "WaterVolumnUnit", this.waterunit.ToString()); } }
        public int AreaUnit { get { return this.areaunit; } set { this.areaunit = value; IniFileObj.IniWriteValue("Unit", "AreaUnit", this.areaunit.ToString()); } }
        /// <summary>
        /// Blank values are ignored; otherwise the trimmed code is stored and written.
        /// </summary>
        public string PriceUnit { get { return this.priceunit; } set { if(value.Trim().Length > 0) { this.priceunit = value.Trim(); IniFileObj.IniWriteValue("Unit", "PriceUnit", this.priceunit); } } }

        public string IndoorPrefix { get { return this.indpre; } set { this.indpre = value.Trim(); IniFileObj.IniWriteValue("Prefix", "Indoor", this.indpre); } }
        public string OutdoorPrefix { get { return this.outpre; } set { this.outpre = value.Trim(); IniFileObj.IniWriteValue("Prefix", "Outdoor", this.outpre); } }
        public string RoomPrefix { get { return this.roompre; } set { this.roompre = value.Trim(); IniFileObj.IniWriteValue("Prefix", "Room", this.roompre); } }
        public string ValveBoxPrefix { get { return this.vbpre; } set { this.vbpre = value.Trim(); IniFileObj.IniWriteValue("Prefix", "ValveBox", this.vbpre); } }
        public string CentralControllorPrefix { get { return this.centralCtrlPre; } set { this.centralCtrlPre = value.Trim(); IniFileObj.IniWriteValue("Prefix", "CentralControllor", this.centralCtrlPre); } }
        /// <summary>
        /// Saved under key CentralCtrlDector, the spelling the constructor reads.
        /// </summary>
        public string CentralCtrlDetectorPrefix { get { return this.centralCtrlDetectorPre; } set { this.centralCtrlDetectorPre = value.Trim(); IniFileObj.IniWriteValue("Prefix", "CentralCtrlDector", this.centralCtrlDetectorPre); } }
        public string ServerPrefix { get { return this.serverPre; } set { this.serverPre = value.Trim(); IniFileObj.IniWriteValue("Prefix", "Server", this.serverPre); } }
        public string BMSconverter { get { return this.bmsConverter; } set { this.bmsConverter = value.Trim(); IniFileObj.IniWriteValue("Prefix", "BMSconverter", this.bmsConverter); } }

        /// <summary>
        /// Does nothing when fn is not an existing file: every field keeps its default and
        /// IniFileObj stays null. Otherwise it reads each section in turn. Most numbers and
        /// booleans go through Convert with no fallback, so text those methods cannot parse stops
        /// construction with a FormatException.
        /// </summary>
        public MyConfigData(string fn)
        { 
            if(File.Exists(fn))
            {
                // Must come first: the fallbacks below call property setters that write through
                // this object.
                IniFileObj = new IniFile(fn);

                // [Client]
                this.company = IniFileObj.IniReadValue("Client", "Company").ToString().Trim();

                // [Update]
                string s = IniFileObj.IniReadValue("Update", "VersionInt").ToString().Trim();
                // VersionInt is only ever read here.
                this.versionint = Convert.ToInt32(s);
                s = IniFileObj.IniReadValue("Update", "MajorVersion").ToString().Trim();
                this.major_version = Convert.ToInt32(s);
                s = IniFileObj.IniReadValue("Update", "MinorVersion").ToString().Trim();
                this.minor_version = Convert.ToInt32(s);
                s = IniFileObj.IniReadValue("Update", "RevisionVersion").ToString().Trim();
                this.revision_version = Convert.ToInt32(s);
                this.setuppackage = Convert.ToString(IniFileObj.IniReadValue("Update", "SetupPackage"));
                this.versionmemo = Convert.ToString(IniFileObj.IniReadValue("Update", "VersionMemo"));

                // [Start]
                s = IniFileObj.IniReadValue("Start", "Wellcome").ToString().Trim();
                this.wellcome = Convert.ToBoolean(s);
                this.cadoptfile = Convert.ToString(IniFileObj.IniReadValue("Start", "CADoptFile"));
                this.id = Convert.ToString(IniFileObj.IniReadValue("Start", "ID"));
                this.skinIndex = Convert.ToInt32(IniFileObj.IniReadValue("Start", "SkinIndex"));
                this.servaddr = Convert.ToString(IniFileObj.IniReadValue("Start", "ServerAddress"));
                // An empty entry goes through the ValidDate setter, which sets the three parts
                // from the current moment and writes the encoded date back, so the file gains the
                // key on first load.
                s = IniFileObj.IniReadValue("Start", "ValidDate");
                if(s.Trim().Length == 0)
                {
                    this.ValidDate = DateTime.Now;
                }
                else
                {
                    // The decoded text splits on '-': item 0 is the year, 1 the month, 2 the day,
                    // the setter's order. Text that is not valid Base64 makes DecodeBase64 throw.
                    s = MyConfigData.DecodeBase64(s); 
                    string[] buf = s.Split('-'); 
                    this.validDay = Convert.ToInt32(buf[2]);
                    this.validMonth = Convert.ToInt32(buf[1]);
                    this.validYear = Convert.ToInt32(buf[0]);
                }
                // Read straight through Convert.ToBoolean, matching the "True"/"False" text the
                // setter writes.
                this.AHUtip = Convert.ToBoolean(IniFileObj.IniReadValue("Start", "AHUtip"));

                // [DevData]
                this.databaseExcelConfig = IniFileObj.IniReadValue("DevData", "DatabaseExcelConfig");
                this.deviceDataFile = IniFileObj.IniReadValue("DevData", "DeviceDataFile");
                this.deviceDatabase = IniFileObj.IniReadValue("DevData", "DeviceDatabase");

                // [EnvironmentData]
                this.environmentExcelConfig = IniFileObj.IniReadValue("EnvironmentData", "ExcelConfig");
                this.environmentDataFile = IniFileObj.IniReadValue("EnvironmentData", "DataFile");
                this.environmentDatabase = IniFileObj.IniReadValue("EnvironmentData", "DatabaseFile");

                // [PriceData]
                this.pricefile = IniFileObj.IniReadValue("PriceData", "PriceFile");

                // [Project Info]
                this.region = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "Region"));
                this.country = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "Country"));
                this.city = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "City"));
                this.firstseries = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "FirstSeries"));
                this.climate = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "Climate"));
                
                s = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "WaterCooledType"));
                // Split on ',' always yields at least one item; an empty value yields one empty
                // item, which Convert.ToInt32 rejects with FormatException.
                List<string> templist = new List<string>(s.Split(new char[] { ',' }));
                this.watercooledtype = new List<int>();
                for (int i = 0; i < templist.Count; i++)
                { 
                    this.watercooledtype.Add(Convert.ToInt32(templist[i])); 
                }
                s = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "DefaultRefrigerant"));
                // String lists keep every item as split, empty ones included.
                this.defaultref = new List<string>(s.Split(new char[] { ',' }));
                s = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "WaterRefrigerant"));
                this.waterdefaultref = new List<string>(s.Split(new char[] { ',' }));
                s = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "PowerVoltage"));
                this.powervoltage = new List<string>(s.Split(new char[] { ',' }));
                s = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "WaterPowerVoltage"));
                this.waterpowervoltage = new List<string>(s.Split(new char[] { ',' }));
                this.powerhz = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "PowerHZ"));
                this.waterpowerhz = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "WaterPowerHZ"));
                this.powerphase = IniFileObj.IniReadValue("ProjectInfo", "PowerPhase").Trim();
                this.selcond = Convert.ToInt32(IniFileObj.IniReadValue("ProjectInfo", "SelectionCondition"));
                // Loaded between the list reads; the order of these independent reads does not
                // matter.
                this.coolingindoorDB = IniFile.GetDouble(IniFileObj, "ProjectInfo", "CoolingIndoorDB", -999999);
                s = Convert.ToString(IniFileObj.IniReadValue("ProjectInfo", "WaterUnitType"));
                templist = new List<string>(s.Split(new char[] { ',' }));
                this.waterunittype = new List<int>();
                for (int i = 0; i < templist.Count; i++)
                {
                    this.waterunittype.Add(Convert.ToInt32(templist[i]));
                }
                this.coolingindoorWB = IniFile.GetDouble(IniFileObj, "ProjectInfo", "CoolingIndoorWB", -999999);
                this.coolingoutdoorDB = IniFile.GetDouble(IniFileObj, "ProjectInfo", "CoolingOutdoorDB", -999999);
                this.coolingoutdoorWB = IniFile.GetDouble(IniFileObj, "ProjectInfo", "CoolingOutdoorWB", -999999);
                this.heatingindoorDB = IniFile.GetDouble(IniFileObj, "ProjectInfo", "HeatingIndoorDB", -999999);
                this.heatingindoorWB = IniFile.GetDouble(IniFileObj, "ProjectInfo", "HeatingIndoorWB", -999999);
                this.heatingoutdoorDB = IniFile.GetDouble(IniFileObj, "ProjectInfo", "HeatingOutdoorDB", -999999);
                this.heatingoutdoorWB = IniFile.GetDouble(IniFileObj, "ProjectInfo", "HeatingOutdoorWB", -999999);

                // [Directory]
                this.projfileext = IniFileObj.IniReadValue("ProjectInfo", "ProjFileExt");
                this.curlang = Convert.ToInt32(IniFileObj.IniReadValue("Language", "CurrentLanguage"));
                this.projfilepath = IniFileObj.IniReadValue("Directory", "ProjFilePath");
                // The fallback is assigned to the field only, so nothing is written to the file
                // here.
                if(!Directory.Exists(this.projfilepath))
                {
                    this.projfilepath = System.Windows.Forms.Application.StartupPath;
                }
                this.reportfilepath = IniFileObj.IniReadValue("Directory", "ReportFilePath");
                if (!Directory.Exists(this.reportfilepath))
                {
                    this.reportfilepath = System.Windows.Forms.Application.StartupPath;
                }
                this.setuppath = IniFileObj.IniReadValue("Directory", "SetupPath");

                // [Password]
                this.decpass = IniFileObj.IniReadValue("Password", "DevicePass");
                if(this.decpass.Length > 0)
                { this.decpass = MyConfigData.DecodeBase64(this.decpass); }
                else
                { this.DevicePassword = "DEFAULT_PASSWORD"; }

                this.pricepass = IniFileObj.IniReadValue("Password", "PricePass");
                if(this.pricepass.Length > 0)
                { this.pricepass = MyConfigData.DecodeBase64(this.pricepass); }
                else
                { this.PricePassword = "DEFAULT_PASSWORD"; }

                this.loginpass = IniFileObj.IniReadValue("Password", "LoginPass");
                if(this.loginpass.Length > 0)
                { this.loginpass = MyConfigData.DecodeBase64(this.loginpass); }
                else
                { this.LoginPassword = "DEFAULT_PASSWORD"; }

                // A missing entry becomes "invalid" in the field and its Base64 form in the file.
                this.setupcheck = IniFileObj.IniReadValue("Password", "SetupCheck");
                if(this.setupcheck.Length > 0)
                { this.setupcheck = MyConfigData.DecodeBase64(this.setupcheck); }
                else
                { this.SetupCheck = "invalid"; }

                // A stored count is decoded and parsed straight into the field, skipping the
                // setter's 0..55 rule; an empty one goes through InvalidCount, which writes the
                // Base64 of "0".
                string temp = IniFileObj.IniReadValue("Password", "CountCheck");
                if (temp.Length > 0) {
                    this.invalidNum = Convert.ToInt32(MyConfigData.DecodeBase64(temp));
                } else {
                    this.InvalidCount = 0;
                }

                // [Unit]
                this.tempunit = Convert.ToInt32(IniFileObj.IniReadValue("Unit", "TemperatureUnit"));
                this.capunit = Convert.ToInt32(IniFileObj.IniReadValue("Unit", "CapacityUnit"));
                this.airflowunit = Convert.ToInt32(IniFileObj.IniReadValue("Unit", "AirflowUnit"));
                this.weightunit = Convert.ToInt32(IniFileObj.IniReadValue("Unit", "WeightUnit"));
                this.pipediaunit = Convert.ToInt32(IniFileObj.IniReadValue("Unit", "PipeDiaUnit"));
                this.lengthunit = Convert.ToInt32(IniFileObj.IniReadValue("Unit", "LengthUnit"));
                this.dimensionunit = Convert.ToInt32(IniFileObj.IniReadValue("Unit", "DimensionUnit"));
                this.waterunit = Convert.ToInt32(IniFileObj.IniReadValue("Unit", "WaterVolumnUnit"));
                this.areaunit = Convert.ToInt32(IniFileObj.IniReadValue("Unit", "AreaUnit"));
                // Trimmed but not blank-checked, so an empty entry loads as empty even though the
                // setter would refuse one.
                this.priceunit = IniFileObj.IniReadValue("Unit", "PriceUnit").Trim();

                // [Prefix]
                this.indpre = IniFileObj.IniReadValue("Prefix", "Indoor").Trim();
                this.outpre = IniFileObj.IniReadValue("Prefix", "Outdoor").Trim();
                this.roompre = IniFileObj.IniReadValue("Prefix", "Room").Trim();
                this.vbpre = IniFileObj.IniReadValue("Prefix", "ValveBox").Trim();
                this.centralCtrlPre = IniFileObj.IniReadValue("Prefix", "CentralControllor").Trim();
                this.centralCtrlDetectorPre = IniFileObj.IniReadValue("Prefix", "CentralCtrlDector").Trim();
                this.serverPre = IniFileObj.IniReadValue("Prefix", "Server").Trim();
                this.bmsConverter = IniFileObj.IniReadValue("Prefix", "BMSconverter").Trim();
            }
        }
        
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string EncodeBase64(string code)
        {
            // Turns the text into UTF-16 little-endian bytes (Encoding.Unicode), two per
            // character, and returns their Base64 form; "1" gives bytes 31 00 and so "MQA=".
            string enCode = "";
            // GetBytes runs before the try, so an error there reaches the caller; the catch only
            // covers ToBase64String and would return the input unchanged.
            byte[] bytes = Encoding.Unicode.GetBytes(code);
            try
            {
                enCode = Convert.ToBase64String(bytes);
            }
            catch
            {
                enCode = code;
            }
            return enCode;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string DecodeBase64(string code)
        {
            // Reverses EncodeBase64: Base64 text to bytes, then the bytes read as UTF-16
            // little-endian, so "MQA=" gives "1"; text encoded from other byte encodings decodes
            // into different characters.
            string deCode = "";
            // FromBase64String runs before the try, so text that is not valid Base64 throws
            // FormatException to the caller; the catch, which returns the input unchanged, covers
            // only GetString.
            byte[] bytes = Convert.FromBase64String(code);
            try
            {
                deCode = Encoding.Unicode.GetString(bytes);
            }
            catch
            {
                deCode = code;
            }
            return deCode;
        }
    }
}
