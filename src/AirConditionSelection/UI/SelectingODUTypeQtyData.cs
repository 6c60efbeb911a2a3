namespace AirConditionSelection.UI
{
    //室外机（冷水机组）统计结果表项
    public class SelectingODUTypeQtyData
    {
        /// <summary>
        /// One row of the chiller tally: a chiller series and how many units of it are wanted. A
        /// new row has a null series and zero, like SelectingFamilyQtyData for indoor families.
        /// </summary>
        public SelectionCode.ChillerODUseriesData Series;
        public int Qty;
        public SelectingODUTypeQtyData()
        {
            Series = null;
            Qty = 0;
        }
    }
}
