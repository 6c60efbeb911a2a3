/*
 * Reads values from a two-axis grid held in the first table of a DataSet, interpolating linearly
 * between grid points. Row startrow + k holds the entries for Vertical[k] and column k + 1 those
 * for Horizontal[k]; column 0 is not a value column. GetValIndex sorts a coordinate into below,
 * above, exact or between two entries. The five-argument GetData and GetHorizontalData turn those
 * cases into edge reads or calls to the ten-argument overloads, which interpolate through
 * GetDiffVal. GetData maps (x, y) to a table value, GetHorizontalData maps (y, value) back to a
 * Horizontal coordinate, and both round to two decimals.
 */
using System;
using System.Collections.Generic;
using System.Data;

using MyCommonTools;


namespace SelectionCode {
   //由于元件廠家每次都給了碩大的編碼表,有很多對於我們來講是沒有用的,因此這個類用來從這些表格中提取有用的數據
    /// <summary>
    /// 由于元件廠家每次都給了碩大的編碼表,有很多對於我們來講是沒有用的,因此這個類用來從這些表格中提取有用的數據
    /// </summary>
    public class ExtractDataFromTable {

        /// <summary>
        /// Values for the ExtractType argument: interpolate along the row (1), down the column (2)
        /// or both (3). Callers in this file pass them as the literals 1, 2 and 3.
        /// </summary>
        public const int Extract_Horizontal=1;
        public const int Extract_Vertical = 2;
        public const int Extract_Rectangle = 3;

        /// <summary>
        /// Coarse positioned, resulet is default 0
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="startrow"></param>
        /// <param name="Horizontal"></param>
        /// <param name="Vertical"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static double GetData(DataSet ds, int startrow, List<double> Horizontal, List<double> Vertical, double x, double y) {
            double ret = 0;
            // x is placed among the columns and y among the rows. Both lists must be ascending,
            // since GetValIndex stops at the first entry not below the value.
            SortedListLocationResult ResultX = GetValIndex(x, Horizontal);
            SortedListLocationResult ResultY = GetValIndex(y, Vertical);
            // Below the first Vertical entry, y is clamped to row startrow. Values outside either
            // list are held at the edge and never extrapolated.
            if (ResultY.LocationResult == SortedListLocationResult.IndexBelowZero) {
                if (ResultX.LocationResult == SortedListLocationResult.IndexBelowZero) {
                    ret = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[startrow], 1, 0);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexAboveEdge) {
                    // x above the last Horizontal entry reads the last value column, numbered
                    // Horizontal.Count.
                    ret = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[startrow], Horizontal.Count, 0);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexAccurate) {
                    // An exact x match maps Horizontal[Index] to column Index + 1.
                    ret = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[startrow], ResultX.Index + 1, 0);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexCoarse) {
                    // x between Horizontal[i] and Horizontal[i+1] interpolates along row startrow
                    // between columns i+1 and i+2; y plays no further part.
                    ret = GetData(ds, 1, startrow, ResultX.Index + 1, x, y, Horizontal[ResultX.Index], 0,
                                Horizontal[ResultX.Index + 1], 0);
                }
            }
            else if (ResultY.LocationResult == SortedListLocationResult.IndexAboveEdge) {
                if (ResultX.LocationResult == SortedListLocationResult.IndexBelowZero) {
                    // Above the last Vertical entry, y is clamped to row startrow + Vertical.Count
                    // - 1.
                    ret = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[startrow + Vertical.Count - 1], 1, 0);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexAboveEdge) {
                    ret = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[startrow + Vertical.Count - 1], Horizontal.Count, 0);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexAccurate) {
                    ret = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[startrow + Vertical.Count - 1], ResultX.Index + 1, 0);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexCoarse) {
                    // Same horizontal interpolation, applied to the last row.
                    ret = GetData(ds, 1, startrow + Vertical.Count - 1, ResultX.Index + 1, x, y, Horizontal[ResultX.Index], 0,
                                      Horizontal[ResultX.Index + 1], 0);
                }
            }
            else if (ResultY.LocationResult == SortedListLocationResult.IndexAccurate) {
                if (ResultX.LocationResult == SortedListLocationResult.IndexBelowZero) {
                    ret = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[startrow + ResultY.Index], 1, 0);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexAboveEdge) {
                    ret = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[startrow + ResultY.Index], Horizontal.Count, 0);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexAccurate) {
                    ret = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[startrow + ResultY.Index], ResultX.Index + 1, 0);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexCoarse) {
                    ret = GetData(ds, 1, startrow + ResultY.Index, ResultX.Index + 1, x, y, Horizontal[ResultX.Index], 0,
                                     Horizontal[ResultX.Index + 1], 0);
                }
            }
            else if (ResultY.LocationResult == SortedListLocationResult.IndexCoarse) {
                if (ResultX.LocationResult == SortedListLocationResult.IndexBelowZero) {
                    // y between Vertical[k] and Vertical[k+1] with x clamped or exact:
                    // interpolates down the chosen column between rows startrow + k and startrow +
                    // k + 1.
                    ret = GetData(ds, 2, startrow + ResultY.Index, 1, x, y, 0, Vertical[ResultY.Index], 0,
                                         Vertical[ResultY.Index + 1]);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexAboveEdge) {
                    ret = GetData(ds, 2, startrow + ResultY.Index, Horizontal.Count, x, y, 0, Vertical[ResultY.Index], 0,
                                         Vertical[ResultY.Index + 1]);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexAccurate) {
                    ret = GetData(ds, 2, startrow + ResultY.Index, ResultX.Index + 1, x, y, 0, Vertical[ResultY.Index], 0,
                                                         Vertical[ResultY.Index + 1]);
                }
                else if (ResultX.LocationResult == SortedListLocationResult.IndexCoarse) {
                    // Both coordinates bracketed gives bilinear interpolation over the four
                    // surrounding cells. Example: Horizontal 25 and 30 with x = 27.5, Vertical 5
                    // and 7 with y = 6, and cells 10, 20 above and 14, 24 below. These give 12 and
                    // 22 at y = 6, then 17 at x = 27.5.
                    ret = GetData(ds, 3, startrow + ResultY.Index, ResultX.Index + 1, x, y, Horizontal[ResultX.Index], Vertical[ResultY.Index],
                                                    Horizontal[ResultX.Index + 1], Vertical[ResultY.Index + 1]);
                }
            }
            // Rounds half up to two decimals for non-negative results: 16.996 gives 1699.6 + 0.5 =
            // 1700.1, which truncates to 1700, giving 17.0. The int cast truncates toward zero.
            return ((int)(ret * 100 + 0.5)) / 100.0;
        }

        /// <summary>
        /// This is the inverse lookup: given y and a table value val, it returns the Horizontal
        /// value at which the row reaches val. The row's values must be ascending. A val below or
        /// above the row returns the first or last Horizontal value. The row searched is
        /// startrow + ResultY.Index, as in GetData.
        /// </summary>
        public static double GetHorizontalData(DataSet ds, int startrow, List<double> Horizontal, List<double> Vertical, double y , double val) {
            double ret = 0;
            // The row searched for val depends on y alone: the lower row of a bracket, the exact
            // row, the last row above the edge, or startrow below it.
            SortedListLocationResult ResultY = GetValIndex(y, Vertical);
            SortedListLocationResult Resultval = GetValIndex(val, ds,startrow + ResultY.Index);

            //YAXIS-BEGIN
            if (ResultY.LocationResult == SortedListLocationResult.IndexBelowZero) {
                if (Resultval.LocationResult == SortedListLocationResult.IndexBelowZero) {
                    ret = Horizontal[0];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexAboveEdge) {
                    ret = Horizontal[Horizontal.Count-1];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexAccurate) {
                    // An exact match at column i gives Resultval.Index = i - 2, so
                    // Horizontal[Index + 1] is that column's coordinate.
                    ret = Horizontal[Resultval.Index+1];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexCoarse) {
                    // Resultval.Index is the lower bracketing Horizontal index; this check keeps
                    // Index + 1 within Horizontal.
                    if (Resultval.Index < Horizontal.Count-1) {
                        // In every call shown, ExtractType is 1. Only the row startrow + ResultY.Index
                        // (or startrow) is used, and y only chooses that row, with no interpolation
                        // between rows.
                        ret = GetHorizontalData(ds, 1, startrow, Resultval.Index + 1, val, y, Horizontal[Resultval.Index], 0,
                                Horizontal[Resultval.Index + 1], 0);
                    }
                    else {
                        // Reached when the row has more value columns than Horizontal has entries.
                        // Both ends of the interpolation are Horizontal[Resultval.Index], so that
                        // value is returned as long as the two cells read differ.
                        ret = GetHorizontalData(ds, 1, startrow, Resultval.Index, val, y, Horizontal[Resultval.Index], 0,
                                Horizontal[Resultval.Index], 0);
                    }
                }
            }
            else if (ResultY.LocationResult == SortedListLocationResult.IndexAboveEdge) {
                if (Resultval.LocationResult == SortedListLocationResult.IndexBelowZero) {
                    ret = Horizontal[0];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexAboveEdge) {
                    ret = Horizontal[Horizontal.Count - 1];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexAccurate) {
                    ret = Horizontal[Resultval.Index + 1];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexCoarse) {
                    if (Resultval.Index < Horizontal.Count - 1) {
                        ret = GetHorizontalData(ds, 1, startrow + ResultY.Index, Resultval.Index + 1, val, y, Horizontal[Resultval.Index], 0,
                                Horizontal[Resultval.Index + 1], 0);
                    }
                    else {
                        ret = GetHorizontalData(ds, 1, startrow + ResultY.Index, Resultval.Index, val, y, Horizontal[Resultval.Index], 0,
                                Horizontal[Resultval.Index], 0);
                    }
                }
            }
            else if (ResultY.LocationResult == SortedListLocationResult.IndexAccurate) {
                if (Resultval.LocationResult == SortedListLocationResult.IndexBelowZero) {
                    ret = Horizontal[0];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexAboveEdge) {
                    ret = Horizontal[Horizontal.Count - 1];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexAccurate) {
                    ret = Horizontal[Resultval.Index + 1];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexCoarse) {
                    if (Resultval.Index < Horizontal.Count - 1) {
                        ret = GetHorizontalData(ds, 1, startrow + ResultY.Index, Resultval.Index + 1, val, y, Horizontal[Resultval.Index], 0,
                                Horizontal[Resultval.Index + 1], 0);
                    }
                    else {
                        ret = GetHorizontalData(ds, 1, startrow + ResultY.Index, Resultval.Index, val, y, Horizontal[Resultval.Index], 0,
                                Horizontal[Resultval.Index], 0);
                    }
                }
            }
            else if (ResultY.LocationResult == SortedListLocationResult.IndexCoarse) {
                if (Resultval.LocationResult == SortedListLocationResult.IndexBelowZero) {
                    ret = Horizontal[0];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexAboveEdge) {
                    ret = Horizontal[Horizontal.Count - 1];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexAccurate) {
                    ret = Horizontal[Resultval.Index + 1];
                }
                else if (Resultval.LocationResult == SortedListLocationResult.IndexCoarse) {
                    if (Resultval.Index < Horizontal.Count - 1) {
                        ret = GetHorizontalData(ds, 1, startrow + ResultY.Index, Resultval.Index + 1, val, y, Horizontal[Resultval.Index], Vertical[ResultY.Index],
                                Horizontal[Resultval.Index + 1], Vertical[ResultY.Index + 1]);
                    }
                    else {
                        ret = GetHorizontalData(ds, 1, startrow + ResultY.Index, Resultval.Index, val, y, Horizontal[Resultval.Index], Vertical[ResultY.Index],
                                Horizontal[Resultval.Index], Vertical[ResultY.Index + 1]);
                    }
                }

              

            }
            //YAXIS-END

            return ((int)(ret * 100 + 0.5)) / 100.0;
        }

        /// <summary>
        /// Linear scan for the first entry not less than val. Example on {-10, -5, 0, 5, 7, 10, 15,
        /// 21}: 6 gives IndexCoarse with Index 3 and Val 5; 21 gives IndexAccurate with Index 7; 25
        /// gives IndexAboveEdge with Index 7; -10 or anything lower gives IndexBelowZero with Index
        /// 0.
        /// </summary>
        public static SortedListLocationResult GetValIndex(double val, List<double> list) {
            SortedListLocationResult r = new SortedListLocationResult(); 
            // An empty list leaves Index at -1 and Val at the constructor default.
            if (list.Count == 0) {
                r.LocationResult = SortedListLocationResult.IndexBelowZero;
                return r;
            }
            int i = 0;
            for (; i < list.Count; i++) {
                if (val <= list[i]) {
                    break;
                }
            }
            // A value equal to the first entry also lands here rather than in IndexAccurate. The
            // callers read the first row or column in both cases, so the outcome is the same.
            if (i == 0) {
                r.LocationResult = SortedListLocationResult.IndexBelowZero;
                r.Val = list[0];
                r.Index = 0;
                return r;
            }
            else if (i >= list.Count) {
                r.LocationResult = SortedListLocationResult.IndexAboveEdge;
                r.Val = list[list.Count - 1];
                r.Index = list.Count - 1;
                return r;
            }
            // This is an exact double comparison: a value that differs only by rounding noise
            // falls to IndexCoarse and is interpolated.
            if (val == list[i]) {
                r.LocationResult = SortedListLocationResult.IndexAccurate;
                r.Val = val;
                r.Index = i;
                return r;
            }
            else {
                // Index points to the lower of the two bracketing entries, and Index + 1 equals i,
                // which is always inside the list here.
                r.LocationResult = SortedListLocationResult.IndexCoarse;
                r.Index = i - 1;
                r.Val = list[i - 1];
                return r;
            }
        }

        /// <summary>
        /// Same classification over the value cells of one table row, columns 1 to Count - 1, which
        /// must rise from left to right. Index is reported as column - 2, so Horizontal[Index] and
        /// Horizontal[Index + 1] bracket val. Example: cells 10, 20 and 30 in columns 1 to 3 with
        /// val 25 stop at column 3, giving IndexCoarse, Index 1 and Val 20.
        /// </summary>
        public static SortedListLocationResult GetValIndex(double val, DataSet ds, int row) {
            SortedListLocationResult r = new SortedListLocationResult();
            int i = 1;
            for (; i < ds.Tables[0].Columns.Count; i++) {

                if (ExtractFromDataset.GetDouble(ds, row, ds.Tables[0].Columns[i].ColumnName, 0) >= val) {
                    break;
                }
            }
            // At or below the first value cell, Val comes from column 0 and Index stays -1.
            // Callers in this file then use only Horizontal[0].
            if (i == 1) {
                r.LocationResult = SortedListLocationResult.IndexBelowZero;
                r.Val = ExtractFromDataset.GetDouble(ds, row, ds.Tables[0].Columns[0].ColumnName, 0); ;
                return r;
            }
            else if (i >= ds.Tables[0].Columns.Count) {
                // No cell reaches val. Index stays -1, and callers use the last Horizontal entry.
                r.LocationResult = SortedListLocationResult.IndexAboveEdge;
                r.Val = ExtractFromDataset.GetDouble(ds, row, ds.Tables[0].Columns[ds.Tables[0].Columns.Count - 1].ColumnName, 0); ;
                return r;
            }
            if (val == ExtractFromDataset.GetDouble(ds, row, ds.Tables[0].Columns[i].ColumnName, 0)) {
                r.LocationResult = SortedListLocationResult.IndexAccurate;
                r.Val = val;
                // Column i maps to Horizontal[i - 1], so the caller's Horizontal[Index + 1] is
                // this column's coordinate.
                r.Index = i - 2;
                return r;
            }
            else {
                r.LocationResult = SortedListLocationResult.IndexCoarse;
                r.Index = i - 2;
                r.Val = ExtractFromDataset.GetDouble(ds, row, ds.Tables[0].Columns[i - 1].ColumnName, 0);
                return r;
            }
        }
        
        /// <summary>
        /// 涉及Coarse的定位，找到左上角值及行列位置
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="ExtractType"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="vx"></param>
        /// <param name="vy"></param>
        /// <param name="vx1"></param>
        /// <param name="vy1"></param>
        /// <param name="vx2"></param>
        /// <param name="vy2"></param>
        /// <returns></returns>
        public static double GetData(DataSet ds, int ExtractType, int row, int col, double vx, double vy, double vx1, double vy1,
                                  double vx2, double vy2) {
            // Interpolates from the cell at (row, col), the upper-left corner of the bracket: vx1
            // to vx2 span the column pair and vy1 to vy2 the row pair. The types that read row + 1
            // or col + 1 need those cells to exist. An ExtractType other than 1 to 3 returns 0.
            double ret = 0;
            double val=0;
            double val1 = 0;
            double val2 = 0;
            double val3 = 0;
            double rval1 = 0;
            double rval2 = 0;
            
            val = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row], col, 0);
            switch (ExtractType) {
                case Extract_Horizontal:
                    val1 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row], col + 1, 0);
                    ret = GetDiffVal(val, val1, vx1, vx2, vx);
                    break;
                // Uses only the y bounds; vx, vx1 and vx2 are ignored.
                case Extract_Vertical:
                    val2 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row + 1], col, 0);
                    ret = GetDiffVal(val, val2, vy1, vy2, vy);
                    break;
                case Extract_Rectangle:
                    val1 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row], col + 1, 0);
                    val2 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row + 1], col, 0);
                    val3 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row + 1], col + 1, 0);
                    // Interpolates down each of the two columns at vy first, then across the two
                    // results at vx.
                    rval1 = GetDiffVal(val, val2, vy1, vy2, vy);
                    rval2 = GetDiffVal(val1, val3, vy1, vy2, vy);
                    ret = GetDiffVal(rval1, rval2, vx1, vx2, vx);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Inverse of the ten-argument GetData along a row: the two cell values act as coordinates
        /// and vx1, vx2 as the values, locating val between cells (row, col) and (row, col + 1).
        /// Example: cells 20 and 30 under Horizontal 30 and 35 with val 25 give 30 + 5 × 0.5 =
        /// 32.5.
        /// </summary>
        public static double GetHorizontalData(DataSet ds, int ExtractType, int row, int col, double val,  double vy,double vx1,  double vy1,
                                  double vx2, double vy2)
        {
            double ret = 0;
            double val1 = 0;
            double val2 = 0;
            double val3 = 0;
            double val4 = 0;
            double rval1 = 0;
            double rval2 = 0;

            // val1 is the cell at the lower-bracket column; the horizontal and rectangle cases
            // also read col + 1, so that column must exist.
            val1 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row], col, 0);
            switch (ExtractType) {
                case Extract_Horizontal:
                    val2 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row], col + 1, 0);
                    // The argument order is swapped compared with GetData: the cell values become
                    // the coordinate bounds and vx1, vx2 the result bounds.
                    ret = GetDiffVal(vx1,vx2,val1, val2, val);
                    break;
                case Extract_Vertical:
                    // In this case the result is a table value interpolated at vy, not a
                    // Horizontal coordinate.
                    val3 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row + 1], col, 0);
                    ret = GetDiffVal(val1, val3, vy1, vy2, vy);
                    break;
                case Extract_Rectangle:
                    val2 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row], col + 1, 0);
                    val3 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row + 1], col, 0);
                    val4 = ExtractFromDataRow.GetDouble(ds.Tables[0].Rows[row + 1], col + 1, 0);
                    rval1 = GetDiffVal(val1, val3, vy1, vy2, vy);
                    rval2 = GetDiffVal(val2, val4, vy1, vy2, vy);
                    // Both columns are first interpolated to vy, then the two results are inverted
                    // across the column pair to find the coordinate for val.
                    ret = GetDiffVal(vx1,vx2,rval1, rval2, val);
                    break;
            }
            return ret;
        }


        /// <summary>
        /// 涉及Coarse的定位，根据左上角值及开始和结束的坐标，求取当前坐标对应的值
        /// </summary>
        /// <param name="start_val"></param>
        /// <param name="end_val"></param>
        /// <param name="startCoordinates"></param>
        /// <param name="endCoordinates"></param>
        /// <param name="getCoordinates"></param>
        /// <returns></returns>
        private static double GetDiffVal(double start_val,double end_val,double startCoordinates,double endCoordinates,double getCoordinates)
        {
            double ret = 0;
            
            // Linear interpolation: start_val plus the fraction of the way getCoordinates lies
            // from startCoordinates to endCoordinates. Example: values 10 and 20 at coordinates 25
            // and 30 give 15 at 27.5. The two coordinates must differ, since their difference is
            // the divisor.
            ret = start_val + (end_val - start_val) * Math.Abs((getCoordinates - startCoordinates) / (endCoordinates - startCoordinates));
            
            return ret;
        }

    }
}
