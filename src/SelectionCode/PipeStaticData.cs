/*
 * Plain records for totals: pipe length per diameter text, device quantity per model and cable
 * length per model.
 */
using MyCommonTools;

namespace SelectionCode
{
    public class PipeStaticData
    {
        public string DiaStr;
        public double Length;
    }

    public class DeviceStaticData
    {
        public string Model;
        public int Qty;
    }

    public class CableStatisticData
    {
        public string Model;
        public double Length;
    }

}
