/*
 * Holds the outcome of locating a value in an ascending list or table row: a case code, a bracket
 * index and a matched value.
 */
using System;

namespace SelectionCode {
    /// <summary>
    /// 查找指定值在指定表里的位置后的結果
    /// </summary>
    public class SortedListLocationResult {
        public int Index;
        public double Val;
        public int LocationResult;
        public const int IndexBelowZero = 1;
        public const int IndexAboveEdge = 2; 
        public const int IndexAccurate = 3;
        public const int IndexCoarse = 4;
        
        /// <summary>
        /// Index stays -1 and LocationResult stays IndexBelowZero wherever GetValIndex does not
        /// overwrite them.
        /// </summary>
        public SortedListLocationResult() {
            this.Index = -1;
            this.Val = -99999;
            this.LocationResult = 1;
        }
    }
}
