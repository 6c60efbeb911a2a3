/*
 * Gives RefChargeCompute nine MX7 outdoor models and one extra value per model for a project
 * outdoor unit; the two lists pair by index, so "ODU-MX7-14" goes with 3.0.
 */
using System.Collections.Generic;

namespace SelectionCode
{
    public class RefChargeMX7 : RefChargeCompute
    {
        public RefChargeMX7(ProjectODUsData ODUsData)
        {
            this.Models = models;
            this.ExtraAdded = extra;
            this.projecctODU = ODUsData;
        }

        List<string> models = new List<string>()
        {
			"ODU-MX7-08",
            "ODU-MX7-10",
            "ODU-MX7-12",
			"ODU-MX7-14",
            "ODU-MX7-16",
            "ODU-MX7-18",
			"ODU-MX7-20",
            "ODU-MX7-22",
            "ODU-MX7-24"
        };

        List<double> extra = new List<double>()
        {
			1.5,
			1.5,
			1.5,
			3.0,
			3.0,
			7.5,
			7.5,
			10.0,
			10.0
        };

    }
}
