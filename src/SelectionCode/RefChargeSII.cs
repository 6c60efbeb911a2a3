/*
 * Supplies refrigerant-charge calculators for several outdoor-unit series, each bound to one
 * ProjectODUsData. One class overrides GetExtraRefrigerant to return the base GetW3 result. The
 * other three only fill the base Models and ExtraAdded fields with a table for their series.
 */
using System.Collections.Generic;

namespace SelectionCode
{
    public class RefChargeSII:RefChargeCompute
    {
        public RefChargeSII(ProjectODUsData ODUsData)
        {
            this.projecctODU = ODUsData;
        }

        public override double GetExtraRefrigerant()
        {
            return GetW3();
        }
    }

    public class RefChargeMRVW220:RefChargeCompute
    {
        /// <summary>
        /// Each table lists models and extra amounts in the same order and at equal length: three
        /// entries here and five in each of the other two.
        /// </summary>
        List<string> models = new List<string> { 
            "ODU-MRVW220V-08","ODU-MRVW220V-10","ODU-MRVW220V-12"
        };
        List<double> extra = new List<double>() {
           0,0,0
        };
        public RefChargeMRVW220(ProjectODUsData ODUsData)
        {
            this.Models = models;
            this.ExtraAdded = extra;
            this.projecctODU = ODUsData;
        }
    }

    public class RefChargeMRVIIIRC:RefChargeCompute
    {
        List<string> models = new List<string> { 
            "ODU-MRVIIIRC-08","ODU-MRVIIIRC-10","ODU-MRVIIIRC-12","ODU-MRVIIIRC-14","ODU-MRVIIIRC-16"
        };
        List<double> extra = new List<double>() {
           1,1,4.5,4.5,4.5
        };
        public RefChargeMRVIIIRC(ProjectODUsData ODUsData)
        {
            this.Models = models;
            this.ExtraAdded = extra;
            this.projecctODU = ODUsData;
        }
    }

    public class RefChargeMRVIII380:RefChargeCompute
    {
        List<string> models = new List<string> { 
            "ODU-MRVIIIC380V-08","ODU-MRVIIIC380V-10","ODU-MRVIIIC380V-12","ODU-MRVIIIC380V-14","ODU-MRVIIIC380V-16"
        };
        List<double> extra = new List<double>() {
           0,1,2,2,4.5
        };
        public RefChargeMRVIII380(ProjectODUsData ODUsData)
        {
            this.Models = models;
            this.ExtraAdded = extra;
            this.projecctODU = ODUsData;
        }
    }
}
