/*
 * Refrigerant charge calculator for a project's outdoor units. The extra refrigerant is exactly
 * the inherited GetW3 result.
 */
using SelectionCode;

namespace SelectionCode
{
    public class RefChargeMRVIIIS:RefChargeCompute
    {
        public RefChargeMRVIIIS(ProjectODUsData ODUsData)
        {
            projecctODU = ODUsData;
        }
        public override double GetExtraRefrigerant()
        {
            return GetW3();
        }
        
    }
}
