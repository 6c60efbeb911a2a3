/*
 * Writes a project into an Excel workbook through ExcelCommonOpt, which is built from the file
 * name given to the constructor. outportProjectContent runs in a fixed order. It first writes the
 * project header and climate and power choices to block 1 as numeric codes, then one entry per
 * room to block 2. Next it calls ImportProject.GetODUseriesData on the same workbook, and then
 * writes one entry per indoor unit to block 3. It calls OperationOK only after every write has
 * succeeded, and returns false early if the outdoor-series step fails.
 */
using System;
using Microsoft.Office.Interop.Excel;

using MyCommonTools;
using static MyCommonTools.MyAppConfig;

namespace SelectionCode
{
    public class ExportProject
    {
        private MyProject CurrentProject;
        private ExcelCommonOpt excel;
        private string FileName;

        public ExportProject(MyProject curProj, string fn)
        {
            CurrentProject = curProj;
            FileName = fn;

            // The ExcelCommonOpt is built here, but nothing is written until outportProjectContent
            // runs.
            excel = new ExcelCommonOpt(FileName);
        }

        public bool outportProjectContent()
        {
            #region WriteMyProject
            excel.SetCellContent(1, 2, 2, CurrentProject.ProjectName);
            excel.SetCellContent(1, 3, 2, CurrentProject.ProjectAddress);
            excel.SetCellContent(1, 4, 2, CurrentProject.ClientName);
            excel.SetCellContent(1, 5, 2, CurrentProject.ClientAddress);
            excel.SetCellContent(1, 6, 2, CurrentProject.ClientTel);
            excel.SetCellContent(1, 7, 2, CurrentProject.ClientFax);
            excel.SetCellContent(1, 8, 2, CurrentProject.EngineerName);
            excel.SetCellContent(1, 9, 2, CurrentProject.Memo);


            excel.SetCellContent(1, 6, 5, CurrentProject.CoolingOutdoorDB);
            excel.SetCellContent(1, 7, 5, CurrentProject.CoolingOutdoorWB);
            excel.SetCellContent(1, 6, 7, CurrentProject.HeatingOutdoorDB);
            excel.SetCellContent(1, 7, 7, CurrentProject.HeatingOutdoorWB);
            #region Climate
            // The climate code is 2 when isT3 is set, whatever Climate holds; otherwise it is 1
            // for exactly "T1" and 0 for anything else. For example, isT3 true with Climate "T1"
            // gives 2.
            int climate = 0;
            if (CurrentProject.isT3)
            {
                climate = 2;
            }
            else if (CurrentProject.Climate.Equals("T1"))
            {
                climate = 1;
            }
            excel.SetCellContent(1, 11, 1, climate);
            #endregion

            #region PowerHz
            // Only the exact strings "50Hz" and "60Hz" are recognised, giving 1 and 2. Any other
            // text, such as "50 Hz", writes 0.
            int hz = 0;
            if (CurrentProject.PowerHz.Equals("50Hz"))
            {
                hz = 1;
            }
            else if (CurrentProject.PowerHz.Equals("60Hz"))
            {
                hz = 2;
            }
            excel.SetCellContent(1, 11, 2, hz);
            #endregion

            #region 220V
            // The voltage flags use 1 for present and 2 for absent, not 0. The three checks are
            // independent substring tests, so a PowerVoltage like "220V/380V" sets both the 220V
            // and 380V flags to 1.
            int one = 0;
            if (CurrentProject.PowerVoltage.Contains("220V"))
            {
                one = 1;
            }
            else
            {
                one = 2;
            }
            excel.SetCellContent(1, 12, 3, one);

            #endregion

            #region 380V
            int three80 = 0;
            if (CurrentProject.PowerVoltage.Contains("380V"))
            {
                three80 = 1;
            }
            else
            {
                three80 = 2;
            }
            excel.SetCellContent(1, 14, 3, three80);

            #endregion

            #region 460V
            int three60 = 0;
            if (CurrentProject.PowerVoltage.Contains("460V"))
            {
                three60 = 1;
            }
            else
            {
                three60 = 2;
            }
            excel.SetCellContent(1, 16, 3, three60);

            #endregion

            #region SelectingCondition
            // The two condition cells use the same 1/2 coding. cooling440 writes 1 and 2,
            // heating480 writes 2 and 1, and both writes 1 and 1. Any other value writes neither
            // cell.
            switch (CurrentProject.SelectingCondition)
            {
                case ConditionType.cooling440:
                    excel.SetCellContent(1, 11, 6, 1);
                    excel.SetCellContent(1, 11, 7, 2);
                    break;
                case ConditionType.heating480:
                    excel.SetCellContent(1, 11, 7, 1);
                    excel.SetCellContent(1, 11, 6, 2);
                    break;
                case ConditionType.both:
                    excel.SetCellContent(1, 11, 6, 1);
                    excel.SetCellContent(1, 11, 7, 1);
                    break;
            }
            #endregion
            #endregion

            #region WriteRooms

            // Room r goes to position r + 2, so room 0 lands at position 2. The count is read once
            // before the loop.
            int count = CurrentProject.projectRoomManager.RoomsCount;
            for (int r = 0; r < count; ++r)
            {
                ProjectRoomData room = CurrentProject.projectRoomManager.GetProjectRoomByIndex(r);
                excel.SetCellContent(2, r + 2, 1, room.Name);
                excel.SetCellContent(2, r + 2, 4, room.Area);
                // Unit loads pass through UnitConverter.ToCapacityW, while the design loads below
                // are written as stored.
                excel.SetCellContent(2, r + 2, 5, UnitConverter.ToCapacityW(room.UnitLoadCooling));
                // The design load is written unless area and unit load are both set; then the
                // template's formula gives it from them.
                if (room.Area <= 0 || room.UnitLoadCooling <= 0)
                {
                    excel.SetCellContent(2, r + 2, 6, room.DesignLoadCooling);
                }
                excel.SetCellContent(2, r + 2, 7, UnitConverter.ToCapacityW(room.UnitLoadHeating));
                if (room.Area <= 0 || room.UnitLoadHeating <= 0)
                {
                    excel.SetCellContent(2, r + 2, 8, room.DesignLoadHeating);
                }

                excel.SetCellContent(2, r + 2, 9, room.CoolingIndoorDB);
                excel.SetCellContent(2, r + 2, 10, room.CoolingIndoorWB);
                excel.SetCellContent(2, r + 2, 11, room.HeatingIndoorDB);
                excel.SetCellContent(2, r + 2, 12, room.HeatingIndoorWB);
            }
            #endregion

            #region WriteODUs
            string errorstr = "";
            // On failure the method returns before the indoor units and OperationOK. The text
            // placed in errorstr stays local, so the caller sees only false.
            if (!ImportProject.GetODUseriesData(excel, ref errorstr))
            {
                return false;
            }

            #endregion

            #region WriteIDUs
            count = CurrentProject.projectIDUsManager.IDUsCount;
            for (int i = 0; i < count; ++i)
            {
                ProjectIDUsData idu = CurrentProject.projectIDUsManager.GetProjectIndoorByIndex(i);

                ProjectODUsData odu = idu.ConnectedODU;
                if (odu == null)
                {
                    // An indoor unit with no connected outdoor unit gets empty strings in the
                    // first two cells, so its row keeps the same layout.
                    excel.SetCellContent(3, i + 2, 1, "");
                    excel.SetCellContent(3, i + 2, 2, "");
                }
                else
                {
                    excel.SetCellContent(3, i + 2, 1, odu.Name);
                    // The catalog series ID is turned into its short form by position. Its index
                    // in ODUsSeriesIDs picks the entry at the same index in simpleSeries, so the
                    // two lists must stay parallel and in the same order.
                    string series = MyAppConfig.deviceDataManager.OutdoorUnits[odu.ModelID].SeriesID;
                    series = ImportProject.simpleSeries[ImportProject.ODUsSeriesIDs.IndexOf(series)];
                    excel.SetCellContent(3, i + 2, 2, series);
                }

                excel.SetCellContent(3, i + 2, 3, idu.Name);
                excel.SetCellContent(3, i + 2, 4, idu.Model);
                // The room cell is empty when the unit has no room.
                excel.SetCellContent(3, i + 2, 5, idu.Room == null ? "" : idu.Room.Name);
            }
            #endregion

            excel.OperationOK();

            return true;

        }

    }
}
