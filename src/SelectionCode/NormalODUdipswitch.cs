/*
 * Holds the NormalDipSwitch table in memory and reads a dip switch value by outdoor model,
 * sub-unit position and switch number. Until GetData succeeds, GetDipSwitch returns an empty
 * string.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MyCommonTools;
namespace SelectionCode
{
    /// <summary>
    /// 训练室外机的拨码
    /// </summary>
    public class NormalODUdipswitch
    {
        DataSet ds;
        MySQLiteDbHelper database;
        /// <summary>
        /// 得到训练室外机组合拨码
        /// </summary>
        /// <returns></returns>
        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;

            string sql = "select * from [NormalDipSwitch]";
            ds = database.QuerySQL(sql);
            // Only a null result fails; an empty table still returns true.
            if (ds == null)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// 得到拨码，从0开始号
        /// </summary>
        /// <param name="ModelID"></param>
        /// <param name="SubUnitNum"></param>
        /// <param name="BMi"></param>
        /// <returns></returns>
        public string GetDipSwitch(string ModelID, int SubUnitNum, int BMi)
        {
            if (ds == null) { return ""; }
            int firstrow = 0;
            for (firstrow = 0; firstrow < ds.Tables[0].Rows.Count; firstrow++)
            {
                if (ExtractFromDataset.GetString(ds, firstrow, "ODUmodelID") == ModelID)
                {
                    break;
                }
            }
            // firstrow reaches the row count when no row matches the model.
            if (firstrow >= ds.Tables[0].Rows.Count) { return ""; }
            int counter = 0;
            for (int row = firstrow; row < ds.Tables[0].Rows.Count; row++)
            {
                if (ExtractFromDataset.GetString(ds, row, "ODUmodelID") == ModelID)
                {
                    counter++;
                }
            }
            // SubUnitNum counts from 0 and must be below the model's row count; BMi selects
            // columns BM1 to BM5.
            if (SubUnitNum >= counter || BMi > 5 || BMi < 1) { return ""; }

            // With first row 4, SubUnitNum 2 and BMi 3, column BM3 of row 6 is read.
            return ExtractFromDataset.GetString(ds, firstrow + SubUnitNum, "BM" + BMi.ToString());
        }
    }
}
