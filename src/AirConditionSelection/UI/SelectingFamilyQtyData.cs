/*
 * Holds one result row that pairs a family record with its quantity; new rows start as null and 0.
 */
using System.Windows.Forms;
using System.Data.SQLite;
using System.Management;

using MyCommonTools;

namespace AirConditionSelection.UI
{
    //室内机统计结果表项
    public class SelectingFamilyQtyData
    {
        public SelectionCode.IndFamilyData Family;
        public int Qty;
        public SelectingFamilyQtyData()
        {
            Family = null;
            Qty = 0;
        }
    }
}
