-- Device database: controllers, BMS, control cables and the capacity-correction tables.
-- Only table layouts; sample rows come in a later file. IF NOT EXISTS because some of these
-- tables (those with a first-commit reader) may also be laid out by another schema file.
--
-- Matrix tables: column 0 is the key, the value columns are read BY POSITION (1..N) along the
-- horizontal axis; unused trailing columns stay NULL. Consecutive rows run along the vertical
-- axis. The key is repeated on every row of a unit's block. Axis lists are comma-separated
-- numbers in TEXT columns. Picture paths are appended to <program>\Picture, so they start
-- with a backslash.

---------------------------------------------------------------------------------------------
-- Controllers and BMS
---------------------------------------------------------------------------------------------

-- WiredCtrlSet. Empty table allowed.
CREATE TABLE IF NOT EXISTS [WiredCtrlTab] (
    WiredCtrlID TEXT PRIMARY KEY,       -- e.g. WiredCtrl-E17 (IDs named in code: WiredCtrl-E17/E16B/E16A, WiredCtrl_HWBA116ABK)
    WiredCtrlModel TEXT,
    WiredCtrlPic TEXT,
    MaxIDUs INTEGER                     -- indoor units one controller drives as a group
);

-- WirelessCtrlSet (first commit). Empty table allowed.
CREATE TABLE IF NOT EXISTS [WirelessCtrlTab] (
    WirelessCtrlID TEXT PRIMARY KEY,
    WirelessCtrlModel TEXT,
    WirelessCtrlPic TEXT,
    MultiLangStr TEXT                   -- language key of the memo
);

-- CentralCtrlSet. Empty table allowed.
CREATE TABLE IF NOT EXISTS [CentralCtrlTab] (
    CentralCtrlID TEXT PRIMARY KEY,
    CentralCtrlModel TEXT,
    InterfaceID TEXT,                   -- CentralCtrlIFTab.InterfaceID (IDs containing "CentralCtrlInterface-HAMA" get HAMA dip switches)
    CentralCtrlPic TEXT,
    ControlStructureFile TEXT,          -- report pictures, '' = none
    ControlWiringFile TEXT,
    MaxODUs INTEGER,
    MaxGroupsPerODU INTEGER,
    MaxTotalGroups INTEGER,
    PowerType TEXT
);

-- CentralCtrlIFset. Empty table allowed.
CREATE TABLE IF NOT EXISTS [CentralCtrlIFTab] (
    InterfaceID TEXT PRIMARY KEY,
    InterfaceModel TEXT,
    InterfacePic TEXT,
    PowerType TEXT
);

-- BMSconverterSet. Empty table allowed. IDs containing "BMSconverter-IGU07" / "BMSconverter-HCM03"
-- are treated specially by the report and the drawing.
CREATE TABLE IF NOT EXISTS [BMSconverterTab] (
    ConverterID TEXT PRIMARY KEY,
    ConverterModel TEXT,
    ConverterPic TEXT,
    Protocal TEXT,
    SystemsPerConverter INTEGER,
    ODUsPerSystem INTEGER,              -- must be > 0 when used (drawing rows are taken modulo it)
    IDUsPerODU INTEGER,
    IDUsPerServer INTEGER,
    ConvertsPerServer INTEGER,
    InterfaceID TEXT,                   -- BMSinterfaceTab.InterfaceID (IDs containing "BMSinterface-HAMA" get HAMA dip switches)
    ControlStructureFile TEXT,
    ControlWiringFile TEXT
);

-- BMSifSet. Empty table allowed.
CREATE TABLE IF NOT EXISTS [BMSinterfaceTab] (
    InterfaceID TEXT PRIMARY KEY,
    InterfaceModel TEXT,
    InterfacePic TEXT
);

---------------------------------------------------------------------------------------------
-- Cables (CableModel is a language key; key in the program = series + translated model)
---------------------------------------------------------------------------------------------

-- WiredCableSet. Must have rows. Series used: WiredCtrlCable-Normal and ODUseriesData.WiredCtrlCableSeriesID.
CREATE TABLE IF NOT EXISTS [WiredCtrlCable] (
    CableSeriesID TEXT,
    CableModel TEXT,
    MaxLength REAL
);

-- CentralCtrlCableSet. Must have rows. Series used: CentralCtrlCable-Normal and ODUseriesData.CentralCtrlCableSeriesID.
CREATE TABLE IF NOT EXISTS [CentralCtrlCable] (
    CableSeriesID TEXT,
    CableModel TEXT,
    MaxLength REAL
);

-- CommunicationCableSet (first commit). Must have rows. Series used: CommunicationCable-Normal.
CREATE TABLE IF NOT EXISTS [ComCable] (
    CableSeriesID TEXT,
    CableModel TEXT,
    MaxLength REAL
);

-- IndPowerCableSet (first commit). Must have rows. Series used: IDUpowerCable-Normal.
CREATE TABLE IF NOT EXISTS [IndPowerCable] (
    IndPowerCableSeries TEXT,
    MaxCurrent REAL,
    CableDia REAL,
    MaxLength REAL,
    Breaker REAL
);

---------------------------------------------------------------------------------------------
-- Indoor-unit capacity tables
---------------------------------------------------------------------------------------------

-- IDUcoolingHeaderSet (first commit). Must have rows.
CREATE TABLE IF NOT EXISTS [IndCoolingCapacityHeader] (
    IndFamilyID TEXT PRIMARY KEY,
    OutdoorDBs TEXT,                    -- rows of a block, ascending
    IndoorWBs TEXT                      -- value columns, ascending
);

-- IDUheatingHeaderSet (first commit). Must have rows.
CREATE TABLE IF NOT EXISTS [IndHeatingCapacityHeader] (
    IndFamilyID TEXT PRIMARY KEY,
    OutdoorWBs TEXT,                    -- rows of a block, ascending
    IndoorDBs TEXT                      -- value columns, ascending
);

-- IDUcoolingCapacityData (through the first-commit IDUcoolingCapacityDataT1). Must have rows.
-- Block per indoor detail ID: one row per OutdoorDBs of its family header; V1.. = IndoorWBs.
-- Blocks are found by stepping over whole blocks, so every block must be complete.
CREATE TABLE IF NOT EXISTS [IndCoolingCapacity] (
    IndDataID TEXT,
    V1 REAL,
    V2 REAL,
    V3 REAL,
    V4 REAL,
    V5 REAL,
    V6 REAL,
    V7 REAL,
    V8 REAL,
    V9 REAL,
    V10 REAL,
    V11 REAL,
    V12 REAL
);

-- IDUheatingCapacityData. Must have rows.
-- Block per indoor detail ID: one row per OutdoorWBs of its family header; V1.. = IndoorDBs.
CREATE TABLE IF NOT EXISTS [IndHeatingCapacity] (
    IndDataID TEXT,
    V1 REAL,
    V2 REAL,
    V3 REAL,
    V4 REAL,
    V5 REAL,
    V6 REAL,
    V7 REAL,
    V8 REAL,
    V9 REAL,
    V10 REAL,
    V11 REAL,
    V12 REAL
);

---------------------------------------------------------------------------------------------
-- Outdoor-unit capacity tables
---------------------------------------------------------------------------------------------

-- ODUcoolingHeaderSet. Must have rows. One row per outdoor series.
CREATE TABLE IF NOT EXISTS [OutdCoolingCapacityHeader] (
    OutdSeriesID TEXT PRIMARY KEY,
    Combinations TEXT,                  -- capacity ratios %, in block order, e.g. 130,120,...,50
    OutdoorDBsInlet TEXT,               -- rows of a sub-block, ascending (inlet water for water units)
    IndoorWBs TEXT                      -- value columns, ascending
);

-- ODUcoolingCapacityData. Must have rows.
-- Block per outdoor detail ID: sub-block per Combinations entry (header order), each one row
-- per OutdoorDBsInlet; V1.. = IndoorWBs.
CREATE TABLE IF NOT EXISTS [OutdCoolingCapacity] (
    OutdDataID TEXT,
    V1 REAL,
    V2 REAL,
    V3 REAL,
    V4 REAL,
    V5 REAL,
    V6 REAL,
    V7 REAL,
    V8 REAL,
    V9 REAL,
    V10 REAL,
    V11 REAL,
    V12 REAL
);

-- ODUheatingHeaderSet. Must have rows; every outdoor series needs one (the connection checks
-- read its Combinations: first entry = upper, last entry = lower limit, so store largest first).
CREATE TABLE IF NOT EXISTS [OutdHeatingCapacityHeader] (
    OutdSeriesID TEXT PRIMARY KEY,
    Combinations TEXT,                  -- e.g. 130,120,110,100,90,80,70,60,50
    OutdoorWBsInlet TEXT,               -- rows of a sub-block, ascending
    IndoorDBs TEXT                      -- value columns, ascending
);

-- ODUheatingCapacityData (first commit). Must have rows.
-- Block per outdoor detail ID: sub-block per Combinations entry, each one row per
-- OutdoorWBsInlet (x4 rows for water units); V1.. = IndoorDBs. Blocks are found by stepping
-- over whole blocks, so every block must be complete.
CREATE TABLE IF NOT EXISTS [OutdHeatingCapacity] (
    OutdDataID TEXT,
    V1 REAL,
    V2 REAL,
    V3 REAL,
    V4 REAL,
    V5 REAL,
    V6 REAL,
    V7 REAL,
    V8 REAL,
    V9 REAL,
    V10 REAL,
    V11 REAL,
    V12 REAL
);

-- WaterVolumnSet (first commit). Empty table allowed.
CREATE TABLE IF NOT EXISTS [WaterVolumn] (
    OutdDataID TEXT PRIMARY KEY,
    Volumn1 REAL,
    Volumn2 REAL,
    Volumn3 REAL,
    Volumn4 REAL
);

---------------------------------------------------------------------------------------------
-- Pipe length, drop, airflow and defrost corrections
---------------------------------------------------------------------------------------------

-- CoolingPipeLengthData (first commit). Must have rows. OutdModelID = row key such as
-- T1-10HP, T3-..HP, MX7-..HP, MX7T3-..HP, Plus-..HP, SII-..HP, T1-S-..HP, ODU-S-All.
-- L10..L180 = capacity ratio at 10..180 m equivalent length.
CREATE TABLE IF NOT EXISTS [CoolingPipeLength] (
    OutdModelID TEXT PRIMARY KEY,
    L10 REAL,
    L20 REAL,
    L30 REAL,
    L40 REAL,
    L50 REAL,
    L60 REAL,
    L70 REAL,
    L80 REAL,
    L90 REAL,
    L100 REAL,
    L110 REAL,
    L120 REAL,
    L130 REAL,
    L140 REAL,
    L150 REAL,
    L160 REAL,
    L170 REAL,
    L180 REAL
);

-- HeatingPipeLengthData. Must have rows. Same layout and row keys as CoolingPipeLength.
CREATE TABLE IF NOT EXISTS [HeatingPipeLength] (
    OutdModelID TEXT PRIMARY KEY,
    L10 REAL,
    L20 REAL,
    L30 REAL,
    L40 REAL,
    L50 REAL,
    L60 REAL,
    L70 REAL,
    L80 REAL,
    L90 REAL,
    L100 REAL,
    L110 REAL,
    L120 REAL,
    L130 REAL,
    L140 REAL,
    L150 REAL,
    L160 REAL,
    L170 REAL,
    L180 REAL
);

-- DropAdjustLowerODUdata (outdoor unit below the indoor units). Empty table allowed (ratio 1).
-- One row per drop; column order matters (Ratio is read as column 1).
CREATE TABLE IF NOT EXISTS [DropAdjustLowerODU] (
    HeightDrop REAL,
    Ratio REAL
);

-- CoolingLengthDropAdjustData. Empty table allowed (ratio 1).
-- One row per drop (m); L10..L180 = ratio at 10..180 m equivalent length.
CREATE TABLE IF NOT EXISTS [CoolingLengthDropAdjust] (
    HeightDrop REAL,
    L10 REAL,
    L20 REAL,
    L30 REAL,
    L40 REAL,
    L50 REAL,
    L60 REAL,
    L70 REAL,
    L80 REAL,
    L90 REAL,
    L100 REAL,
    L110 REAL,
    L120 REAL,
    L130 REAL,
    L140 REAL,
    L150 REAL,
    L160 REAL,
    L170 REAL,
    L180 REAL
);

-- HeatingLengthDropAdjustData. Empty table allowed (ratio 1). Same layout.
CREATE TABLE IF NOT EXISTS [HeatingLengthDropAdjust] (
    HeightDrop REAL,
    L10 REAL,
    L20 REAL,
    L30 REAL,
    L40 REAL,
    L50 REAL,
    L60 REAL,
    L70 REAL,
    L80 REAL,
    L90 REAL,
    L100 REAL,
    L110 REAL,
    L120 REAL,
    L130 REAL,
    L140 REAL,
    L150 REAL,
    L160 REAL,
    L170 REAL,
    L180 REAL
);

-- CoolingAirflowData / HeatingAirfolwData (first commit). Must have rows, one per outdoor
-- series; only the series is read (the ratio is always 1).
CREATE TABLE IF NOT EXISTS [CoolingAirflow] (
    OutdSeriesID TEXT PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS [HeatingAirflow] (
    OutdSeriesID TEXT PRIMARY KEY
);

-- HeatingDefrostData (first commit). Must have rows. One row per outdoor WB; column order
-- matters (the ratio is read as column 1).
CREATE TABLE IF NOT EXISTS [DefrostTab] (
    OutdoorWB REAL,
    Ratio REAL
);

---------------------------------------------------------------------------------------------
-- Chillers
---------------------------------------------------------------------------------------------

-- ChillerODUseriesDataSet / ChillerODUdataSet (first commit). Empty tables allowed, but every
-- model that is not a "/" combination row needs a detail row and a series row.
CREATE TABLE IF NOT EXISTS [ChillerODUseries] (
    SeriesID TEXT PRIMARY KEY,          -- Air-cooled.OilFreeCentrifugal, Air-cooled.Screw, Air-cooled.Modular.R410A, ...
    SeriesName TEXT,                    -- language key
    Available INTEGER,
    Refrigerant TEXT,
    isWaterCooled INTEGER,
    isHeatPump INTEGER,
    ShowOrder INTEGER
);
CREATE TABLE IF NOT EXISTS [ChillerODUmodelPower] (
    Model TEXT PRIMARY KEY,
    DataID TEXT,                        -- ChillerODUdetail.DataID, or "/" for a combination row
    PowerType TEXT,
    PowerHz TEXT,                       -- '|'-separated
    PowerVol TEXT,
    Combinations TEXT,                  -- sub-unit models, or letters A..H when DataID = "/"
    PictureFile TEXT
);
CREATE TABLE IF NOT EXISTS [ChillerODUdetail] (
    DataID TEXT PRIMARY KEY,
    SeriesID TEXT,
    CoolingCapacity REAL,
    CoolingPowerInput REAL,
    CoolingCurrent REAL,
    HeatingCapacity REAL,
    HeatingPowerInput REAL,
    HeatingCurrent REAL,
    MaxInputCurrent REAL,
    MaxRunCurrent REAL,
    RefCharged REAL,
    WaterFlow REAL,
    Size TEXT,
    Weight TEXT
);

-- ChillerAirCooledOFCcorrected (series Air-cooled.OilFreeCentrifugal). Empty table allowed
-- (ratio 1). One row per grid point; the axes are the distinct values, so give every
-- LeavingTemp x EnvirTemp pair (a missing pair reads as ratio 1).
CREATE TABLE IF NOT EXISTS [ChillerAirOFCcorrect] (
    LeavingTemp REAL,                   -- leaving chilled water, degC
    EnvirTemp REAL,                     -- ambient air, degC
    Ratio REAL
);

-- ChillerModulerOFCcorrected (series Water-cooled.Modular.OilFreeCentrifugal). Same layout;
-- EnvirTemp = condenser inlet water, degC.
CREATE TABLE IF NOT EXISTS [ChillerModulerOFCcorrect] (
    LeavingTemp REAL,
    EnvirTemp REAL,
    Ratio REAL
);

-- ChillerWaterCooledOFCcorrected (first commit). Empty table allowed. One row per leaving
-- temperature (column 0); W20..W36 = ratio at inlet water 20..36 degC step 2.
CREATE TABLE IF NOT EXISTS [ChillerOFCvarCapa] (
    LeavingTemp REAL,
    W20 REAL,
    W22 REAL,
    W24 REAL,
    W26 REAL,
    W28 REAL,
    W30 REAL,
    W32 REAL,
    W34 REAL,
    W36 REAL
);

-- ChillerODUsCoolingCapacityHeaderDataSet. Empty table allowed. One row per chiller series.
CREATE TABLE IF NOT EXISTS [ChillerCoolingCapaHeader] (
    SeriesID TEXT PRIMARY KEY,
    Combinations TEXT,                  -- load ratios %, integers, in block order
    LeavingTemps TEXT,                  -- rows of a sub-block, ascending
    EnvirTemps TEXT                     -- value columns, ascending
);

-- ChillerODUsHeatingCapacityHeaderDataSet (first commit). Empty table allowed. Same layout.
CREATE TABLE IF NOT EXISTS [ChillerHeatingCapaHeader] (
    SeriesID TEXT PRIMARY KEY,
    Combinations TEXT,
    LeavingTemps TEXT,
    EnvirTemps TEXT
);

-- ChillerODUsCoolingCapacityData (series Air-cooled.Screw, Air-cooled.Modular.R22,
-- Air-cooled.Mini). Empty table allowed (rated capacity is used).
-- Block per model: sub-block per Combinations entry of the series' cooling header, each one
-- row per LeavingTemps; V1.. = EnvirTemps.
CREATE TABLE IF NOT EXISTS [ChillerCoolingCapacity] (
    Model TEXT,
    V1 REAL,
    V2 REAL,
    V3 REAL,
    V4 REAL,
    V5 REAL,
    V6 REAL,
    V7 REAL,
    V8 REAL,
    V9 REAL,
    V10 REAL,
    V11 REAL,
    V12 REAL,
    V13 REAL,
    V14 REAL,
    V15 REAL,
    V16 REAL
);

-- ChillerODUsHeatingCapacityData. Same, with the heating header.
CREATE TABLE IF NOT EXISTS [ChillerHeatingCapacity] (
    Model TEXT,
    V1 REAL,
    V2 REAL,
    V3 REAL,
    V4 REAL,
    V5 REAL,
    V6 REAL,
    V7 REAL,
    V8 REAL,
    V9 REAL,
    V10 REAL,
    V11 REAL,
    V12 REAL,
    V13 REAL,
    V14 REAL,
    V15 REAL,
    V16 REAL
);
