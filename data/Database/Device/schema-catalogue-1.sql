-- Device database: indoor and outdoor units, their series and families, outdoor module
-- combinations, special connections, SuperMatch match tables, refrigerant pipe sizes and the
-- valve boxes. Only table layouts; sample rows come in a later file. IF NOT EXISTS because
-- ODUseriesData and ODUmodelPower also have first-commit readers and may be laid out by another
-- schema file too.
--
-- Flags are 1/0 (a missing flag reads as true unless noted). Lists are comma-separated text
-- (PowerHz: '|'-separated). Picture paths are appended to <program>\Picture, so they start with a
-- backslash. Capacities in kW, lengths in m, pipe diameters in mm, currents in A.
-- Rows are read in the order they are stored, except where an "order by" is noted.

---------------------------------------------------------------------------------------------
-- Indoor units
---------------------------------------------------------------------------------------------

-- IDUsSeriesDataSet (order by ShowOrder). At least one row. The AHUs are put in series
-- IDUsSeries-MRV (name key IDUsSeries.MRV) by the code.
CREATE TABLE IF NOT EXISTS [IDUsSeriesData] (
    IDUsSeriesID TEXT PRIMARY KEY,      -- e.g. IDUsSeries-MRV; a family with "Water" in its series ID is a chiller family
    IDUsSeriesName TEXT,                -- language key of the series name, e.g. IDUsSeries.MRV
    ShowOrder INTEGER
);

-- IndFamilySet (order by FamilyOrder; only Available rows are kept). At least one row.
-- IndFamily_AHU is added by the code and must not be in the table.
CREATE TABLE IF NOT EXISTS [IndFamily] (
    IndFamilyID TEXT PRIMARY KEY,       -- also the key of IndCooling/HeatingCapacityHeader
    IDUsSeriesID TEXT,
    MultiLangStr TEXT,                  -- language key of the family name
    NickName TEXT,                      -- short name (Excel import/export)
    PicFile TEXT,
    LargePicFile TEXT,
    FamilyOrder INTEGER,
    ExtraHandleClass TEXT,
    Available INTEGER
);

-- IndoorUnitSet: one row per model and power supply. At least one row. A model is offered when
-- it is Available and its family is an available family of a known series.
CREATE TABLE IF NOT EXISTS [IndModelPower] (
    IndModelID TEXT PRIMARY KEY,        -- the ModelID projects store; "FreshAir" in it marks a fresh-air unit
    Model TEXT,
    IndDataID TEXT,                     -- -> IndDetailData; also the key of the indoor capacity tables
    PowerType TEXT,                     -- "phase,voltage range,Hz", e.g. 1,220~240,50/60 (starts with 3 = three-phase)
    PowerVoltage TEXT,                  -- e.g. 220V
    PowerHz TEXT,                       -- e.g. 50Hz|60Hz
    PowerConnection TEXT,               -- terminals, e.g. L,N,GND
    Current REAL,
    MCA REAL,
    MFA REAL,
    Available INTEGER
);

-- IndoorUnitSet: what the power versions of one indoor unit share. Every IndDataID of
-- IndModelPower must be here.
CREATE TABLE IF NOT EXISTS [IndDetailData] (
    IndDataID TEXT PRIMARY KEY,
    IndFamilyID TEXT,
    Refrigerant TEXT,
    PictureFile TEXT,
    CapacityHP REAL,
    StdCoolingCapacity REAL,
    StdHeatingCapacity REAL,
    CoolingStdIndoorDBWB TEXT,          -- rating conditions as shown, e.g. 27/19
    CoolingStdOutdoorDBWB TEXT,         -- e.g. 35/24
    HeatingStdIndoorDB TEXT,            -- e.g. 20
    HeatingStdOutdoorDBWB TEXT,         -- e.g. 7/6
    Airflow REAL,                       -- m3/h, read as a whole number
    Noise TEXT,                         -- dB(A)
    ExternalStaticPressure TEXT,
    GasPipeDia REAL,
    LiquidPipeDia REAL,
    Size TEXT,                          -- width*depth*height, mm
    Weight REAL,                        -- kg, read as a whole number
    WaterFlow REAL,
    ConnectingODUseriesID TEXT,         -- ODUseriesIDs it connects to, comma separated
    ComCable TEXT,                      -- CableSeriesID (ComCable table) of the cable to the outdoor unit
    ComConnectionString TEXT,           -- communication terminals drawn at the unit, e.g. P,Q,E
    WiredConnectionString TEXT,         -- wired-controller terminals, e.g. X,Y,E
    WiredSlaveConnectingString TEXT,    -- terminals of a group member that is not the first
    WiredCtrlModelID TEXT,              -- WiredCtrlIDs, comma separated
    WirelessCtrlModelID TEXT,           -- WirelessCtrlIDs, comma separated
    WirelessReceiver TEXT,              -- receiver name; picture Picture\Other\<name>.png; empty = none
    DefaultCtrl TEXT,                   -- a WiredCtrlID or WirelessCtrlID
    MaxGroupCtrlAddress INTEGER,        -- highest group-control address (empty = 15)
    DipSwitchNum INTEGER,               -- SuperMatch address switch: 2 = SW2, 3 = SW3, else none
    MolectronBoard TEXT,
    Panel TEXT,
    Pump TEXT,
    Filter TEXT,                        -- comma separated
    Memo TEXT                           -- language key or plain text
);

---------------------------------------------------------------------------------------------
-- Outdoor units
---------------------------------------------------------------------------------------------

-- ODUseriesDataSet (first commit; order by ShowOrder, only Available rows kept) and
-- OutdoorUnitData (series-wide data of each unit). At least one row.
CREATE TABLE IF NOT EXISTS [ODUseriesData] (
    ODUseriesID TEXT PRIMARY KEY,       -- e.g. ODU-Series-MRVIII-C-380V; "-Water" = chiller series, "SuperMatch", "MX7", "RC" are tested in code
    ODUSeriesName TEXT,                 -- language key
    ShowOrder INTEGER,
    NickName TEXT,
    Available INTEGER,                  -- a switched-off series switches off its units
    ExtraHandleClass TEXT,
    Refrigerant TEXT,                   -- e.g. R410A
    isT3 INTEGER,                       -- units read a missing flag as 0
    isWater INTEGER,
    is3Pipe INTEGER,
    isMini INTEGER,
    MaxLength REAL,
    ComCable TEXT,                      -- CableSeriesID of the communication cable (ComCable table)
    SubUnitsComCable TEXT,              -- text drawn on the cable between modules
    ComCableStr TEXT,                   -- terminals drawn on the communication cable, e.g. P,Q,E
    BranchPipeSeriesID TEXT,            -- comma separated; the valve-box piping reads the 2nd
    RefPipeSeriesID TEXT,               -- RefPipeDiaTab series, comma separated; AHU boxes read the 1st, valve boxes the 2nd
    GatherRefPipeSeriesID TEXT,
    CentralConverterID TEXT,
    BacNetConverterID TEXT,
    LonworksConverterID TEXT,
    CentralCtrlIDs TEXT,
    WiredCtrlCableSeriesID TEXT,
    CentralCtrlCableSeriesID TEXT,
    IDUsPowerCableID TEXT
);

-- OutdoorUnitSet (keys, Available updated by the admin tool) and OutdoorUnitData: one row per
-- model and power supply. A module of a combination is a model of its own here. The capacity
-- and water tables look modules up by ID as model IDs, so keep OutdDataID = ODUmodelID for them.
CREATE TABLE IF NOT EXISTS [ODUmodelPower] (
    ODUmodelID TEXT PRIMARY KEY,
    Model TEXT,
    OutdDataID TEXT,                    -- -> OutdDetailData; key of the outdoor capacity tables ("-SM-" in it: heating = rated capacity)
    ODUseriesID TEXT,                   -- -> ODUseriesData (must be there)
    PowerType TEXT,                     -- "phase,voltage range,Hz"; "1," / "3," give the phases
    PowerVoltage TEXT,                  -- e.g. 380V, matched against the project's voltages
    PowerHz TEXT,                       -- e.g. 50Hz|60Hz
    PowerConnection TEXT,               -- terminals, e.g. L1,L2,L3,N,GND
    PowerCableDia REAL,                 -- mm2
    PowerCableMaxLength REAL,
    MCA REAL,
    MFA REAL,
    Available INTEGER
);

-- OutdoorUnitData: what the power versions of one outdoor unit share. Every OutdDataID of
-- ODUmodelPower must be here.
CREATE TABLE IF NOT EXISTS [OutdDetailData] (
    OutdDataID TEXT PRIMARY KEY,
    CapacityHP REAL,
    StdCoolingCapacity REAL,
    StdHeatingCapacity REAL,
    MinIDUsLinked INTEGER,              -- empty = 1
    MaxIDUsLinked INTEGER,
    AHUavailable INTEGER,               -- empty = 0
    PictureFile TEXT,                   -- report pictures: Picture\ReportPic + this with .jpg -> .png
    Size TEXT,                          -- width*depth*height, mm
    Weight REAL,                        -- kg; a combination weighs its modules together
    RefCharged REAL,                    -- factory charge, kg; summed over modules likewise
    GasLiquidPipe TEXT,                 -- main pipe, e.g. 22.2x12.7
    LargerGasLiquidPipe TEXT,           -- main pipe beyond CriticalPipeLength (empty = the same)
    CriticalPipeLength REAL,
    OilDia REAL,                        -- oil balance pipe
    MaxToFirstBranch REAL,
    FirstToFarthest REAL,
    MaxTotal REAL,
    ODUtoFarthest REAL,
    MaxLengthToFarthestSubunit REAL,
    DropODUdiffIDU REAL,                -- height drop, outdoor unit above
    DropIDUdiffODU REAL,                -- height drop, outdoor unit below
    DropIDUs REAL                       -- height drop between indoor units
);

-- SubUnitsData: the modules a combined outdoor model is built from. Models not listed are single
-- units. Empty table allowed.
CREATE TABLE IF NOT EXISTS [ODUsubUnits] (
    ODUmodelID TEXT PRIMARY KEY,
    SubUnitsIDs TEXT                    -- ODUmodelIDs of the modules, comma separated
);

-- IDUconnODUdata: indoor sets an outdoor model may take outside its usual limits; several rows
-- per outdoor model allowed. Empty table allowed.
CREATE TABLE IF NOT EXISTS [IDUconnODU] (
    ODUmodelID TEXT,
    IDUmodelIDs TEXT                    -- IndModelIDs of one allowed set, comma separated, one per unit
);

-- MatchTableDataSet("CoolingMatchTable") / ("HeatingMatchTable"): indoor combinations a
-- SuperMatch outdoor model accepts. Empty tables allowed.
CREATE TABLE IF NOT EXISTS [CoolingMatchTable] (
    ODUmodelID TEXT,
    IDUsCombination TEXT                -- CapacityHP of each indoor unit joined with '+', e.g. 1+1.5+2
);
CREATE TABLE IF NOT EXISTS [HeatingMatchTable] (
    ODUmodelID TEXT,
    IDUsCombination TEXT
);

---------------------------------------------------------------------------------------------
-- Pipes and valve boxes
---------------------------------------------------------------------------------------------

-- RefPipeSet (order by MaxCapacity): pipe sizes per pipe series. Empty table allowed.
CREATE TABLE IF NOT EXISTS [RefPipeDiaTab] (
    RefPipeSeriesID TEXT,
    GasDia REAL,
    HighGasDia REAL,                    -- three-pipe discharge gas pipe; 0 or empty for two pipes
    LiquidDia REAL,
    MaxCapacity REAL                    -- largest indoor capacity downstream of this size
);

-- ValveBoxSet (order by MaxCapacity): valve boxes of the three-pipe systems. Empty table allowed
-- (no valve boxes can be placed then).
CREATE TABLE IF NOT EXISTS [ValveBoxTab] (
    VBid TEXT PRIMARY KEY,
    VBmodel TEXT,
    Picture TEXT,
    MaxCapacity REAL,
    MaxIDUs INTEGER,
    GasDia REAL,                        -- pipes towards the indoor units
    LiquidDia REAL
);

-- EasyMRVvbDataSet (order by MaxCapacity): boxes that hang SuperMatch indoor units on an MRV
-- outdoor unit. Empty table allowed.
CREATE TABLE IF NOT EXISTS [EasyMRVvbTab] (
    VBid TEXT PRIMARY KEY,
    VBmodel TEXT,
    PictureFile TEXT,
    MaxCapacity REAL,
    MaxIDUs INTEGER,                    -- ports
    MaxPortCapacity REAL,               -- largest indoor unit on one port; 0 = no own limit
    GasDia REAL,                        -- pipe towards the outdoor unit
    LiquidDia REAL,
    MaxLenToIDU REAL,
    PowerType TEXT
);
