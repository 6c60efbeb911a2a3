/*
 * Turns a row of a heating capacity workbook into a model key and chooses the sheet layout.
 * GetModel reads the capacity of the row's model block, maps it to a model code and prefixes the
 * sheet name. SetPickingConfig applies fresh-air or normal temperature counts.
 */
using System;
using System.Collections.Generic;

namespace MyCommonTools
{
    public class IDUheatingCapacityPicking:ExcelPickOpt
    {
        int NormalOutdoorWBs = 10; 
        int NormalIndoorDBs = 4;

        int FreshAirOutdoorWBs = 7;
        int FreshAirIndoorDBs = 10;        

        int Steps = 1;
        int StartRow=5;
        int StartCol=3;
        
        List<String> CapaStr = new List<string>() { "22", "28", "36", "45", "56", "71", "80", "90", "112", "140", "226",@"280" }; 
        List<String> ModelStr=new List<string>(){@"072",@"092",@"122",@"162",@"182",@"242",@"282",@"302",@"382",@"482",@"722",@"962"};

        public IDUheatingCapacityPicking()
        {}

        public override string GetModel(int sheetIndex,int row)
        {
            // Rounds the row down to the first row of its model block. For example, with
            // SourceStartRow 5 and RowsOfSameModel 4, row 11 gives 11 - (6 % 4) = 9.
            int realRow = row - (row-SourceStartRow) % RowsOfSameModel;
            string cont = SourceExcel.GetCellContent(sheetIndex, realRow, 1).ToString().Trim();
            // CapaStr and ModelStr are parallel lists. A capacity missing from CapaStr gives index
            // -1, and the list indexer then throws.
            cont = ModelStr[CapaStr.IndexOf(cont)];
            cont = SourceExcel.NameOfSheets(sheetIndex) + @"-" + cont;
            return cont;
        }

        public override void SetPickingConfig(int index)
        {
            String shtname = SourceExcel.NameOfSheets(index);
            // Sheets whose name contains "FreshAir" use 10 indoor dry-bulb and 7 outdoor wet-bulb
            // columns; all other sheets use 4 and 10.
            if (shtname.Contains(@"FreshAir"))
            {
                SetPickingConfig(StartRow, StartCol, Steps, FreshAirIndoorDBs, FreshAirOutdoorWBs);
            }
            else
            {
                SetPickingConfig(StartRow, StartCol, Steps, NormalIndoorDBs, NormalOutdoorWBs);
            }
        }
    }
}
