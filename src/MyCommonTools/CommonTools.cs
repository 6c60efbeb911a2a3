/*
 * Copies fixed blocks of chiller data from every sheet of one workbook into a new workbook, and
 * holds shared integer and string codes for tab pages, selection modes, naming prefixes, unit
 * types, piping modes and material categories. GetChillerVarData opens both workbooks through
 * ExcelCommonOpt. It reads the same grid of cells from each source sheet and writes one output row
 * per grid row, starting with the sheet name. The constant classes carry no logic.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MyCommonTools {
    /// <summary>
    /// Grid layout of the source sheets: rows start at startRow and step by verticalStep, and
    /// columns start at startCol and step by horizontalStep. The temperature lists only set how
    /// many rows and columns are read.
    /// </summary>
    public class GetChillerVarData {
        /// <summary>
        /// GetData uses only the counts of these lists, not their values: 6 water entries and 8
        /// environment entries.
        /// </summary>
        System.Collections.Generic.List<double> WaterTemp = new List<double>(new double[] { 25, 30, 35, 40, 45, 50 });
        System.Collections.Generic.List<double> EnvirTemp = new List<double>(new double[] { -10, -5, 0, 5, 7, 10, 15, 21 });
        int verticalStep = 2;
        int horizontalStep = 1;
        int startRow = 5;
        int startCol = 3;
        /// <summary>
        /// With one entry, each source sheet yields 6 × 1 = 6 output rows.
        /// </summary>
        System.Collections.Generic.List<int> Combinations = new List<int>(new int[] { 100 });

        public GetChillerVarData() { }

        /// <summary>
        /// Returns false if the file is missing, if either workbook reports it did not open, or if
        /// any cell is not numeric, and true otherwise. Only the source workbook gets ExitExcel or
        /// OperationOK here; the new workbook is not closed in either case.
        /// </summary>
        public bool GetData(string srcFile) {
            if (System.IO.File.Exists(srcFile) == false) {
                return false;
            }
            // The parameterless instance is the output workbook and the one given srcFile is read;
            // sheet 1 of the output receives every copied row.
            ExcelCommonOpt newFile = new ExcelCommonOpt();
            ExcelCommonOpt chiller = new ExcelCommonOpt(srcFile);
            if (newFile.ExcelWorkedOK() == false || chiller.ExcelWorkedOK() == false) {
                return false;
            }
            newFile.SetExcelVisible(true);

            int NewFileRow = 1;
            int NewFileCol = 1;
            string aStr = "";
            double aVal = 0;
            // Sheets are numbered from 1. NewFileRow is not reset per sheet, so sheets are
            // stacked: with three sheets they fill output rows 1-6, 7-12 and 13-18.
            for (int s = 1; s <= chiller.GetSheetsCount(); s++) {
                aStr = chiller.GetSheet(s).Name;
                // With the defaults this visits source rows 5, 7, 9, 11, 13 and 15.
                for (int i = startRow; i < startRow + WaterTemp.Count * Combinations.Count * verticalStep; i += verticalStep) {
                    NewFileCol = 1;
                    // Column 1 of each output row holds the sheet name, and the inner loop fills
                    // columns 2 to 9 from source columns 3 to 10.
                    newFile.SetCellContent(1, NewFileRow, NewFileCol++, aStr);
                    for (int j = startCol; j < startCol + EnvirTemp.Count * horizontalStep; j += horizontalStep) {
                        try {
                            aVal = Convert.ToDouble(chiller.GetCellContent(s, i, j).ToString());
                            // Rounds to two decimals by adding 0.5 and truncating: 3.456 gives
                            // 345.6 + 0.5 = 346.1, which truncates to 346, giving 3.46.
                            aVal = (int)(aVal * 100 + 0.5) / 100.0;
                            newFile.SetCellContent(1, NewFileRow, NewFileCol++, aVal);
                        }
                        catch {
                            // Reports the 1-based sheet, row and column of the failing cell,
                            // closes the source and stops; rows already written are not removed
                            // here.
                            MessageBox.Show("Sheet-" + s.ToString() + ", Row-" + i.ToString() + ",Col-" + j.ToString(), "Error");
                            chiller.ExitExcel();
                            return false;
                        }
                    }
                    NewFileRow++;
                }

            }
            // Reached only after every cell has converted.
            chiller.OperationOK();
            return true;
        }

    }

    /// <summary>
    /// Index values 0 to 8, one per named page, in the order listed.
    /// </summary>
    public class TabPageIndex {
        public const int ProjectInformation = 0;
        public const int RoomList = 1;
        public const int IDUsList = 2;
        public const int ODUsList = 3;
        public const int ChillerODU = 4;
        public const int Piping = 5;
        public const int Wiring = 6;
        public const int CentralCtrl = 7;
        public const int Report = 8;
    }

    /// <summary>
    /// All three use the same sentinel, -999999, so a comparison against any one of them also
    /// matches the other two.
    /// </summary>
    public class ConstVal {
        public const double InvalidTemperature = -999999;
        public const double InvalidRoomAreaAndCapa = -999999;
        public const double InvalidPipingValue = -999999;
    }

    /// <summary>
    /// Both has the value 3, the sum of Cooling (1) and Heating (2).
    /// </summary>
    public class SelectionType {
        public const int Cooling = 1;
        public const int Heating = 2;
        public const int Both = 3;
    }

    /// <summary>
    /// Codes 1 to 9, with each value distinct.
    /// </summary>
    public class PrefixNameType {
        public const int Room = 1;
        public const int Indoor = 2;
        public const int Outdoor = 3;
        public const int CentralController = 4;
        public const int ServerOfBMS = 5;
        public const int ValveBoxOfPiping = 6;
        public const int AHUvalveBoxOfPiping = 7;
        public const int ConverterOfCentralCtrl = 8;
        public const int EasyMRVvalveBoxOfPiping = 9;
    }

    public class FirstSeries {
        public const string MRVmulti = "MRV/Multi";
        public const string Chiller = "Chiller";
    }
    /// <summary>
    /// Codes start at 1 here and in WaterUnitType, so 0 matches no type.
    /// </summary>
    public class CooledType {
        public const int AirCooled = 1;
        public const int WaterCooled = 2;
    }

    public class WaterUnitType {
        public const int CoolingOnly = 1;
        public const int HeatPump = 2;
    }

    public class PipingDrawModes {
        public const int NewDiagramClassical = 1;  // 標準模式新建圖和編輯模式-拖拽,包括編輯圖和根據選型結果連接圖
        public const int EditDiagramClassical = 2;
        public const int NewDiagramByDrag = 3; //一鍵模式新建
    }

    //一鍵模式拖拽時的類型
    public class PipingDragType {
        /// <summary>
        /// Codes 1 to 8, one per drag source or target.
        /// </summary>
        public const int DragFromBranchUpRight = 1;
        public const int DragFromBranchLeftDown = 2;
        public const int DragFromIDUsFamily = 3;
        public const int DragToTemp = 4;
        public const int DragToDelete = 5;
        public const int DragFromTemp = 6;
        public const int DragFromVB = 7;
        public const int DragVBtoDelete = 8;
    }

    //材料類型
    public class MaterialCategory {
        // 空調用品 AirConditionChoice
        public const int Indoor = 1;
        /// <summary>
        /// Codes run from 1 to 25 with no gaps or repeats.
        /// </summary>
        public const int Outdoor = 2;
        public const int Panel = 3;
        public const int WirelessReceiver = 4;
        public const int BranchPipe = 5;
        public const int GatherPipe = 6;
        public const int ValveBox = 7;
        public const int WiredCtrl = 8;
        public const int WirelessCtrl = 9;
        public const int CentralCtrl = 10;
        public const int CentralCtrlIF = 11;
        public const int BMSconverter = 12;
        public const int BMSif = 13;
        public const int CuprumPipe = 14; // Extra Items
        public const int OilDiaPipe = 15;
        public const int WiredCable = 16;
        public const int CentralCtrlCable = 17;
        public const int CommunicationCable = 18;
        public const int PowerCable = 19;
        public const int Refrigeriant = 20;
        public const int AHUVB = 21;
        public const int EasyMRVvb = 22;
        public const int Pump = 23;
        public const int PipeInsulation = 24; // extra item-管道保温
        public const int DrainPiping = 25; // extra item-连接主机的排水管
    }
}
