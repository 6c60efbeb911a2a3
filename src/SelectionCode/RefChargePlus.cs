/*
 * Supplies the base charge rule with one series' per-module table, so each listed outdoor module
 * adds its paired amount to the pipe charge W3.
 */
using System.Collections.Generic;

namespace SelectionCode
{
    public class RefChargePlus : RefChargeCompute
    {
        List<string> models = new List<string>() { "ODU-MRVIIIPlus-08", "ODU-MRVIIIPlus-10", "ODU-MRVIIIPlus-12", "ODU-MRVIIIPlus-14", "ODU-MRVIIIPlus-16" };
        /// <summary>
        /// Paired with models by position: only the 16 adds 0.5 kg, so two 16 sub-units add 1.0 kg
        /// beyond W3.
        /// </summary>
        List<double> extra = new List<double>() { 0, 0, 0, 0, 0.5};
        public RefChargePlus(ProjectODUsData ODUsData)
        {
            Models = models;
            ExtraAdded = extra;
            projecctODU = ODUsData;
        }
    }
}
