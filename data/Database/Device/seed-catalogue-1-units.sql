-- Sample device catalogue, part 1: indoor and outdoor units.
-- Invented example data for trying the program; it describes no real product. Runs after the
-- schema-*.sql files (file-name order), so it only inserts rows. Integer columns hold plain
-- integers; ratios are fractions; pictures are paths below Picture\.

-- Indoor series. IDUsSeries-MRV is the series the code puts the AHUs in; families of
-- IDUsSeries-SuperMatch hang on EasyMRV boxes when connected to an MRV outdoor unit.
INSERT INTO [IDUsSeriesData] (IDUsSeriesID, IDUsSeriesName, ShowOrder) VALUES
    ('IDUsSeries-MRV', 'IDUsSeries.MRV', 1),
    ('IDUsSeries-SuperMatch', 'IDUsSeries.SuperMatch', 2);

-- Indoor families (IndFamily_AHU is added by the code and stays out of this table).
INSERT INTO [IndFamily] (IndFamilyID, IDUsSeriesID, MultiLangStr, NickName, PicFile, LargePicFile, FamilyOrder, ExtraHandleClass, Available) VALUES
    ('IndFamily_Wall', 'IDUsSeries-MRV', 'IndFamily.Wall', 'Wall', '\IndPic\FamilyS\IDU.png', '\IndPic\FamilyL\IDU.png', 1, '', 1),
    ('IndFamily_Cassette', 'IDUsSeries-MRV', 'IndFamily.Cassette', 'Cassette', '\IndPic\FamilyS\IDU.png', '\IndPic\FamilyL\IDU.png', 2, '', 1),
    ('IndFamily_Duct', 'IDUsSeries-MRV', 'IndFamily.Duct', 'Duct', '\IndPic\FamilyS\IDU.png', '\IndPic\FamilyL\IDU.png', 3, '', 1),
    ('IndFamily_SuperMatch_Wall', 'IDUsSeries-SuperMatch', 'IndFamily.SuperMatchWall', 'SM-Wall', '\IndPic\FamilyS\IDU.png', '\IndPic\FamilyL\IDU.png', 4, '', 1);

-- Indoor models: single-phase 220-240 V, R410A. HP steps: 2.2 kW = 0.8, 2.8 = 1.0, 3.6 = 1.25,
-- 4.5 = 1.7, 5.6 = 2.0, 7.1 = 2.5, 9.0 = 3.2, 11.2 = 4.0, 14.0 = 5.0.
INSERT INTO [IndModelPower] (IndModelID, Model, IndDataID, PowerType, PowerVoltage, PowerHz, PowerConnection, Current, MCA, MFA, Available) VALUES
    ('IDU-Wall-022', 'VW-022', 'IDD-Wall-022', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.18, 1, 15, 1),
    ('IDU-Wall-028', 'VW-028', 'IDD-Wall-028', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.2, 1, 15, 1),
    ('IDU-Wall-036', 'VW-036', 'IDD-Wall-036', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.25, 1, 15, 1),
    ('IDU-Wall-045', 'VW-045', 'IDD-Wall-045', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.3, 1, 15, 1),
    ('IDU-Wall-056', 'VW-056', 'IDD-Wall-056', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.4, 1, 15, 1),
    ('IDU-Cassette-036', 'VC-036', 'IDD-Cassette-036', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.3, 1, 15, 1),
    ('IDU-Cassette-056', 'VC-056', 'IDD-Cassette-056', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.5, 1, 15, 1),
    ('IDU-Cassette-071', 'VC-071', 'IDD-Cassette-071', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.6, 1, 15, 1),
    ('IDU-Cassette-090', 'VC-090', 'IDD-Cassette-090', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.8, 1, 15, 1),
    ('IDU-Cassette-112', 'VC-112', 'IDD-Cassette-112', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 1, 1, 15, 1),
    ('IDU-Cassette-140', 'VC-140', 'IDD-Cassette-140', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 1.2, 1, 15, 1),
    ('IDU-Duct-022', 'VD-022', 'IDD-Duct-022', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.2, 1, 15, 1),
    ('IDU-Duct-036', 'VD-036', 'IDD-Duct-036', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.3, 1, 15, 1),
    ('IDU-Duct-056', 'VD-056', 'IDD-Duct-056', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.5, 1, 15, 1),
    ('IDU-Duct-071', 'VD-071', 'IDD-Duct-071', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.7, 1, 15, 1),
    ('IDU-Duct-112', 'VD-112', 'IDD-Duct-112', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 1.3, 1, 15, 1),
    ('IDU-Duct-140', 'VD-140', 'IDD-Duct-140', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 1.6, 1, 15, 1),
    ('IDU-SMWall-022', 'SW-022', 'IDD-SMWall-022', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.18, 1, 15, 1),
    ('IDU-SMWall-028', 'SW-028', 'IDD-SMWall-028', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.2, 1, 15, 1),
    ('IDU-SMWall-036', 'SW-036', 'IDD-SMWall-036', '1,220~240,50/60', '220V', '50Hz|60Hz', 'L,N,GND', 0.25, 1, 15, 1);

INSERT INTO [IndDetailData] (IndDataID, IndFamilyID, Refrigerant, PictureFile, CapacityHP, StdCoolingCapacity, StdHeatingCapacity, CoolingStdIndoorDBWB, CoolingStdOutdoorDBWB, HeatingStdIndoorDB, HeatingStdOutdoorDBWB, Airflow, Noise, ExternalStaticPressure, GasPipeDia, LiquidPipeDia, Size, Weight, WaterFlow, ConnectingODUseriesID, ComCable, ComConnectionString, WiredConnectionString, WiredSlaveConnectingString, WiredCtrlModelID, WirelessCtrlModelID, WirelessReceiver, DefaultCtrl, MaxGroupCtrlAddress, DipSwitchNum, MolectronBoard, Panel, Pump, Filter, Memo) VALUES
    ('IDD-Wall-022', 'IndFamily_Wall', 'R410A', '\IndPic\IDU.png', 0.8, 2.2, 2.4, '27/19', '35/24', '20', '7/6', 480, '28/32/36', '0', 9.52, 6.35, '840*200*285', 11, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1', '', 'WirelessCtrl-R1', 15, 0, 'PCB-I022', '', '', 'Washable filter', ''),
    ('IDD-Wall-028', 'IndFamily_Wall', 'R410A', '\IndPic\IDU.png', 1, 2.8, 3.2, '27/19', '35/24', '20', '7/6', 520, '29/33/37', '0', 9.52, 6.35, '840*200*285', 11, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1', '', 'WirelessCtrl-R1', 15, 0, 'PCB-I028', '', '', 'Washable filter', ''),
    ('IDD-Wall-036', 'IndFamily_Wall', 'R410A', '\IndPic\IDU.png', 1.25, 3.6, 4, '27/19', '35/24', '20', '7/6', 620, '31/35/39', '0', 12.7, 6.35, '990*215*315', 13, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1', '', 'WirelessCtrl-R1', 15, 0, 'PCB-I036', '', '', 'Washable filter', ''),
    ('IDD-Wall-045', 'IndFamily_Wall', 'R410A', '\IndPic\IDU.png', 1.7, 4.5, 5, '27/19', '35/24', '20', '7/6', 720, '33/37/41', '0', 12.7, 6.35, '990*215*315', 14, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1', '', 'WirelessCtrl-R1', 15, 0, 'PCB-I045', '', '', 'Washable filter', ''),
    ('IDD-Wall-056', 'IndFamily_Wall', 'R410A', '\IndPic\IDU.png', 2, 5.6, 6.3, '27/19', '35/24', '20', '7/6', 900, '35/39/43', '0', 15.88, 9.52, '1190*230*330', 17, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1', '', 'WirelessCtrl-R1', 15, 0, 'PCB-I056', '', '', 'Washable filter', ''),
    ('IDD-Cassette-036', 'IndFamily_Cassette', 'R410A', '\IndPic\IDU.png', 1.25, 3.6, 4, '27/19', '35/24', '20', '7/6', 660, '30/33/36', '0', 12.7, 6.35, '570*570*260', 18, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1,WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I036', 'PNL-C84', 'Built-in drain pump', 'Washable filter', ''),
    ('IDD-Cassette-056', 'IndFamily_Cassette', 'R410A', '\IndPic\IDU.png', 2, 5.6, 6.3, '27/19', '35/24', '20', '7/6', 1020, '32/36/40', '0', 15.88, 9.52, '840*840*230', 24, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1,WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I056', 'PNL-C84', 'Built-in drain pump', 'Washable filter', ''),
    ('IDD-Cassette-071', 'IndFamily_Cassette', 'R410A', '\IndPic\IDU.png', 2.5, 7.1, 8, '27/19', '35/24', '20', '7/6', 1200, '34/38/42', '0', 15.88, 9.52, '840*840*230', 25, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1,WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I071', 'PNL-C84', 'Built-in drain pump', 'Washable filter', ''),
    ('IDD-Cassette-090', 'IndFamily_Cassette', 'R410A', '\IndPic\IDU.png', 3.2, 9, 10, '27/19', '35/24', '20', '7/6', 1500, '36/40/44', '0', 15.88, 9.52, '840*840*300', 28, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1,WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I090', 'PNL-C84', 'Built-in drain pump', 'Washable filter', ''),
    ('IDD-Cassette-112', 'IndFamily_Cassette', 'R410A', '\IndPic\IDU.png', 4, 11.2, 12.5, '27/19', '35/24', '20', '7/6', 1800, '38/42/46', '0', 15.88, 9.52, '840*840*300', 30, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1,WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I112', 'PNL-C84', 'Built-in drain pump', 'Washable filter', ''),
    ('IDD-Cassette-140', 'IndFamily_Cassette', 'R410A', '\IndPic\IDU.png', 5, 14, 16, '27/19', '35/24', '20', '7/6', 2000, '40/44/47', '0', 15.88, 9.52, '840*840*300', 31, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A', 'WirelessCtrl-R1,WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I140', 'PNL-C84', 'Built-in drain pump', 'Washable filter', ''),
    ('IDD-Duct-022', 'IndFamily_Duct', 'R410A', '\IndPic\IDU.png', 0.8, 2.2, 2.4, '27/19', '35/24', '20', '7/6', 450, '25/28/31', '10-30', 9.52, 6.35, '700*450*200', 18, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A,WiredCtrl_HWBA116ABK', 'WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I022', '', '', 'Washable filter,Fine filter', ''),
    ('IDD-Duct-036', 'IndFamily_Duct', 'R410A', '\IndPic\IDU.png', 1.25, 3.6, 4, '27/19', '35/24', '20', '7/6', 650, '28/31/34', '10-30', 12.7, 6.35, '900*450*200', 21, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A,WiredCtrl_HWBA116ABK', 'WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I036', '', '', 'Washable filter,Fine filter', ''),
    ('IDD-Duct-056', 'IndFamily_Duct', 'R410A', '\IndPic\IDU.png', 2, 5.6, 6.3, '27/19', '35/24', '20', '7/6', 960, '31/34/37', '25-50', 15.88, 9.52, '1100*500*250', 28, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A,WiredCtrl_HWBA116ABK', 'WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I056', '', '', 'Washable filter,Fine filter', ''),
    ('IDD-Duct-071', 'IndFamily_Duct', 'R410A', '\IndPic\IDU.png', 2.5, 7.1, 8, '27/19', '35/24', '20', '7/6', 1250, '33/36/39', '25-50', 15.88, 9.52, '1100*500*250', 30, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A,WiredCtrl_HWBA116ABK', 'WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I071', '', '', 'Washable filter,Fine filter', ''),
    ('IDD-Duct-112', 'IndFamily_Duct', 'R410A', '\IndPic\IDU.png', 4, 11.2, 12.5, '27/19', '35/24', '20', '7/6', 1900, '36/39/42', '50-100', 15.88, 9.52, '1350*600*300', 42, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A,WiredCtrl_HWBA116ABK', 'WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I112', '', '', 'Washable filter,Fine filter', ''),
    ('IDD-Duct-140', 'IndFamily_Duct', 'R410A', '\IndPic\IDU.png', 5, 14, 16, '27/19', '35/24', '20', '7/6', 2300, '38/41/44', '50-100', 15.88, 9.52, '1350*600*300', 45, 0, 'ODU-Series-MRVIII-C-380V,ODU-Series-MRVIII-RC,ODU-Series-MRVW-220V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B,WiredCtrl-E16A,WiredCtrl_HWBA116ABK', 'WirelessCtrl-R2', 'RCV-01', 'WiredCtrl-E17', 15, 0, 'PCB-I140', '', '', 'Washable filter,Fine filter', ''),
    ('IDD-SMWall-022', 'IndFamily_SuperMatch_Wall', 'R410A', '\IndPic\IDU.png', 0.8, 2.2, 2.4, '27/19', '35/24', '20', '7/6', 480, '28/32/36', '0', 9.52, 6.35, '840*200*285', 10, 0, 'ODU-Series-MRVIII-C-380V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B', 'WirelessCtrl-R1', '', 'WirelessCtrl-R1', 15, 2, 'PCB-I022', '', '', 'Washable filter', ''),
    ('IDD-SMWall-028', 'IndFamily_SuperMatch_Wall', 'R410A', '\IndPic\IDU.png', 1, 2.8, 3.2, '27/19', '35/24', '20', '7/6', 520, '29/33/37', '0', 9.52, 6.35, '840*200*285', 10, 0, 'ODU-Series-MRVIII-C-380V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B', 'WirelessCtrl-R1', '', 'WirelessCtrl-R1', 15, 2, 'PCB-I028', '', '', 'Washable filter', ''),
    ('IDD-SMWall-036', 'IndFamily_SuperMatch_Wall', 'R410A', '\IndPic\IDU.png', 1.25, 3.6, 4, '27/19', '35/24', '20', '7/6', 620, '31/35/39', '0', 12.7, 6.35, '990*215*315', 12, 0, 'ODU-Series-MRVIII-C-380V', 'CommunicationCable-Normal', 'P,Q,E', 'X,Y,E', 'X,Y', 'WiredCtrl-E17,WiredCtrl-E16B', 'WirelessCtrl-R1', '', 'WirelessCtrl-R1', 15, 2, 'PCB-I036', '', '', 'Washable filter', '');

-- Outdoor series: a heat pump (380 V), a heat recovery three-pipe (380 V) and a water-cooled
-- series (220 V three-phase). All R410A, climate T1. The connection checks take the
-- combination limits from OutdHeatingCapacityHeader (50..130 % of the outdoor HP).
INSERT INTO [ODUseriesData] (ODUseriesID, ODUSeriesName, ShowOrder, NickName, Available, ExtraHandleClass, Refrigerant, isT3, isWater, is3Pipe, isMini, MaxLength, ComCable, SubUnitsComCable, ComCableStr, BranchPipeSeriesID, RefPipeSeriesID, GatherRefPipeSeriesID, CentralConverterID, BacNetConverterID, LonworksConverterID, CentralCtrlIDs, WiredCtrlCableSeriesID, CentralCtrlCableSeriesID, IDUsPowerCableID) VALUES
    ('ODU-Series-MRVIII-C-380V', 'ODUSeries.HeatPump380V', 1, 'VHP', 1, '', 'R410A', 0, 0, 0, 0, 165, 'CommunicationCable-Normal', 'H1,H2,E', 'P,Q,E', 'BranchPipeSeries-Normal', 'RefPipeSeries-Normal', 'GatherRefPipe-Normal', 'BMSconverter-MOD32', 'BMSconverter-BAC64', 'BMSconverter-LON64', 'CentralCtrl-CC64,CentralCtrl-CC16', 'WiredCtrlCable-Normal', 'CentralCtrlCable-Normal', 'IDUpowerCable-Normal'),
    ('ODU-Series-MRVIII-RC', 'ODUSeries.HeatRecovery380V', 2, 'VHR', 1, '', 'R410A', 0, 0, 1, 0, 165, 'CommunicationCable-Normal', 'H1,H2,E', 'P,Q,E', 'BranchPipeSeries-3Pipe,BranchPipeSeries-Normal', 'RefPipeSeries-3Pipe,RefPipeSeries-Normal', 'GatherRefPipe-3Pipe', 'BMSconverter-MOD32', 'BMSconverter-BAC64', 'BMSconverter-LON64', 'CentralCtrl-CC64,CentralCtrl-CC16', 'WiredCtrlCable-Normal', 'CentralCtrlCable-Normal', 'IDUpowerCable-Normal'),
    ('ODU-Series-MRVW-220V', 'ODUSeries.WaterCooled220V', 3, 'VWC', 1, '', 'R410A', 0, 1, 0, 0, 165, 'CommunicationCable-Normal', 'H1,H2,E', 'P,Q,E', 'BranchPipeSeries-Normal', 'RefPipeSeries-Normal', 'GatherRefPipe-Normal', 'BMSconverter-MOD32', 'BMSconverter-BAC64', 'BMSconverter-LON64', 'CentralCtrl-CC64,CentralCtrl-CC16', 'WiredCtrlCable-Normal', 'CentralCtrlCable-Normal', 'IDUpowerCable-Normal');

-- Outdoor models. Modules keep OutdDataID = ODUmodelID (the capacity and water tables look
-- modules up by model ID). Combined models (see ODUsubUnits) have no capacity blocks: the
-- program adds up their modules.
INSERT INTO [ODUmodelPower] (ODUmodelID, Model, OutdDataID, ODUseriesID, PowerType, PowerVoltage, PowerHz, PowerConnection, PowerCableDia, PowerCableMaxLength, MCA, MFA, Available) VALUES
    ('ODU-MRVIIIC380V-08', 'VHP-080', 'ODU-MRVIIIC380V-08', 'ODU-Series-MRVIII-C-380V', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 4, 50, 18, 25, 1),
    ('ODU-MRVIIIC380V-10', 'VHP-100', 'ODU-MRVIIIC380V-10', 'ODU-Series-MRVIII-C-380V', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 4, 50, 20, 25, 1),
    ('ODU-MRVIIIC380V-12', 'VHP-120', 'ODU-MRVIIIC380V-12', 'ODU-Series-MRVIII-C-380V', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 6, 50, 24, 32, 1),
    ('ODU-MRVIIIC380V-14', 'VHP-140', 'ODU-MRVIIIC380V-14', 'ODU-Series-MRVIII-C-380V', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 6, 50, 28, 40, 1),
    ('ODU-MRVIIIC380V-16', 'VHP-160', 'ODU-MRVIIIC380V-16', 'ODU-Series-MRVIII-C-380V', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 10, 50, 31, 40, 1),
    ('ODU-MRVIIIC380V-24', 'VHP-240', 'ODU-MRVIIIC380V-24', 'ODU-Series-MRVIII-C-380V', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 16, 50, 48, 63, 1),
    ('ODU-MRVIIIC380V-30', 'VHP-300', 'ODU-MRVIIIC380V-30', 'ODU-Series-MRVIII-C-380V', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 16, 50, 59, 80, 1),
    ('ODU-MRVIIIRC-08', 'VHR-080', 'ODU-MRVIIIRC-08', 'ODU-Series-MRVIII-RC', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 4, 50, 19, 25, 1),
    ('ODU-MRVIIIRC-10', 'VHR-100', 'ODU-MRVIIIRC-10', 'ODU-Series-MRVIII-RC', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 6, 50, 21, 32, 1),
    ('ODU-MRVIIIRC-12', 'VHR-120', 'ODU-MRVIIIRC-12', 'ODU-Series-MRVIII-RC', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 6, 50, 25, 32, 1),
    ('ODU-MRVIIIRC-20', 'VHR-200', 'ODU-MRVIIIRC-20', 'ODU-Series-MRVIII-RC', '3,380~415,50/60', '380V', '50Hz|60Hz', 'L1,L2,L3,N,GND', 10, 50, 42, 50, 1),
    ('ODU-MRVW220V-08', 'VWC-080', 'ODU-MRVW220V-08', 'ODU-Series-MRVW-220V', '3,220~230,50/60', '220V', '50Hz|60Hz', 'L1,L2,L3,GND', 10, 50, 30, 40, 1),
    ('ODU-MRVW220V-10', 'VWC-100', 'ODU-MRVW220V-10', 'ODU-Series-MRVW-220V', '3,220~230,50/60', '220V', '50Hz|60Hz', 'L1,L2,L3,GND', 10, 50, 34, 40, 1),
    ('ODU-MRVW220V-12', 'VWC-120', 'ODU-MRVW220V-12', 'ODU-Series-MRVW-220V', '3,220~230,50/60', '220V', '50Hz|60Hz', 'L1,L2,L3,GND', 16, 50, 40, 50, 1),
    ('ODU-MRVW220V-20', 'VWC-200', 'ODU-MRVW220V-20', 'ODU-Series-MRVW-220V', '3,220~230,50/60', '220V', '50Hz|60Hz', 'L1,L2,L3,GND', 16, 50, 68, 80, 1);

INSERT INTO [OutdDetailData] (OutdDataID, CapacityHP, StdCoolingCapacity, StdHeatingCapacity, MinIDUsLinked, MaxIDUsLinked, AHUavailable, PictureFile, Size, Weight, RefCharged, GasLiquidPipe, LargerGasLiquidPipe, CriticalPipeLength, OilDia, MaxToFirstBranch, FirstToFarthest, MaxTotal, ODUtoFarthest, MaxLengthToFarthestSubunit, DropODUdiffIDU, DropIDUdiffODU, DropIDUs) VALUES
    ('ODU-MRVIIIC380V-08', 8, 25.2, 27, 1, 13, 1, '\OutdPic\ODU.png', '990*790*1635', 210, 9, '22.22x9.52', '25.4x12.7', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVIIIC380V-10', 10, 28, 31.5, 1, 16, 1, '\OutdPic\ODU.png', '990*790*1635', 215, 9.5, '22.22x9.52', '25.4x12.7', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVIIIC380V-12', 12, 33.5, 37.5, 1, 20, 1, '\OutdPic\ODU.png', '1340*790*1635', 250, 11, '25.4x12.7', '28.58x15.88', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVIIIC380V-14', 14, 40, 45, 1, 23, 1, '\OutdPic\ODU.png', '1340*790*1635', 275, 12.5, '28.58x12.7', '31.8x15.88', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVIIIC380V-16', 16, 45, 50, 1, 26, 1, '\OutdPic\ODU.png', '1340*790*1635', 290, 13, '28.58x12.7', '31.8x15.88', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVIIIC380V-24', 24, 67, 75, 1, 39, 1, '\OutdPic\ODU.png', '1340*790*1635 x2', 500, 22, '31.8x19.05', '34.9x19.05', 90, 9.52, 90, 40, 1000, 165, 10, 50, 40, 15),
    ('ODU-MRVIIIC380V-30', 30, 85, 95, 1, 48, 1, '\OutdPic\ODU.png', '1340*790*1635 x2', 565, 25.5, '34.9x19.05', '38.1x19.05', 90, 9.52, 90, 40, 1000, 165, 10, 50, 40, 15),
    ('ODU-MRVIIIRC-08', 8, 25.2, 27, 1, 13, 0, '\OutdPic\ODU.png', '1120*790*1635', 230, 10, '19.05x15.88x9.52', '22.22x19.05x12.7', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVIIIRC-10', 10, 28, 31.5, 1, 16, 0, '\OutdPic\ODU.png', '1120*790*1635', 235, 10.5, '22.22x19.05x9.52', '25.4x22.22x12.7', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVIIIRC-12', 12, 33.5, 37.5, 1, 20, 0, '\OutdPic\ODU.png', '1340*790*1635', 265, 12, '25.4x19.05x12.7', '28.58x22.22x15.88', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVIIIRC-20', 20, 56, 63, 1, 33, 0, '\OutdPic\ODU.png', '1120*790*1635 x2', 470, 21, '28.58x22.22x15.88', '31.8x25.4x19.05', 90, 9.52, 90, 40, 1000, 165, 10, 50, 40, 15),
    ('ODU-MRVW220V-08', 8, 25.2, 28, 1, 13, 0, '\OutdPic\ODU.png', '780*550*1000', 150, 4.5, '22.22x9.52', '25.4x12.7', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVW220V-10', 10, 28, 31.5, 1, 16, 0, '\OutdPic\ODU.png', '780*550*1000', 155, 5, '22.22x9.52', '25.4x12.7', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVW220V-12', 12, 33.5, 37.5, 1, 20, 0, '\OutdPic\ODU.png', '780*550*1000', 165, 5.5, '25.4x12.7', '28.58x15.88', 90, 9.52, 90, 40, 500, 165, 0, 50, 40, 15),
    ('ODU-MRVW220V-20', 20, 56, 63, 1, 33, 0, '\OutdPic\ODU.png', '780*550*1000 x2', 310, 10, '28.58x15.88', '31.8x19.05', 90, 9.52, 90, 40, 1000, 165, 10, 50, 40, 15);

-- Combined outdoor models and their modules.
INSERT INTO [ODUsubUnits] (ODUmodelID, SubUnitsIDs) VALUES
    ('ODU-MRVIIIC380V-24', 'ODU-MRVIIIC380V-12,ODU-MRVIIIC380V-12'),
    ('ODU-MRVIIIC380V-30', 'ODU-MRVIIIC380V-16,ODU-MRVIIIC380V-14'),
    ('ODU-MRVIIIRC-20', 'ODU-MRVIIIRC-10,ODU-MRVIIIRC-10'),
    ('ODU-MRVW220V-20', 'ODU-MRVW220V-10,ODU-MRVW220V-10');

-- IDUconnODU, CoolingMatchTable and HeatingMatchTable stay empty: no special connections and
-- no SuperMatch outdoor series in this sample.
