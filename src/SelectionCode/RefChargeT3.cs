/*
 * Gives the base class three model identifiers, an index-aligned list of extra values and the
 * outdoor data passed to the constructor.
 */
using System.Collections.Generic;

namespace SelectionCode
{
    public class RefChargeT3 : RefChargeCompute
    {
        private List<string> models = new List<string>() { "ODU-T3-08", "ODU-T3-10", "ODU-T3-12" };
        /// <summary>
        /// Each entry pairs with the model at the same index, so ODU-T3-08 takes 1 and ODU-T3-12
        /// takes 4.5.
        /// </summary>
        private List<double> extra = new List<double>() { 1, 2, 4.5 };

        public RefChargeT3(ProjectODUsData ODUsData)
        {
            Models = models;
            ExtraAdded = extra;
            projecctODU = ODUsData;
        }

    }
}
