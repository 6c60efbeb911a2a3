using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Small lookups shared by the block-matrix capacity tables (ODU cooling, chiller cooling
    /// and heating): find a unit's block, and the two combination blocks around a ratio.
    /// </summary>
    internal static class CapacityTableHelper
    {
        /// <summary>
        /// First row whose key column holds key, or -1.
        /// </summary>
        public static int FindBlock(DataTable dt, string keyColumn, string key)
        {
            if (dt == null || !dt.Columns.Contains(keyColumn)) return -1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (ExtractFromDataRow.GetString(dt.Rows[i], keyColumn, "") == key)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The nearest listed values at or below and at or above x, whatever order the list is
        /// in. Outside the list both ends are the smallest or the largest value, so the table
        /// edge is used instead of extrapolating. For {130,...,50} and 87 this gives 80 and 90.
        /// </summary>
        public static void Bracket(List<double> values, double x, out double lo, out double hi)
        {
            double min = double.MaxValue, max = double.MinValue;
            lo = double.MinValue;
            hi = double.MaxValue;
            foreach (double v in values)
            {
                if (v < min) min = v;
                if (v > max) max = v;
                if (v <= x && v > lo) lo = v;
                if (v >= x && v < hi) hi = v;
            }
            if (lo == double.MinValue) lo = min;
            if (hi == double.MaxValue) hi = max;
            if (x < min) hi = min;
            if (x > max) lo = max;
        }

        /// <summary>
        /// Straight line through (x1, q1) and (x2, q2) at x; q1 when both points coincide.
        /// </summary>
        public static double Between(double x, double x1, double q1, double x2, double q2)
        {
            if (Math.Abs(x2 - x1) < 1e-9) return q1;
            return q1 + (x - x1) / (x2 - x1) * (q2 - q1);
        }
    }
}
