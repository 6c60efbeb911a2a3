/*
 * Refrigerant charge calculation for five C460V outdoor models, handing the base class a model
 * list and a matching extra-charge list.
 */
using System.Collections.Generic;

namespace SelectionCode
{
    public class RefChargeMRVIII460 : RefChargeCompute
    {
        List<string> models = new List<string>() { "ODU-MRVIIIC460V-08","ODU-MRVIIIC460V-10",
            "ODU-MRVIIIC460V-12","ODU-MRVIIIC460V-14","ODU-MRVIIIC460V-16"};
        /// <summary>
        /// These values pair by index with models: the -08 model adds 0 and the -16 adds 4.5.
        /// </summary>
        List<double> extra =new List<double>(){0,1,2,2,4.5};

        public RefChargeMRVIII460(ProjectODUsData ODUsData)
        {
            Models = models;
            ExtraAdded = extra;
            projecctODU = ODUsData;
        }
    }
}
