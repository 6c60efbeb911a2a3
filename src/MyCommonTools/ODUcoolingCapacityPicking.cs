/*
 * Configures how capacity rows are picked from a cooling-capacity Excel sheet, choosing the row
 * count and start column by the sheet's name, and reads the model name from the sheet's top-left
 * cell. All layouts share the same start row, step and indoor WB count; only the start column and
 * row count vary.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace MyCommonTools
{
    public class ODUcoolingCapacityPicking : ExcelPickOpt
    {
        /// <summary>
        /// Layout constants passed to the base SetPickingConfig overload; the sheet name decides
        /// which row count and start column apply.
        /// </summary>
        private int IndoorWBs = 7;
        private int Steps = 2;
        private int StartRow = 6;
        private int NormalRowsCount = 99;
        private int NormalStartCol = 3;
        private int T3RowsCount = 153;
        private int T3StartCol = 3;
        private int WaterRowsCount = 288;
        private int WaterStartCol = 4;
        private int MiniRowsCount = 72;
        private int MiniStartCol = 3;
        private int PlusRowsCount = 108;
        private int PlusStartCol = 3;
        private int T3MX7RowsCount = 126;
        private int T3MX7StartCol = 3;
        private int SIIRowsCount = 135;

        public override void SetPickingConfig(int index)
        {
            string tableName = SourceExcel.NameOfSheets(index);
            // The first match wins, so the order matters. A name containing "T3-MX7" also contains
            // "T3", so it must be tested first. SII sheets use the normal start column with their
            // own row count, and names that match none of the tests get the normal layout.
            if (tableName.Contains("SII"))
            {
                this.SetPickingConfig(StartRow, NormalStartCol, Steps, IndoorWBs, SIIRowsCount);
            }
            else if (tableName.Contains("T3-MX7"))
            {
                this.SetPickingConfig(StartRow, T3MX7StartCol, Steps, IndoorWBs, T3MX7RowsCount);
            }
            else if (tableName.Contains("T3"))
            {
                this.SetPickingConfig(StartRow, T3StartCol, Steps, IndoorWBs, T3RowsCount);
            }
            else if (tableName.Contains("MRVW"))
            {
                this.SetPickingConfig(StartRow, WaterStartCol, Steps, IndoorWBs, WaterRowsCount);
            }
            else if (tableName.Contains("AU282"))
            {
                this.SetPickingConfig(StartRow, MiniStartCol, Steps, IndoorWBs, MiniRowsCount);
            }
            else if (tableName.Contains("Plus"))
            {
                this.SetPickingConfig(StartRow, PlusStartCol, Steps, IndoorWBs, PlusRowsCount);
            }
            else 
            {
                this.SetPickingConfig(StartRow, NormalStartCol, Steps, IndoorWBs, NormalRowsCount);
            }            
        }

        public override string GetModel(int sheetIndex, int row)
        {
            // The row argument is not used. The model always comes from cell (1, 1) with "cooling
            // capacity" removed and surrounding spaces trimmed, so "X cooling capacity" yields
            // "X".
            string str = SourceExcel.GetCellContent(sheetIndex, 1, 1).ToString();
            str = str.Replace("cooling capacity", "");
            return str.Trim();
        }
    }
}
