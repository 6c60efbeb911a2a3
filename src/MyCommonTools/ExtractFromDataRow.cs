/*
 * Static helpers that read one column of a DataRow and convert it to an int, string, double, bool
 * or list. Each returns a caller-given default when the cell is DBNull, and most also return it
 * when conversion throws. Double parsing first passes the cell text through ConvertComma so its
 * decimal mark matches the current culture. GetListDouble builds on GetListString: it splits the
 * cell text and converts each piece with MyConvert.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MyCommonTools
{
    public class ExtractFromDataRow
    {
        public static int GetInt(DataRow r, string colname, int defaultval = 0)
        {
            int ret_val = defaultval;
            try
            {
                object o = r[colname];
                if (o == System.DBNull.Value)
                {
                    return ret_val;
                }
                // The conversion goes through the text form, so a cell reading "12.5" fails to
                // parse as an int and the catch returns the default rather than a rounded number.
                ret_val = Convert.ToInt32(o.ToString());
            }
            catch
            {
                return ret_val;
            }
            return ret_val;
        }
        public static string GetString(DataRow r, string colname, string defaultval = "")
        {
            string ret_val = defaultval;
            // Unlike the other getters this has no try, so an unknown column name throws to the
            // caller. Otherwise the text is returned trimmed of surrounding spaces.
            object o = r[colname];
            if (o == System.DBNull.Value)
            {
                return ret_val;
            }
            ret_val = o.ToString().Trim();
            return ret_val;
        }

        public static double GetDouble(DataRow r, string colname, double defaultval = 0.0)
        {
            double ret_val = defaultval;
            try
            {
                object o = r[colname];
                if (o == System.DBNull.Value)
                {
                    return ret_val;
                }
                ret_val = Convert.ToDouble(ExtractFromDataRow.ConvertComma(o.ToString()));
            }
            catch
            {
                return ret_val;
            }
            return ret_val;
        }
        /// <summary>
        /// Finds the culture's decimal mark by formatting 2.2 and checking for a comma. It then
        /// swaps every '.' for ',' or every ',' for '.', so on a '.' culture "1,5" becomes "1.5".
        /// Because every occurrence is swapped, the text must hold no grouping separators.
        /// </summary>
        public static string ConvertComma(string s)
        {
            // if the string s include decimals
            // modify radix point if it is different from system radix point.
            if (Convert.ToString(2.2).Contains(","))
            {
                s = s.Replace('.', ',');
            }
            else
            { 
                s = s.Replace(',', '.');
            }

            return s;
        }
        /// <summary>
        /// Same as the column-name overload, but it addresses the column by its zero-based
        /// position.
        /// </summary>
        public static double GetDouble(DataRow r, int colindex, double defaultval = 0.0)
        {
            double ret_val = defaultval;
            try
            {
                object o = r[colindex];
                if (o == System.DBNull.Value)
                {
                    return ret_val;
                }
                ret_val = Convert.ToDouble(ExtractFromDataRow.ConvertComma(o.ToString()));
            }
            catch
            {
                return ret_val;
            }
            return ret_val;
        }

        /// <summary>
        /// The default here is true, not false, so a DBNull cell reads as true unless the caller
        /// passes another default.
        /// </summary>
        public static bool GetBoolean(DataRow r, string colname, bool defaultval = true)
        {
            bool ret_val = defaultval;
            int tmp;
            try
            {
                object o = r[colname];
                if (o == System.DBNull.Value)
                {
                    return ret_val;
                }
                // First accepts "True"/"False" text. If that throws, the inner catch reads the
                // text as an integer where only 1 means true, so "0" or "2" give false. Text that
                // is neither form lands in the outer catch and returns the default.
                try
                {
                    ret_val = Convert.ToBoolean(o.ToString());
                }
                catch
                {
                    tmp = Convert.ToInt32(o.ToString());
                    if (tmp == 1)
                    {
                        ret_val = true;
                    }
                    else
                    {
                        ret_val = false;
                    }
                }
            }
            catch
            {
                return ret_val;
            }
            return ret_val;
        }
        public static List<string> GetListString(DataRow r, string colname, char separate = ',')
        {
            List<string> listS = new List<string>();
            try
            {
                object o = r[colname];
                // A blank or all-space cell gives an empty list instead of a list with one empty
                // item.
                if (o == System.DBNull.Value || o.ToString().Trim().Length == 0)
                {
                    return listS;
                }

                // Only the whole text is trimmed, so pieces keep their own spaces and empty pieces
                // survive: "a, b,,c" gives "a", " b", "" and "c".
                string[] parts = o.ToString().Trim().Split(separate);
                for (int i = 0; i < parts.Length; i++)
                {
                    listS.Add(parts[i]);
                }
            }
            catch
            {
                return listS;
            }
            return listS;
        }
        public static List<double> GetListDouble(DataRow r, string colname, char separate = ',')
        {
            // Each piece goes through MyConvert.ConvertToDoubleWithRadixPoint rather than
            // ConvertComma, and no catch wraps that conversion here.
            List<string> listS = ExtractFromDataRow.GetListString(r, colname, separate);
            List<double> listD = new List<double>();
            for (int i = 0; i < listS.Count; i++)
            {
                listD.Add(MyConvert.ConvertToDoubleWithRadixPoint(listS[i]));
            }
            return listD;
        }
    }
}
