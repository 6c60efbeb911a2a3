using System;
using System.Collections.Generic;

namespace SelectionCode
{
    /// <summary>
    /// Combinations with repetition: every way of taking qty units from the given models, each
    /// model any number of times, order not counted. GetItem hands them out one by one, e.g. for
    /// {A, B} and 2: AA, AB, BB.
    /// </summary>
    public class CMN
    {
        public class ResultItem
        {
            public string name;
            public int qty;

            public ResultItem() { }

            public ResultItem(string name, int qty)
            {
                this.name = name;
                this.qty = qty;
            }
        }

        private List<string> names;
        private int qty;
        // counts[i] units of names[i]; null before the first and after the last combination
        private int[] counts;
        private bool finished;

        public CMN(List<string> ids, int qty)
        {
            // A model listed twice (under two series) is still one choice.
            names = new List<string>();
            if (ids != null)
            {
                foreach (string id in ids)
                {
                    if (!names.Contains(id))
                        names.Add(id);
                }
            }
            this.qty = qty;
            counts = null;
            finished = names.Count == 0 || qty <= 0;
        }

        /// <summary>
        /// Puts the next combination into buf, one entry per model used (in the order of the
        /// ids), and its number of entries into count. False when all have been given.
        /// The entries are new objects, so a caller that keeps references to earlier ones
        /// (ChillerODUdataSet copies them into its best result) is not changed by later calls.
        /// </summary>
        public bool GetItem(ResultItem[] buf, ref int count)
        {
            if (finished || !Next())
            {
                finished = true;
                count = 0;
                return false;
            }
            count = 0;
            for (int i = 0; i < counts.Length && count < buf.Length; i++)
            {
                if (counts[i] > 0)
                {
                    buf[count] = new ResultItem(names[i], counts[i]);
                    count++;
                }
            }
            return true;
        }

        // Steps counts through the combinations: the first has all units on the first model;
        // each next one moves one unit from the last used model forward and gathers the units
        // behind it, so every count vector summing to qty comes once.
        private bool Next()
        {
            int n = names.Count;
            if (counts == null)
            {
                counts = new int[n];
                counts[0] = qty;
                return true;
            }
            // Last model index with units, not counting the final model.
            int last = n - 1;
            int tail = counts[last];
            int k = last - 1;
            while (k >= 0 && counts[k] == 0)
                k--;
            if (k < 0)
                return false;
            counts[k]--;
            counts[last] = 0;
            counts[k + 1] = tail + 1;
            return true;
        }
    }
}
