using System;
using System.Globalization;

namespace MyCommonTools
{
    public static class MyConvert
    {
        /// <summary>
        /// Reads a number written with either '.' or ',' as the radix point, whatever the culture.
        /// </summary>
        public static double ConvertToDoubleWithRadixPoint(string s)
        {
            return Convert.ToDouble(s.Trim().Replace(',', '.'), CultureInfo.InvariantCulture);
        }
    }
}
