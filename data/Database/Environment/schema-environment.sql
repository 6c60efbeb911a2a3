-- Environment database (Environment.db): regions, countries, cities with their design
-- temperatures, and the room types of each city. Names are language keys (shown translated).
-- Read by RegionDataSet, CountrySet, CitySet and RoomTypeSet (EnvironmentManager).

-- RegionDataSet: at least one row is needed, in ShowOrder.
CREATE TABLE [RegionTab] (
    RegionID    TEXT PRIMARY KEY,
    RegionName  TEXT,
    ShowOrder   INTEGER
);

-- CountrySet: each country lies in one region.
CREATE TABLE [CountryTab] (
    CountryID   TEXT PRIMARY KEY,
    CountryName TEXT,
    RegionID    TEXT,
    ShowOrder   INTEGER
);

-- CitySet: at least one row is needed, in CityShowOrder. Temperatures in degC: the outdoor and
-- indoor design conditions for cooling and heating (dry bulb DB, wet bulb WB); Height in m.
CREATE TABLE [CityTab] (
    CityID        TEXT PRIMARY KEY,
    CityName      TEXT,
    CountryID     TEXT,
    CityShowOrder INTEGER,
    Latitude      TEXT,
    Longitude     TEXT,
    Height        REAL,
    CoolingOutDB  REAL,
    CoolingOutWB  REAL,
    CoolingInDB   REAL,
    CoolingInWB   REAL,
    HeatingOutDB  REAL,
    HeatingOutWB  REAL,
    HeatingInDB   REAL,
    HeatingInWB   REAL
);

-- RoomTypeSet: the room types offered in a city, keyed by CityID + RoomTypeID (the PDF report
-- looks its room types up under CityID 'City-Beijing').
CREATE TABLE [RoomTypeTab] (
    CityID      TEXT,
    RoomTypeID  TEXT,
    RoomType    TEXT,
    ShowOrder   INTEGER,
    PRIMARY KEY (CityID, RoomTypeID)
);
