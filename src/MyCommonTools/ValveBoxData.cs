using System;
using System.Data;

namespace MyCommonTools
{
    /// <summary>
    /// One valve box of the three-pipe systems (a row of ValveBoxTab). It lives in MyCommonTools
    /// because the piping code names it MyCommonTools.ValveBoxData; its set is
    /// SelectionCode.ValveBoxSet.
    /// </summary>
    public class ValveBoxData
    {
        public string ID;
        public string Model;
        public string Picture;          // relative to Picture
        public double MaxCapacity;      // kW of indoor units it serves
        public int MaxIDUs;
        public double GasDia;           // pipes towards the indoor units
        public double LiquidDia;

        public ValveBoxData(DataRow r)
        {
            ID = ExtractFromDataRow.GetString(r, "VBid", "");
            Model = ExtractFromDataRow.GetString(r, "VBmodel", "");
            Picture = ExtractFromDataRow.GetString(r, "Picture", "");
            MaxCapacity = ExtractFromDataRow.GetDouble(r, "MaxCapacity", 0);
            MaxIDUs = ExtractFromDataRow.GetInt(r, "MaxIDUs", 0);
            GasDia = ExtractFromDataRow.GetDouble(r, "GasDia", 0);
            LiquidDia = ExtractFromDataRow.GetDouble(r, "LiquidDia", 0);
        }

        /// <summary>
        /// "gas x liquid" in mm, e.g. "15.88x9.52".
        /// </summary>
        public string GasLiquidDia
        {
            get { return GasDia.ToString() + "x" + LiquidDia.ToString(); }
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
