-- Sample environment data: regions, countries, cities with invented design temperatures (degC)
-- and the room types offered in each city. Names are language keys. The PDF report looks room
-- types up under City-Beijing, so that city is here with its room types.

INSERT INTO [RegionTab] (RegionID, RegionName, ShowOrder) VALUES
    ('Region-Asia', 'Region.Asia', 1),
    ('Region-Europe', 'Region.Europe', 2),
    ('Region-MiddleEast', 'Region.MiddleEast', 3);

INSERT INTO [CountryTab] (CountryID, CountryName, RegionID, ShowOrder) VALUES
    ('Country-China', 'Country.China', 'Region-Asia', 1),
    ('Country-Germany', 'Country.Germany', 'Region-Europe', 2),
    ('Country-UAE', 'Country.UAE', 'Region-MiddleEast', 3);

INSERT INTO [CityTab] (CityID, CityName, CountryID, CityShowOrder, Latitude, Longitude, Height, CoolingOutDB, CoolingOutWB, CoolingInDB, CoolingInWB, HeatingOutDB, HeatingOutWB, HeatingInDB, HeatingInWB) VALUES
    ('City-Beijing', 'City.Beijing', 'Country-China', 1, '39.9N', '116.4E', 44, 33.5, 26.4, 27, 19, -9, -10, 20, 15),
    ('City-Shanghai', 'City.Shanghai', 'Country-China', 2, '31.2N', '121.5E', 4, 34.4, 27.9, 27, 19, -2.2, -3, 20, 15),
    ('City-Guangzhou', 'City.Guangzhou', 'Country-China', 3, '23.1N', '113.3E', 21, 34.2, 27.8, 26, 18.5, 5.2, 3, 20, 15),
    ('City-Berlin', 'City.Berlin', 'Country-Germany', 4, '52.5N', '13.4E', 34, 29, 20, 26, 18.5, -11, -12, 21, 15),
    ('City-Dubai', 'City.Dubai', 'Country-UAE', 5, '25.3N', '55.3E', 5, 45, 30, 24, 17, 12, 8, 21, 15);

INSERT INTO [RoomTypeTab] (CityID, RoomTypeID, RoomType, ShowOrder) VALUES
    ('City-Beijing', 'RoomType-Office', 'RoomType.Office', 1),
    ('City-Beijing', 'RoomType-MeetingRoom', 'RoomType.MeetingRoom', 2),
    ('City-Beijing', 'RoomType-Bedroom', 'RoomType.Bedroom', 3),
    ('City-Beijing', 'RoomType-Restaurant', 'RoomType.Restaurant', 4),
    ('City-Beijing', 'RoomType-Lobby', 'RoomType.Lobby', 5),
    ('City-Shanghai', 'RoomType-Office', 'RoomType.Office', 1),
    ('City-Shanghai', 'RoomType-MeetingRoom', 'RoomType.MeetingRoom', 2),
    ('City-Shanghai', 'RoomType-Bedroom', 'RoomType.Bedroom', 3),
    ('City-Shanghai', 'RoomType-Restaurant', 'RoomType.Restaurant', 4),
    ('City-Shanghai', 'RoomType-Lobby', 'RoomType.Lobby', 5),
    ('City-Guangzhou', 'RoomType-Office', 'RoomType.Office', 1),
    ('City-Guangzhou', 'RoomType-MeetingRoom', 'RoomType.MeetingRoom', 2),
    ('City-Guangzhou', 'RoomType-Bedroom', 'RoomType.Bedroom', 3),
    ('City-Guangzhou', 'RoomType-Restaurant', 'RoomType.Restaurant', 4),
    ('City-Guangzhou', 'RoomType-Lobby', 'RoomType.Lobby', 5),
    ('City-Berlin', 'RoomType-Office', 'RoomType.Office', 1),
    ('City-Berlin', 'RoomType-MeetingRoom', 'RoomType.MeetingRoom', 2),
    ('City-Berlin', 'RoomType-Bedroom', 'RoomType.Bedroom', 3),
    ('City-Berlin', 'RoomType-Restaurant', 'RoomType.Restaurant', 4),
    ('City-Berlin', 'RoomType-Lobby', 'RoomType.Lobby', 5),
    ('City-Dubai', 'RoomType-Office', 'RoomType.Office', 1),
    ('City-Dubai', 'RoomType-MeetingRoom', 'RoomType.MeetingRoom', 2),
    ('City-Dubai', 'RoomType-Bedroom', 'RoomType.Bedroom', 3),
    ('City-Dubai', 'RoomType-Restaurant', 'RoomType.Restaurant', 4),
    ('City-Dubai', 'RoomType-Lobby', 'RoomType.Lobby', 5);

