using System;
using System.Collections.Generic;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Compares pipe sizes written as the piping shows them: one size per pipe joined by 'x'
    /// (e.g. "19.05x15.88x9.52"), in the current diameter unit (mm or inch text).
    /// </summary>
    public static class PipeDiaCompare
    {
        public const int Lower = -1;
        public const int Equal = 0;
        public const int Higher = 1;

        /// <summary>
        /// Lower when any pipe of dia is thinner than the matching pipe of other (pipes are
        /// matched by position), Higher when none is thinner and one is thicker, else Equal.
        /// Sizes that cannot be read, or an empty string, are left out of the comparison.
        /// </summary>
        public static int Compare(string dia, string other)
        {
            List<double> a = ToMM(dia);
            List<double> b = ToMM(other);
            bool thicker = false;
            for (int i = 0; i < a.Count && i < b.Count; i++)
            {
                if (double.IsNaN(a[i]) || double.IsNaN(b[i]))
                    continue;
                if (a[i] < b[i] - 0.001)
                    return Lower;
                if (a[i] > b[i] + 0.001)
                    thicker = true;
            }
            return thicker ? Higher : Equal;
        }

        /// <summary>
        /// dia with each pipe raised to the matching upstream pipe where that one is thicker, so
        /// the result is never thinner than the pipe feeding it; pipes without an upstream match
        /// stay as they are.
        /// </summary>
        public static string EnlargeUpstreamPipe(string upstreamDia, string dia)
        {
            if (dia == null || dia.Trim().Length == 0)
                return upstreamDia;
            if (upstreamDia == null || upstreamDia.Trim().Length == 0)
                return dia;

            string[] up = upstreamDia.Split('x');
            string[] cur = dia.Split('x');
            List<double> upMM = ToMM(upstreamDia);
            List<double> curMM = ToMM(dia);
            for (int i = 0; i < cur.Length && i < up.Length; i++)
            {
                if (!double.IsNaN(upMM[i]) && !double.IsNaN(curMM[i]) && upMM[i] > curMM[i] + 0.001)
                    cur[i] = up[i];
            }
            return string.Join("x", cur);
        }

        // Each size in mm, NaN where it cannot be read.
        private static List<double> ToMM(string dia)
        {
            List<double> list = new List<double>();
            if (dia == null || dia.Trim().Length == 0)
                return list;
            foreach (string part in dia.Split('x'))
            {
                double d = double.NaN;
                try
                {
                    d = MyConvert.ConvertToDoubleWithRadixPoint(MyAppConfig.UnitConverter.ToStandardDia(part.Trim()));
                }
                catch
                {
                    // an inch size not in the unit table, or no number at all
                }
                list.Add(d);
            }
            return list;
        }
    }
}
