using System.Collections.Generic;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Axes of one series' chiller cooling capacity table, read like the heating header.
    /// </summary>
    public class ChillerODUsCoolingCapacityHeaderData
    {
        public string SeriesID;
        public List<int> Combinations;          // load ratios (%), in the order of the blocks
        public List<double> LeavingTemps;       // rows of a block, ascending
        public List<double> EnviromentTemp;     // value columns 1..N, ascending

        public ChillerODUsCoolingCapacityHeaderData(System.Data.DataRow r)
        {
            SeriesID = ExtractFromDataRow.GetString(r, "SeriesID", "");
            List<double> clist = ExtractFromDataRow.GetListDouble(r, "Combinations", ',');
            Combinations = new List<int>();
            for (int i = 0; i < clist.Count; i++)
                Combinations.Add((int)(clist[i]));
            LeavingTemps = ExtractFromDataRow.GetListDouble(r, "LeavingTemps", ',');
            EnviromentTemp = ExtractFromDataRow.GetListDouble(r, "EnvirTemps", ',');
        }
    }
}
