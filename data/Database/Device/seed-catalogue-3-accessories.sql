-- Sample device catalogue, part 3: pipes, valve boxes, controllers, cables and chillers.
-- Invented example data for trying the program; it describes no real product. Runs after the
-- schema-*.sql files (file-name order), so it only inserts rows. Integer columns hold plain
-- integers; ratios are fractions; pictures are paths below Picture\.

-- Refrigerant pipes by the indoor capacity (kW) downstream. RefPipeSeries-3Pipe: suction gas,
-- discharge gas (HighGasDia) and liquid, between a heat recovery unit and its valve boxes.
INSERT INTO [RefPipeDiaTab] (RefPipeSeriesID, GasDia, HighGasDia, LiquidDia, MaxCapacity) VALUES
    ('RefPipeSeries-Normal', 12.7, 0, 6.35, 5.6),
    ('RefPipeSeries-Normal', 15.88, 0, 9.52, 14.2),
    ('RefPipeSeries-Normal', 19.05, 0, 9.52, 22.4),
    ('RefPipeSeries-Normal', 22.22, 0, 9.52, 30),
    ('RefPipeSeries-Normal', 28.58, 0, 12.7, 46),
    ('RefPipeSeries-Normal', 28.58, 0, 15.88, 68),
    ('RefPipeSeries-Normal', 31.8, 0, 19.05, 96),
    ('RefPipeSeries-Normal', 38.1, 0, 19.05, 135),
    ('RefPipeSeries-3Pipe', 12.7, 9.52, 6.35, 5.6),
    ('RefPipeSeries-3Pipe', 15.88, 12.7, 9.52, 14.2),
    ('RefPipeSeries-3Pipe', 19.05, 15.88, 9.52, 22.4),
    ('RefPipeSeries-3Pipe', 22.22, 19.05, 9.52, 30),
    ('RefPipeSeries-3Pipe', 28.58, 22.22, 12.7, 46),
    ('RefPipeSeries-3Pipe', 28.58, 22.22, 15.88, 68),
    ('RefPipeSeries-3Pipe', 31.8, 25.4, 19.05, 96);

-- Branch joints by the indoor capacity (kW) downstream, ascending within each series.
INSERT INTO [BranchTab] (BranchID, BranchModle, BranchPic, MaxCapacity, BranchPipeSeriesID, MultiLangStr) VALUES
    ('BranchPipe-N22', 'BRP-22', '\Pipe\Pipe.png', 22.4, 'BranchPipeSeries-Normal', 'Branch.Memo.TwoPipe'),
    ('BranchPipe-N33', 'BRP-33', '\Pipe\Pipe.png', 33, 'BranchPipeSeries-Normal', 'Branch.Memo.TwoPipe'),
    ('BranchPipe-N72', 'BRP-72', '\Pipe\Pipe.png', 72, 'BranchPipeSeries-Normal', 'Branch.Memo.TwoPipe'),
    ('BranchPipe-N136', 'BRP-136', '\Pipe\Pipe.png', 136, 'BranchPipeSeries-Normal', 'Branch.Memo.TwoPipe'),
    ('BranchPipe-T22', 'BRT-22', '\Pipe\Pipe.png', 22.4, 'BranchPipeSeries-3Pipe', 'Branch.Memo.ThreePipe'),
    ('BranchPipe-T72', 'BRT-72', '\Pipe\Pipe.png', 72, 'BranchPipeSeries-3Pipe', 'Branch.Memo.ThreePipe'),
    ('BranchPipe-T136', 'BRT-136', '\Pipe\Pipe.png', 136, 'BranchPipeSeries-3Pipe', 'Branch.Memo.ThreePipe');

-- Joint kit between the modules of a combined outdoor unit and its pipe sizes.
INSERT INTO [GatherTab] (GatherID, GatherModel, GatherPic, MultiLangStr) VALUES
    ('GatherPipe-2', 'OMJ-2', '\Pipe\Pipe.png', 'Gather.Memo');

INSERT INTO [GatherRefPipeDiaTab] (RefPipeSeriesID, LowGas, HighGas, LiquidDia, MaxCapacity) VALUES
    ('GatherRefPipe-Normal', 22.22, 0, 9.52, 30),
    ('GatherRefPipe-Normal', 28.58, 0, 12.7, 50),
    ('GatherRefPipe-Normal', 31.8, 0, 19.05, 90),
    ('GatherRefPipe-3Pipe', 22.22, 19.05, 9.52, 30),
    ('GatherRefPipe-3Pipe', 28.58, 22.22, 15.88, 60);

-- Valve boxes of the heat recovery series: indoor capacity (kW) and units served, pipes to the units.
INSERT INTO [ValveBoxTab] (VBid, VBmodel, Picture, MaxCapacity, MaxIDUs, GasDia, LiquidDia) VALUES
    ('ValveBox-S', 'HRB-16', '\ValveBox\ValveBox.png', 16, 4, 15.88, 9.52),
    ('ValveBox-M', 'HRB-28', '\ValveBox\ValveBox.png', 28, 8, 19.05, 9.52),
    ('ValveBox-L', 'HRB-45', '\ValveBox\ValveBox.png', 45, 12, 22.22, 12.7);

-- Expansion valve kits of the AHUs (Database\AHU.xml), pipes towards the AHU.
INSERT INTO [AHUvbTab] (VBid, VBmodel, Picture, MaxCapacity, MaxAHUs, GasDia, LiquidDia, MaxLength, MultiLangStr) VALUES
    ('AHUvb-140', 'AHK-140', '\ValveBox\ValveBox.png', 14, 1, 15.88, 9.52, 30, 'AHUvb.Memo'),
    ('AHUvb-280', 'AHK-280', '\ValveBox\ValveBox.png', 28, 1, 22.22, 9.52, 30, 'AHUvb.Memo'),
    ('AHUvb-560', 'AHK-560', '\ValveBox\ValveBox.png', 56, 2, 28.58, 15.88, 30, 'AHUvb.Memo');

INSERT INTO [AHUvbPipeDiaTab] (VBid, GasDia, LiquidDia, MaxCapacity) VALUES
    ('AHUvb-140', 12.7, 6.35, 9),
    ('AHUvb-140', 15.88, 9.52, 14),
    ('AHUvb-280', 19.05, 9.52, 22.4),
    ('AHUvb-280', 22.22, 9.52, 28),
    ('AHUvb-560', 28.58, 12.7, 45),
    ('AHUvb-560', 28.58, 15.88, 56);

-- EasyMRV boxes: SuperMatch indoor units on an MRV outdoor unit (ports, kW, pipe to the outdoor side).
INSERT INTO [EasyMRVvbTab] (VBid, VBmodel, PictureFile, MaxCapacity, MaxIDUs, MaxPortCapacity, GasDia, LiquidDia, MaxLenToIDU, PowerType) VALUES
    ('EasyMRVvb-1', 'SMB-1', '\ValveBox\ValveBox.png', 4.5, 1, 4.5, 12.7, 6.35, 15, '1,220~240,50/60'),
    ('EasyMRVvb-2', 'SMB-2', '\ValveBox\ValveBox.png', 8, 2, 4.5, 15.88, 9.52, 15, '1,220~240,50/60'),
    ('EasyMRVvb-4', 'SMB-4', '\ValveBox\ValveBox.png', 14, 4, 4.5, 15.88, 9.52, 15, '1,220~240,50/60');

-- Controllers. The wired controller IDs are the ones the code gives the AHUs.
INSERT INTO [WiredCtrlTab] (WiredCtrlID, WiredCtrlModel, WiredCtrlPic, MaxIDUs) VALUES
    ('WiredCtrl-E17', 'WRC-100', '\Ctrl\Controller.png', 16),
    ('WiredCtrl-E16B', 'WRC-200', '\Ctrl\Controller.png', 16),
    ('WiredCtrl-E16A', 'WRC-210', '\Ctrl\Controller.png', 16),
    ('WiredCtrl_HWBA116ABK', 'WRC-300', '\Ctrl\Controller.png', 16);

INSERT INTO [WirelessCtrlTab] (WirelessCtrlID, WirelessCtrlModel, WirelessCtrlPic, MultiLangStr) VALUES
    ('WirelessCtrl-R1', 'RMC-10', '\Ctrl\Controller.png', 'WirelessCtrl.Memo'),
    ('WirelessCtrl-R2', 'RMC-20', '\Ctrl\Controller.png', 'WirelessCtrl.Memo');

-- Central controllers and the interface fitted to each outdoor unit (the HAMA one gets DIP switches).
INSERT INTO [CentralCtrlIFTab] (InterfaceID, InterfaceModel, InterfacePic, PowerType) VALUES
    ('CentralCtrlInterface-01', 'CIF-10', '\Ctrl\Controller.png', '1,220~240,50/60'),
    ('CentralCtrlInterface-HAMA', 'CIF-20', '\Ctrl\Controller.png', '1,220~240,50/60');

INSERT INTO [CentralCtrlTab] (CentralCtrlID, CentralCtrlModel, InterfaceID, CentralCtrlPic, ControlStructureFile, ControlWiringFile, MaxODUs, MaxGroupsPerODU, MaxTotalGroups, PowerType) VALUES
    ('CentralCtrl-CC64', 'CCM-64', 'CentralCtrlInterface-01', '\Ctrl\Controller.png', '\Ctrl\ControlDiagram.png', '\Ctrl\ControlDiagram.png', 16, 32, 64, '1,220~240,50/60'),
    ('CentralCtrl-CC16', 'CCM-16', 'CentralCtrlInterface-HAMA', '\Ctrl\Controller.png', '', '', 4, 16, 16, '1,220~240,50/60');

-- BMS gateways and their outdoor-unit interfaces.
INSERT INTO [BMSinterfaceTab] (InterfaceID, InterfaceModel, InterfacePic) VALUES
    ('BMSinterface-01', 'BIF-10', '\Ctrl\Controller.png'),
    ('BMSinterface-HAMA', 'BIF-20', '\Ctrl\Controller.png');

INSERT INTO [BMSconverterTab] (ConverterID, ConverterModel, ConverterPic, Protocal, SystemsPerConverter, ODUsPerSystem, IDUsPerODU, IDUsPerServer, ConvertsPerServer, InterfaceID, ControlStructureFile, ControlWiringFile) VALUES
    ('BMSconverter-BAC64', 'BMG-B64', '\Ctrl\Controller.png', 'BACnet', 8, 4, 64, 256, 4, 'BMSinterface-01', '\Ctrl\ControlDiagram.png', '\Ctrl\ControlDiagram.png'),
    ('BMSconverter-LON64', 'BMG-L64', '\Ctrl\Controller.png', 'LonWorks', 8, 4, 64, 256, 4, 'BMSinterface-01', '\Ctrl\ControlDiagram.png', '\Ctrl\ControlDiagram.png'),
    ('BMSconverter-MOD32', 'BMG-M32', '\Ctrl\Controller.png', 'Modbus', 4, 4, 32, 128, 4, 'BMSinterface-HAMA', '', '');

-- Cables (CableModel is a language key; MaxLength in m; power cables by current in A and size in mm2).
INSERT INTO [ComCable] (CableSeriesID, CableModel, MaxLength) VALUES
    ('CommunicationCable-Normal', 'Cable.Com.2x0.75', 500),
    ('CommunicationCable-Normal', 'Cable.Com.2x1.0', 1000);

INSERT INTO [WiredCtrlCable] (CableSeriesID, CableModel, MaxLength) VALUES
    ('WiredCtrlCable-Normal', 'Cable.Wired.3x0.75', 100),
    ('WiredCtrlCable-Normal', 'Cable.Wired.3x1.0', 200);

INSERT INTO [CentralCtrlCable] (CableSeriesID, CableModel, MaxLength) VALUES
    ('CentralCtrlCable-Normal', 'Cable.Central.2x0.75', 600),
    ('CentralCtrlCable-Normal', 'Cable.Central.2x1.25', 1200);

INSERT INTO [IndPowerCable] (IndPowerCableSeries, MaxCurrent, CableDia, MaxLength, Breaker) VALUES
    ('IDUpowerCable-Normal', 10, 2, 30, 16),
    ('IDUpowerCable-Normal', 16, 3.5, 40, 20),
    ('IDUpowerCable-Normal', 25, 4, 50, 32),
    ('IDUpowerCable-Normal', 32, 6, 60, 40);

-- Chillers: an air-cooled modular heat pump (rated capacity used as it is), an air-cooled
-- cooling-only screw series (capacity table below), an air-cooled oil-free centrifugal series
-- (the one ChillerReport writes pages for; its documents are the placeholders in ChillerData)
-- and a water-cooled cooling-only screw series (rated capacity used as it is).
-- Combined models list their modules.
INSERT INTO [ChillerODUseries] (SeriesID, SeriesName, Available, Refrigerant, isWaterCooled, isHeatPump, ShowOrder) VALUES
    ('Air-cooled.Modular.R410A', 'ChillerSeries.AirModular', 1, 'R410A', 0, 1, 1),
    ('Air-cooled.Screw', 'ChillerSeries.AirScrew', 1, 'R410A', 0, 0, 2),
    ('Air-cooled.OilFreeCentrifugal', 'ChillerSeries.AirOilFree', 1, 'R410A', 0, 0, 3),
    ('Water-cooled.Screw.R134A', 'ChillerSeries.WaterScrew', 1, 'R134A', 1, 0, 4);

INSERT INTO [ChillerODUmodelPower] (Model, DataID, PowerType, PowerHz, PowerVol, Combinations, PictureFile) VALUES
    ('CHM-030', 'CHM-030', '3,380~415,50', '50Hz|60Hz', '380V', '', '\Chiller\Chiller.png'),
    ('CHM-065', 'CHM-065', '3,380~415,50', '50Hz|60Hz', '380V', '', '\Chiller\Chiller.png'),
    ('CHM-130', 'CHM-130', '3,380~415,50', '50Hz|60Hz', '380V', 'CHM-065,CHM-065', '\Chiller\Chiller.png'),
    ('CHS-350', 'CHS-350', '3,380~415,50', '50Hz', '380V', '', '\Chiller\Chiller.png'),
    ('CHS-500', 'CHS-500', '3,380~415,50', '50Hz', '380V', '', '\Chiller\Chiller.png'),
    ('CHF-700', 'CHF-700', '3,380~415,50', '50Hz', '380V', '', '\Chiller\Chiller.png'),
    ('CWS-400', 'CWS-400', '3,380~415,50', '50Hz', '380V', '', '\Chiller\Chiller.png'),
    ('CWS-800', 'CWS-800', '3,380~415,50', '50Hz', '380V', '', '\Chiller\Chiller.png');

INSERT INTO [ChillerODUdetail] (DataID, SeriesID, CoolingCapacity, CoolingPowerInput, CoolingCurrent, HeatingCapacity, HeatingPowerInput, HeatingCurrent, MaxInputCurrent, MaxRunCurrent, RefCharged, WaterFlow, Size, Weight) VALUES
    ('CHM-030', 'Air-cooled.Modular.R410A', 30, 9.4, 17, 32, 9.6, 17.5, 26, 24, 6.5, 5.2, '1320*860*1770', '320'),
    ('CHM-065', 'Air-cooled.Modular.R410A', 65, 20.3, 36.5, 69, 20.8, 37.5, 52, 48, 13, 11.2, '2100*900*2200', '580'),
    ('CHM-130', 'Air-cooled.Modular.R410A', 130, 40.6, 73, 138, 41.6, 75, 104, 96, 26, 22.4, '2100*900*2200 x2', '1160'),
    ('CHS-350', 'Air-cooled.Screw', 350, 108, 190, 0, 0, 0, 280, 250, 65, 60.2, '5300*2250*2450', '4200'),
    ('CHS-500', 'Air-cooled.Screw', 500, 152, 268, 0, 0, 0, 390, 350, 90, 86, '7400*2250*2450', '5600'),
    ('CHF-700', 'Air-cooled.OilFreeCentrifugal', 700, 182, 320, 0, 0, 0, 450, 400, 110, 120.4, '9800*2300*2550', '8300'),
    ('CWS-400', 'Water-cooled.Screw.R134A', 400, 78, 140, 0, 0, 0, 210, 190, 80, 68.8, '3600*1400*1900', '2900'),
    ('CWS-800', 'Water-cooled.Screw.R134A', 800, 154, 276, 0, 0, 0, 400, 360, 150, 137.6, '4700*1700*2100', '5200');

-- Screw chiller cooling: sub-blocks per load [100, 75, 50, 25], rows = leaving water [5, 7, 9, 11], columns = ambient [25, 30, 35, 40, 46].
-- Values: rated x load x (1 + 0.03 (leaving - 7)) x (1 - 0.008 (ambient - 35)).
INSERT INTO [ChillerCoolingCapaHeader] (SeriesID, Combinations, LeavingTemps, EnvirTemps) VALUES
    ('Air-cooled.Screw', '100,75,50,25', '5,7,9,11', '25,30,35,40,46');

INSERT INTO [ChillerCoolingCapacity] (Model, V1, V2, V3, V4, V5) VALUES
    ('CHS-350', 355.3, 342.2, 329, 315.8, 300),
    ('CHS-350', 378, 364, 350, 336, 319.2),
    ('CHS-350', 400.7, 385.8, 371, 356.2, 338.4),
    ('CHS-350', 423.4, 407.7, 392, 376.3, 357.5),
    ('CHS-350', 266.5, 256.6, 246.8, 236.9, 225),
    ('CHS-350', 283.5, 273, 262.5, 252, 239.4),
    ('CHS-350', 300.5, 289.4, 278.2, 267.1, 253.8),
    ('CHS-350', 317.5, 305.8, 294, 282.2, 268.1),
    ('CHS-350', 177.7, 171.1, 164.5, 157.9, 150),
    ('CHS-350', 189, 182, 175, 168, 159.6),
    ('CHS-350', 200.3, 192.9, 185.5, 178.1, 169.2),
    ('CHS-350', 211.7, 203.8, 196, 188.2, 178.8),
    ('CHS-350', 88.8, 85.5, 82.2, 79, 75),
    ('CHS-350', 94.5, 91, 87.5, 84, 79.8),
    ('CHS-350', 100.2, 96.5, 92.8, 89, 84.6),
    ('CHS-350', 105.8, 101.9, 98, 94.1, 89.4),
    ('CHS-500', 507.6, 488.8, 470, 451.2, 428.6),
    ('CHS-500', 540, 520, 500, 480, 456),
    ('CHS-500', 572.4, 551.2, 530, 508.8, 483.4),
    ('CHS-500', 604.8, 582.4, 560, 537.6, 510.7),
    ('CHS-500', 380.7, 366.6, 352.5, 338.4, 321.5),
    ('CHS-500', 405, 390, 375, 360, 342),
    ('CHS-500', 429.3, 413.4, 397.5, 381.6, 362.5),
    ('CHS-500', 453.6, 436.8, 420, 403.2, 383),
    ('CHS-500', 253.8, 244.4, 235, 225.6, 214.3),
    ('CHS-500', 270, 260, 250, 240, 228),
    ('CHS-500', 286.2, 275.6, 265, 254.4, 241.7),
    ('CHS-500', 302.4, 291.2, 280, 268.8, 255.4),
    ('CHS-500', 126.9, 122.2, 117.5, 112.8, 107.2),
    ('CHS-500', 135, 130, 125, 120, 114),
    ('CHS-500', 143.1, 137.8, 132.5, 127.2, 120.8),
    ('CHS-500', 151.2, 145.6, 140, 134.4, 127.7);

-- The heating tables and the oil-free centrifugal corrections stay empty (ratio 1: rated capacity).
-- CADconfigTab: seed-dxf.sql (the outdoor unit's drawing; other devices are exported as pictures).
