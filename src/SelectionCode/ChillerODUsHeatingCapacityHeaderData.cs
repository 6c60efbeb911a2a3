/*
 * Builds a chiller outdoor unit heating capacity table header from one data row, with the series
 * ID and comma-separated lists of combinations, leaving water temperatures and ambient
 * temperatures.
 */
namespace SelectionCode
{
    public class ChillerODUsHeatingCapacityHeaderData
    {
        public string SeriesID;             //机组型号
        public System.Collections.Generic.List<int> Combinations;      //机组组合系数
        public System.Collections.Generic.List<double> LeavingTemps;        //离水温度【摄氏度】
        public System.Collections.Generic.List<double> EnviromentTemp;      //环境干湿球温度
        public ChillerODUsHeatingCapacityHeaderData(System.Data.DataRow r)
        {
            SeriesID = MyCommonTools.ExtractFromDataRow.GetString(r, "SeriesID", "");
            System.Collections.Generic.List<double> clist = MyCommonTools.ExtractFromDataRow.GetListDouble(r, "Combinations", ',');
            Combinations = new System.Collections.Generic.List<int>();
            // The combinations are parsed as doubles and truncated to int, so "2,3.9" gives 2 and
            // 3.
            for (int i = 0; i < clist.Count; i++)
                Combinations.Add((int)(clist[i]));
            LeavingTemps = MyCommonTools.ExtractFromDataRow.GetListDouble(r, "LeavingTemps", ',');
            EnviromentTemp = MyCommonTools.ExtractFromDataRow.GetListDouble(r, "EnvirTemps", ',');

        }
    }

}
