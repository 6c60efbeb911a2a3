/*
 * Loads a selection project from a three-sheet workbook into a MyProject through ExcelCommonOpt,
 * addressing cells as (sheet, row, column). Sheet 1 holds project details and 1/2 option flags,
 * sheet 2 holds one room per row plus a family name-to-ID table, and sheet 3 holds rows that
 * create or reuse indoor units and connect them to outdoor units. Callers construct the class,
 * call isValidExcelFile, then importProjectContent, which rebuilds the static name-to-ID lists
 * before it reads rows. Each failure path calls ExitExcel and returns false with errorInfo set,
 * while a full import ends in OperationOK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using MyCommonTools;
using static MyCommonTools.MyAppConfig;
using AirConditionSelection;
using AirConditionSelection.UI;

namespace SelectionCode
{
    public class ImportProject
    {
        /// <summary>
        /// Parallel to simpleFamily: the family name at index i in simpleFamily maps to the family
        /// ID at the same index here. Both lists are static, so every instance shares them and each
        /// GetIDUsFamilyData call replaces their contents.
        /// </summary>
        public static List<string> IDUsFamilyIDs = new List<string>();
        public static List<string> simpleFamily = new List<string>();

        /// <summary>
        /// Parallel pair filled by GetODUseriesData: simpleSeries[i] is a series name and
        /// ODUsSeriesIDs[i] is the ID used as the key into deviceDataManager.ODUsSeries.
        /// </summary>
        public static List<string> ODUsSeriesIDs = new List<string>();
        public static List<string> simpleSeries = new List<string>();

        /// <summary>
        /// The project receiving rooms, units and settings; it is changed in place, so anything
        /// added before a failed import stays in it.
        /// </summary>
        private MyProject CurrentProject;
        private ExcelCommonOpt excel;
        private string FileName;

        /// <summary>
        /// The ExcelCommonOpt is created here for the given file name, before isValidExcelFile
        /// checks that the file exists.
        /// </summary>
        public ImportProject(MyProject curProj, string fn)
        {
            CurrentProject = curProj;
            FileName = fn;
            excel = new ExcelCommonOpt(FileName);
        }
        /// <summary>
        /// Reads the family table on sheet 2 from row 5 down, with the name in column 15 and the ID
        /// in column 16, and stops at the first row whose name cell is null. For example, names in
        /// rows 5 and 6 and a null at row 7 yield two pairs. A name without an ID fails with that
        /// row number in errorInfo and calls ExitExcel.
        /// </summary>
        public static bool GetIDUsFamilyData(ExcelCommonOpt optexcel, ref string errorInfo)
        {
            const int startRow = 5;
            const int sCol = 15;
            IDUsFamilyIDs.Clear();
            simpleFamily.Clear();

            int rowIndex = startRow;
            object content;
            while (true)
            {
                content = optexcel.GetCellContent(2, rowIndex, sCol);
                if (content == null) break;
                simpleFamily.Add(content.ToString());
                
                content = optexcel.GetCellContent(2, rowIndex, sCol + 1);
                if (content == null)
                {
                    errorInfo = "Error IDU Family-ID Row-" + rowIndex.ToString();
                    optexcel.ExitExcel();
                    return false;
                }
                IDUsFamilyIDs.Add(content.ToString());
                rowIndex++;
            }
            return true;
        }
        /// <summary>
        /// Reads the series table on sheet 3 from column 7 rightward, with the name in row 3 and
        /// the ID in row 4, and stops at the first column whose name cell is null; a name without
        /// an ID fails with that column number.
        /// </summary>
        public static bool GetODUseriesData(ExcelCommonOpt optexcel, ref string errorInfo)
        {
            ODUsSeriesIDs.Clear();
            simpleSeries.Clear();
            object content;
            int colIndex = 7;
            while (true)
            {
                content = optexcel.GetCellContent(3, 3, colIndex);
                if (content == null) break;
                simpleSeries.Add(content.ToString());
                content = optexcel.GetCellContent(3, 4, colIndex);
                if (content == null)
                {
                    errorInfo = "Error ODU series-ID Col-" + colIndex.ToString();
                    optexcel.ExitExcel();
                    return false;
                }
                ODUsSeriesIDs.Add(content.ToString());
                colIndex++;
            }
            return true;
        }
        /// <summary>
        /// Checks, in order, that the file exists, that seven option cells on sheet 1 each hold "1"
        /// or "2", that at least one of the three voltage flags and at least one of the two
        /// selecting flags is "1", and that sheets 2 and 3 report 14 and 5 columns. The first
        /// failed check sets errorInfo and calls ExitExcel; success leaves the workbook in use for
        /// importProjectContent.
        /// </summary>
        public bool isValidExcelFile(ref string errorInfo)
        {
            if (!System.IO.File.Exists(FileName))
            {
                errorInfo = "File does not exist.";
                excel.ExitExcel();
                return false;
            }

            // These are the cells importProjectContent reads as climate (11,1), frequency (11,2),
            // the three voltages (12,3), (14,3), (16,3) and the two selecting flags (11,6),
            // (11,7).
            if (!isValidContent(1, 11, 1)
                || !isValidContent(1, 11, 2)
                || !isValidContent(1, 12, 3)
                || !isValidContent(1, 14, 3)
                || !isValidContent(1, 16, 3)
                || !isValidContent(1,11,6)
                || !isValidContent(1,11,7)
                )
            {
                errorInfo = "Project information error";
                excel.ExitExcel();
                return false;
            }
            // Every flag is already known to be "1" or "2", so all three being "2" means no
            // voltage is selected.
            if (excel.GetCellContent(1, 12, 3).ToString().Equals("2")
                && excel.GetCellContent(1, 14, 3).ToString().Equals("2")
                && excel.GetCellContent(1, 16, 3).ToString().Equals("2"))
            {
                errorInfo = "Project information error";
                excel.ExitExcel();
                return false;
            }

            // Both being "2" is rejected because importProjectContent sets no SelectingCondition
            // for that case.
            if (excel.GetCellContent(1, 11, 6).ToString().Equals("2")
                && excel.GetCellContent(1, 11, 7).ToString().Equals("2"))
            {
                errorInfo = "Project information error";
                excel.ExitExcel();
                return false;
            }

            // Sheet 2 must report exactly 14 columns and sheet 3 exactly 5; any other count
            // rejects the file.
            if (excel.GetColumnsCount(2, 1) != 14)
            {
                errorInfo = "Room has the wrong number of columns";
                excel.ExitExcel();
                return false;
            }
            if (excel.GetColumnsCount(3, 1) != 5)
            {
                errorInfo = "IDU & ODU has the wrong number of columns";
                excel.ExitExcel();
                return false;
            }

            return true;
        }
        /// <summary>
        /// True only for a non-null cell whose text is exactly "1" or "2"; text such as "1.0", " 1"
        /// or "3" gives false.
        /// </summary>
        private bool isValidContent(int sheet, int row, int col)
        {
            if (excel.GetCellContent(sheet, row, col) == null)
            {
                return false;
            }
            if (excel.GetCellContent(sheet, row, col).ToString().Equals("1")
            || excel.GetCellContent(sheet, row, col).ToString().Equals("2"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Imports in two passes after reading sheet 1: rooms from sheet 2, each optionally filled
        /// with automatically selected indoor units, then sheet 3 rows that add named indoor units,
        /// group them with rooms and attach them to outdoor units. It writes into CurrentProject as
        /// it goes and relies on isValidExcelFile having passed, since it converts the flag cells
        /// without null checks.
        /// </summary>
        public bool importProjectContent(ref string errorInfo)
        {
            // Everything runs inside try so that an exception, such as a cell that does not parse
            // as a number, still reaches ExitExcel in the catch before it is rethrown.
            try
            {
            // Header text comes from column 2, rows 2 to 9 of sheet 1; the fourth GetCellContent
            // argument is the fallback value, "Test Project" for the name and empty text for the
            // rest.
            CurrentProject.ProjectName = excel.GetCellContent(1, 2, 2, "Test Project").ToString();
            CurrentProject.ProjectAddress = excel.GetCellContent(1, 3, 2, "").ToString();
            CurrentProject.ClientName = excel.GetCellContent(1, 4, 2, "").ToString();
            CurrentProject.ClientAddress = excel.GetCellContent(1, 5, 2, "").ToString();
            CurrentProject.ClientTel = excel.GetCellContent(1, 6, 2, "").ToString();
            CurrentProject.ClientFax = excel.GetCellContent(1, 7, 2, "").ToString();
            CurrentProject.EngineerName = excel.GetCellContent(1, 8, 2, "").ToString();
            CurrentProject.Memo = excel.GetCellContent(1, 9, 2, "").ToString();

            // Outdoor design temperatures: cooling dry and wet bulb in column 5, heating in column
            // 7, rows 6 and 7, with MyConfig values as fallbacks.
            CurrentProject.CoolingOutdoorDB = double.Parse(excel.GetCellContent(1, 6, 5, MyConfig.CoolingOutdoorDB).ToString());
            CurrentProject.CoolingOutdoorWB = double.Parse(excel.GetCellContent(1, 7, 5, MyConfig.CoolingOutdoorWB).ToString());
            CurrentProject.HeatingOutdoorDB = double.Parse(excel.GetCellContent(1, 6, 7, MyConfig.HeatingOutdoorDB).ToString());
            CurrentProject.HeatingOutdoorWB = double.Parse(excel.GetCellContent(1, 7, 7, MyConfig.HeatingOutdoorWB).ToString());

            // Flag 1 gives climate "T1" and flag 2 gives "T3"; validation limits the cell to these
            // two values.
            if (Convert.ToInt32(excel.GetCellContent(1, 11, 1).ToString()) == 1)
            {
                CurrentProject.Climate = "T1";
            }
            else if (Convert.ToInt32(excel.GetCellContent(1, 11, 1).ToString()) == 2)
            {
                CurrentProject.Climate = "T3";
            }
            // Flag 1 gives "50Hz" and flag 2 gives "60Hz".
            if (Convert.ToInt32(excel.GetCellContent(1, 11, 2).ToString()) == 1)
            {
                CurrentProject.PowerHz = "50Hz";
            }
            else if (Convert.ToInt32(excel.GetCellContent(1, 11, 2).ToString()) == 2)
            {
                CurrentProject.PowerHz = "60Hz";
            }
            // Each voltage flag equal to 1 appends its voltage, so several can be chosen; flags 1,
            // 2, 1 in rows 12, 14, 16 add "220V" and "460V" to the existing PowerVoltage list.
            if (Convert.ToInt32(excel.GetCellContent(1, 12, 3).ToString()) == 1)
            {
                CurrentProject.PowerVoltage.Add("220V");
            }
            if (Convert.ToInt32(excel.GetCellContent(1, 14, 3).ToString()) == 1)
            {
                CurrentProject.PowerVoltage.Add("380V");
            }
            if (Convert.ToInt32(excel.GetCellContent(1, 16, 3).ToString()) == 1)
            {
                CurrentProject.PowerVoltage.Add("460V");
            }

            // Both flags 1 gives SelectingCondition 3, only column 6 gives 1 and only column 7
            // gives 2; validation rules out neither being 1.
            int flag6 = Convert.ToInt32(excel.GetCellContent(1, 11, 6).ToString());
            int flag7 = Convert.ToInt32(excel.GetCellContent(1, 11, 7).ToString());
            if (flag6 == 1 && flag7 == 1)
                CurrentProject.SelectingCondition = 3;
            else if (flag6 == 1 && flag7 != 1)
                CurrentProject.SelectingCondition = 1;
            else if (flag6 != 1 && flag7 == 1)
                CurrentProject.SelectingCondition = 2;
            
            // The family table must be loaded before the room rows, because column 13 names are
            // resolved through simpleFamily.
            if (!GetIDUsFamilyData(excel, ref errorInfo)) return false;

            // Room rows run from row 2 to GetRowsCount(2, 1); column 1 is the room name, read with
            // no fallback.
            int rowCount = excel.GetRowsCount(2, 1);
            string FamilyID, Family;
            int Qty = 0;
            for (int ii = 2; ii <= rowCount; ii++)
            {
                ProjectRoomData roomData = new ProjectRoomData(CurrentProject,
                    excel.GetCellContent(2, ii, 1).ToString());
                // Columns 4 to 8 hold area, unit cooling load, design cooling load, unit heating
                // load and design heating load, each defaulting to 0; only the unit loads pass
                // through UnitConverter.WtoStandardCapacity. Columns 9 to 12 hold indoor
                // temperatures with MyConfig fallbacks.
                roomData.Area = Convert.ToDouble(excel.GetCellContent(2, ii, 4, 0).ToString());
                roomData.UnitLoadCooling = UnitConverter.WtoStandardCapacity(
                    Convert.ToDouble(excel.GetCellContent(2, ii, 5, 0).ToString()));
                roomData.DesignLoadCooling = Convert.ToDouble(excel.GetCellContent(2, ii, 6, 0).ToString());
                roomData.UnitLoadHeating = UnitConverter.WtoStandardCapacity(
                    Convert.ToDouble(excel.GetCellContent(2, ii, 7, 0).ToString()));
                roomData.DesignLoadHeating = Convert.ToDouble(excel.GetCellContent(2, ii, 8, 0).ToString());
                roomData.CoolingIndoorDB = Convert.ToDouble(excel.GetCellContent(2, ii, 9,
                    MyConfig.CoolingIndoorDB).ToString());
                roomData.CoolingIndoorWB = Convert.ToDouble(excel.GetCellContent(2, ii, 10,
                    MyConfig.CoolingIndoorWB).ToString());
                roomData.HeatingIndoorDB = Convert.ToDouble(excel.GetCellContent(2, ii, 11,
                    MyConfig.HeatingIndoorDB).ToString());
                roomData.HeatingIndoorWB = Convert.ToDouble(excel.GetCellContent(2, ii, 12,
                    MyConfig.HeatingIndoorWB).ToString());
                // Column 13 names a family, matched exactly with IndexOf; a blank or unknown name
                // leaves FamilyID empty, so no units are selected for the room. With simpleFamily
                // ["A", "B"] and IDUsFamilyIDs ["x", "y"], "B" is found at index 1 and gives "y".
                Family = excel.GetCellContent(2, ii, 13, "").ToString();
                int frindex = simpleFamily.IndexOf(Family);
                if (Family.Trim().Length > 0 && frindex >= 0)
                {
                    FamilyID = IDUsFamilyIDs[frindex];
                }
                else
                {
                    FamilyID = "";
                }
                // Column 14 is the requested unit count, defaulting to 0.
                Qty = Convert.ToInt32(excel.GetCellContent(2, ii, 14, 0).ToString());
                // The room is registered before any units are selected; if AddProjectRoom refuses
                // it, the import stops with the row number, while rooms from earlier rows stay in
                // the project.
                if (!CurrentProject.projectRoomManager.AddProjectRoom(roomData))
                {
                    errorInfo = "Import room..., failure!  -Row:" + ii.ToString();
                    excel.ExitExcel();
                    return false;
                }
                // Units are selected only when the family is known, the count is positive and at
                // least one design load is positive; otherwise the room is kept without units.
                if (FamilyID.Trim().Length > 0 && Qty > 0)
                {
                    if (roomData.DesignLoadCooling > 0||roomData.DesignLoadHeating>0)
                    {
                        //逻辑修改 找出最小数，大于等于，则选
                        SelectingFamilyQtyData qtydata = new SelectingFamilyQtyData();
                        qtydata.Family = deviceDataManager.IDUsFamily[FamilyID];
                        qtydata.Qty = Qty;
                        List<SelectingFamilyQtyData> indoorConf = new List<SelectingFamilyQtyData>();
                        indoorConf.Add(qtydata);
                        // GetMinQtyOfIDUs receives the series name, "-" and the family text joined
                        // together, plus both design loads; if that minimum exceeds the requested
                        // count, the import fails. A minimum of 3 against a count of 2 gives the
                        // "too few" error, while 3 against 4 proceeds.
                        int qtyMin = deviceDataManager.IndoorUnits.GetMinQtyOfIDUs(CurrentProject,
                            deviceDataManager.IDUsSeries[qtydata.Family.IDUsSeriesID].Series + "-" + qtydata.Family.FamilyStr,
                            roomData.DesignLoadCooling, roomData.DesignLoadHeating, 0);
                        if (qtyMin <= Qty)
                        {
                            // The one-entry family-and-count list yields the model IDs to create;
                            // a null or empty result stops the import.
                            List<string> newIDUsIDs = deviceDataManager.IndoorUnits.GetIDUsIDbyFamilyAndQty(CurrentProject,
                                indoorConf, roomData.DesignLoadCooling, roomData.DesignLoadHeating, 0);
                            if (newIDUsIDs == null || newIDUsIDs.Count == 0)
                            {
                                errorInfo = "Import room..., failure!  Selecting IDUs for Room-" + roomData.Name;
                                excel.ExitExcel();
                                return false;
                            }
                            // Each returned model ID becomes a new project indoor unit named by
                            // NewNameGen.GetNewName(CurrentProject, 2) that copies the room's
                            // indoor temperatures. It is added to the IDU manager, attached to the
                            // room, and only then passed to UpdatedIndoor.
                            for (int jj = 0; jj < newIDUsIDs.Count; jj++)
                            {
                                ProjectIDUsData iDUsData = new ProjectIDUsData(CurrentProject);
                                iDUsData.Name = NewNameGen.GetNewName(CurrentProject, 2);
                                iDUsData.ModelID = newIDUsIDs[jj];
                                iDUsData.CoolingIndoorDB = roomData.CoolingIndoorDB;
                                iDUsData.CoolingIndoorWB = roomData.CoolingIndoorWB;
                                iDUsData.HeatingIndoorDB = roomData.HeatingIndoorDB;
                                iDUsData.HeatingIndoorWB = roomData.HeatingIndoorWB;
                                CurrentProject.projectIDUsManager.AddProjectIndoor(iDUsData);
                                roomData.AddIndoorUnit(iDUsData);
                                CurrentProject.projectIDUsManager.UpdatedIndoor(iDUsData);
                            }
                            // The room is reported as updated once, after all its units are
                            // attached.
                            CurrentProject.projectRoomManager.UpdatedProjectRoom(roomData);
                        }
                        else
                        {
                            errorInfo = "Import room..., failure!  Qty of IDUs is too few! Room-" + roomData.Name;
                            excel.ExitExcel();
                            return false;
                        }
                    }
                }
            }

            // Second pass over sheet 3: column 1 is the outdoor unit name, 2 its series name, 3
            // the indoor unit name, 4 the indoor model and 5 a room name.
            ProjectIDUsData prjIDUsData = null;
            ProjectODUsData prjODUsData = null;
            ProjectRoomData prjRoomData = null;
            ODUseriesData oducData = null;
            IndoorUnitData iud = null;
            OutdoorUnitData oud = null;
            object content;
            string IDUsName, IDUsModel, ODUsName, ODUsSeriesName, ODUsConnRoom;
            List<ProjectIDUsData> roomProIDUsList=null;
            // The series table must be loaded before rows that create outdoor units look names up
            // in simpleSeries.
            if (!GetODUseriesData(excel, ref errorInfo)) return false;
            // rowCount now serves as the current sheet 3 row, starting at row 2.
            rowCount = 2;
            // The loop ends only on an error or at a row whose column 4 is blank and whose column
            // 5 does not name an existing room, such as a fully empty row.
            while (true)
            {
                // A fresh list for each row, holding the indoor units this row will connect to an
                // outdoor unit.
                roomProIDUsList = new List<ProjectIDUsData>();
                content = excel.GetCellContent(3, rowCount, 4);
                // With no model in column 4 the row refers to an existing room, and every indoor
                // unit already attached to it, including those chosen in the first pass, is
                // collected.
                if (content == null || content.ToString().Trim().Length == 0)
                {
                    ODUsConnRoom = excel.GetCellContent(3, rowCount, 5, "").ToString().Trim();
                    prjRoomData = CurrentProject.projectRoomManager.GetProjectRoomByName(ODUsConnRoom);
                    if (prjRoomData == null)
                    {
                        break;
                    }
                    else
                    {
                        for (int ii = 0; ii < prjRoomData.IDUsCount; ii++)
                        {
                            roomProIDUsList.Add(prjRoomData.GetIndoorByIndex(ii));
                        }
                    }
                }
                else
                {
                    // IDUsName holds the column 4 model text, upper-cased before GetDataByModel
                    // looks it up; IDUsModel holds the column 3 text used as the unit's name.
                    IDUsName = content.ToString().Trim().ToUpper();
                    content = excel.GetCellContent(3, rowCount, 3);
                    if (content == null || content.ToString().Trim().Length == 0)
                    {
                        errorInfo = "Failure! Name of IDU can not be empty! Row " + rowCount.ToString();
                        excel.ExitExcel();
                        return false;
                    }
                    IDUsModel = content.ToString().Trim();

                    // A name already used in the project stops the import instead of creating a
                    // duplicate.
                    if (CurrentProject.projectIDUsManager.isExistIDUsName(IDUsModel))
                    {
                        errorInfo = "Failure! The name of IDU has been used!--" + IDUsModel;
                        excel.ExitExcel();
                        return false;
                    }

                    prjIDUsData = new ProjectIDUsData(CurrentProject);
                    prjIDUsData.Name = IDUsModel;
                    iud = deviceDataManager.IndoorUnits.GetDataByModel(IDUsName);
                    if (iud == null)
                    {
                        errorInfo = "Failure! The model of IDU is not correct! Row " + rowCount.ToString();
                        excel.ExitExcel();
                        return false;
                    }
                    else
                    {
                        prjIDUsData.ModelID = iud.ModelID;
                    }
                    // The unit joins the project before its room is resolved; a column 5 room name
                    // that does not exist yet creates an empty room to hold it.
                    CurrentProject.projectIDUsManager.AddProjectIndoor(prjIDUsData);
                    roomProIDUsList.Add(prjIDUsData);
                    ODUsConnRoom = excel.GetCellContent(3, rowCount, 5, "").ToString().Trim();
                    if (ODUsConnRoom.Length > 0)
                    {
                        prjRoomData = CurrentProject.projectRoomManager.GetProjectRoomByName(ODUsConnRoom);
                        if (prjRoomData == null)
                        {
                            prjRoomData = new ProjectRoomData(CurrentProject, ODUsConnRoom);
                            CurrentProject.projectRoomManager.AddProjectRoom(prjRoomData);
                        }
                        prjRoomData.AddIndoorUnit(prjIDUsData);
                        CurrentProject.projectRoomManager.UpdatedProjectRoom(prjRoomData);
                    }
                }

                // A blank column 1 leaves this row's indoor units unconnected. An outdoor unit
                // already in the project under that name is reused, so several rows can feed one
                // outdoor unit.
                content = excel.GetCellContent(3, rowCount, 1);
                if (content != null && content.ToString().Trim().Length > 0)
                {
                    ODUsName = content.ToString().Trim();
                    prjODUsData = CurrentProject.projectODUsManager.GetProjectOutdoorByName(ODUsName);
                    if (prjODUsData == null)
                    {
                        ODUsSeriesName = excel.GetCellContent(3, rowCount, 2, "").ToString();
                        if (ODUsSeriesName.Trim().Length == 0)
                        {
                            errorInfo = "Failure! The name of ODU Type can not be empty!-- Row " + rowCount.ToString();
                            excel.ExitExcel();
                            return false;
                        }
                        if (!simpleSeries.Contains(ODUsSeriesName))
                        {
                            errorInfo = "Failure! The name of ODU Type is not correct!-- Row " + rowCount.ToString();
                            excel.ExitExcel();
                            return false;
                        }
                        // A new outdoor unit needs a series name found in simpleSeries; the same
                        // index picks its ID, so a name at index 2 selects ODUsSeriesIDs[2] as the
                        // key into deviceDataManager.ODUsSeries.
                        oducData = deviceDataManager.ODUsSeries[ODUsSeriesIDs[simpleSeries.IndexOf(ODUsSeriesName)]];
                        List<OutdoorUnitData> oudList = deviceDataManager.OutdoorUnits.GetODUdataOfSeries(CurrentProject, oducData.SeriesID);
                        // The first model returned by GetODUdataOfSeries for the series becomes
                        // the new unit's model.
                        oud = oudList[0];
                        prjODUsData = new ProjectODUsData(CurrentProject);
                        prjODUsData.ModelID = oud.ModelID;
                        prjODUsData.Name = ODUsName;
                        CurrentProject.projectODUsManager.AddProjectOutdoor(prjODUsData);
                    }
                    // Each collected indoor unit is connected through AddIndoorUnit and then
                    // passed to UpdatedIndoor; a refused connection stops the import and names
                    // that unit.
                    for (int jj = 0; jj < roomProIDUsList.Count; jj++)
                    {
                        if (!prjODUsData.AddIndoorUnit(roomProIDUsList[jj]))
                        {
                            errorInfo = "Failure! The IDU can not connect with ODU!-- " + roomProIDUsList[jj].Name;
                            excel.ExitExcel();
                            return false;
                        }
                        CurrentProject.projectIDUsManager.UpdatedIndoor(roomProIDUsList[jj]);
                    }

                }
                rowCount++;
            }
            // Reached only after the loop ends without an error.
            excel.OperationOK();
            return true;
            }
            catch
            {
                // throw; rethrows the original exception with its stack trace after ExitExcel
                // runs.
                excel.ExitExcel();
                throw;
            }
        }
    }
}
