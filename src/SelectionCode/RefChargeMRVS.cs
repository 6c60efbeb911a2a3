/*
 * Refrigerant charge calculation that supplies no model tables and reports the extra charge simply
 * as the base class's W3 value.
 */
namespace SelectionCode
{
    class RefChargeMRVS:RefChargeCompute
    {
        public RefChargeMRVS(ProjectODUsData projODU)
        {
            projecctODU = projODU;
        }

        /// <summary>
        /// 额外新增的制冷剂量，即W3
        /// </summary>
        /// <returns></returns>
        public override double GetExtraRefrigerant()
        {
           return  GetW3();
        }
    }
}
