/*
 * Loads the WaterDipSwitch table through GetData and answers lookups from the cached DataSet.
 * GetDipSwitch finds the first row whose SubModelID matches and returns that row's BM1 to BM5
 * column.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    //AMS系统室外机对应的拨码开关设置【各个系统通用】
    public class WaterODUdipswitchData
    {
        DataSet ds;             //数据集
        MySQLiteDbHelper database;//数据库
        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            string cmdStr = "select * from [WaterDipSwitch]";
            ds = database.QuerySQL(cmdStr);
            // No DataSet means false, and later lookups return an empty string.
            if (ds == null)
                return false;
            return true;
        }

        //通过室外机名获取拨码开关位置
        public string GetDipSwitch(string SubModelID, int BMi)
        {
            if (ds == null)
                return "";
            int i = 0;
            for (i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (ExtractFromDataset.GetString(ds, i, "SubModelID", "") == SubModelID)
                    break;
            }
            //未找到
            if (i >= ds.Tables[0].Rows.Count)
                return "";
            // A BMi outside 1 to 5 gives an empty string; 3 reads column BM3.
            if (BMi > 5 || BMi < 1)
                return "";
            return ExtractFromDataset.GetString(ds, i, "BM" + BMi.ToString(), "");
        }
    }
}
