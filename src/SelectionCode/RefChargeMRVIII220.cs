/*
 * Supplies the base class with five model identifiers, an index-aligned list of extra values and
 * the outdoor data passed to the constructor.
 */
using System.Collections.Generic;

namespace SelectionCode
{
    public class RefChargeMRVIII220 : RefChargeCompute
    {
        //                                                  8HP       10HP     12HP    14HP     16HP      
        private List<string> models = new List<string>() { "ODU-MRVIIIC220V-08", "ODU-MRVIIIC220V-10", "ODU-MRVIIIC220V-12", "ODU-MRVIIIC220V-14", "ODU-MRVIIIC220V-16" };
        /// <summary>
        /// Each entry pairs with the model at the same index: ODU-MRVIIIC220V-08 takes 0 and
        /// ODU-MRVIIIC220V-16 takes 4.5.
        /// </summary>
        private List<double> extra = new List<double>() { 0, 1, 2, 2, 4.5 };

        public RefChargeMRVIII220(ProjectODUsData ODUsData)
        {
            Models = models;
            ExtraAdded = extra;
            projecctODU = ODUsData;
        }
    }
}
