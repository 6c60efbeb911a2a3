-- Device database: the tables read by first-commit loaders that no other schema file lays out
-- (branch joints, module joint kits, AHU valve kits, DIP switch tables). Only table layouts;
-- sample rows come in the seed-*.sql files. Picture paths start with a backslash.

-- BranchPipeSet (rows read in stored order; keep each series ascending by MaxCapacity).
-- Empty table allowed. Column BranchModle is spelt as the code reads it.
CREATE TABLE IF NOT EXISTS [BranchTab] (
    BranchID TEXT PRIMARY KEY,
    BranchModle TEXT,
    BranchPic TEXT,
    MaxCapacity REAL,                   -- largest indoor capacity (kW) downstream
    BranchPipeSeriesID TEXT,            -- ODUseriesData.BranchPipeSeriesID
    MultiLangStr TEXT                   -- language key of the memo
);

-- GatherPipeSet: joint kits between the modules of a combined outdoor unit (the piping takes
-- the first). Empty table allowed.
CREATE TABLE IF NOT EXISTS [GatherTab] (
    GatherID TEXT PRIMARY KEY,
    GatherModel TEXT,
    GatherPic TEXT,
    MultiLangStr TEXT
);

-- GatherRefPipeDataSet: pipe sizes between modules by capacity (kW). The table must exist.
CREATE TABLE IF NOT EXISTS [GatherRefPipeDiaTab] (
    RefPipeSeriesID TEXT,               -- ODUseriesData.GatherRefPipeSeriesID
    LowGas REAL,
    HighGas REAL,                       -- 0 for two pipes
    LiquidDia REAL,
    MaxCapacity REAL
);

-- AHUvbDataSet (order by MaxCapacity). The table must exist, and must have rows while
-- Database\AHU.xml has AHUs (their pipe sizes come from here).
CREATE TABLE IF NOT EXISTS [AHUvbTab] (
    VBid TEXT PRIMARY KEY,
    VBmodel TEXT,
    Picture TEXT,
    MaxCapacity REAL,
    MaxAHUs INTEGER,
    GasDia REAL,
    LiquidDia REAL,
    MaxLength INTEGER,                  -- m from the kit to the AHU
    MultiLangStr TEXT
);

-- AHUpipeDiaDataSet: recommended pipes out of an AHU kit by capacity. The table must exist.
CREATE TABLE IF NOT EXISTS [AHUvbPipeDiaTab] (
    VBid TEXT,
    GasDia REAL,
    LiquidDia REAL,
    MaxCapacity REAL
);

-- NormalODUdipswitch: one row per module of a model, rows of a model together. Must exist.
CREATE TABLE IF NOT EXISTS [NormalDipSwitch] (
    ODUmodelID TEXT,
    BM1 TEXT,
    BM2 TEXT,
    BM3 TEXT,
    BM4 TEXT,
    BM5 TEXT
);

-- WaterODUdipswitchData: water-cooled modules (BM1 at least 6 characters). Must exist.
CREATE TABLE IF NOT EXISTS [WaterDipSwitch] (
    SubModelID TEXT PRIMARY KEY,
    BM1 TEXT,
    BM2 TEXT,
    BM3 TEXT,
    BM4 TEXT,
    BM5 TEXT
);
