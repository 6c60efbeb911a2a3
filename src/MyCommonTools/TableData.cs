/*
 * Describes one data table as set up on a configuration worksheet: its name, its key attribute
 * names and its ordered attribute definitions. GetTableConfigData fills these from the sheet and
 * checks the keys, and GetKeyIndex turns the first key into a column position. Write and Read
 * store and restore only the attributes through binary streams, not the name or the keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.IO;

namespace MyCommonTools
{
    public class TableData
    {
        public string TableName;
        public List<string> TableKey;
        public InitialOrderHashTable Attributes;
        private Microsoft.Office.Interop.Excel._Worksheet IniSheet;

        /// <summary>
        /// Leaves IniSheet null, so GetTableConfigData returns false on this instance; only Read
        /// can fill its attributes.
        /// </summary>
        public TableData()
        {
            TableKey = new List<string>();
            Attributes = new InitialOrderHashTable();
        }

        public TableData(Microsoft.Office.Interop.Excel._Worksheet sheet)
        {
            IniSheet = sheet;
            TableKey = new List<string>();
            Attributes = new InitialOrderHashTable();
        }

        public bool GetTableConfigData()
        {
            if (IniSheet == null)
            {
                MessageBox.Show("Not found the Excel-Sheet of this table!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                // The name is in row 1, column 2, and the keys are a comma-separated list in row
                // 1, column 5. Keys are not trimmed, so "A, B" gives " B", which then fails the
                // key check below.
                TableName = IniSheet.Cells[1, 2].Value2.ToString();
                TableKey.Clear();
                object temp = IniSheet.Cells[1, 5].Value2;
                if ((temp != null) && (temp.ToString().Trim().Length > 0))
                {
                    string[] tkeys = temp.ToString().Split(',');
                    for (int i = 0; i < tkeys.Length; i++)
                    {
                        TableKey.Add(tkeys[i]);
                    }
                }
                int row, col;
                row = 3; col = 1;
                Attributes.Clear();

                AttribData tattrib;
                // Attribute names run along row 3 from column 1 and stop at the first empty cell,
                // with each type directly below in row 4. A name with an empty cell below it makes
                // ToString throw and ends in the catch.
                while (true)
                {
                    temp = IniSheet.Cells[row, col].Value2;
                    if (temp == null) { break; }
                    tattrib = new AttribData();
                    tattrib.AttribName = temp.ToString().Trim();
                    tattrib.AttribType = IniSheet.Cells[row + 1, col].Value2.ToString().Trim();
                    Attributes.Add(tattrib.AttribName, tattrib);
                    col++;
                }
                // Every key must name a loaded attribute; otherwise the whole load is reported as
                // failed.
                foreach (string str in TableKey)
                {
                    if (!Attributes.Keys.Contains(str))
                    {
                        MessageBox.Show("There may be some errors in the key of table--" + TableName + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            catch
            {
                // If reading the name itself failed, the message shows whatever TableName held
                // before.
                MessageBox.Show("Error when get information of table-" + TableName, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the 1-based column of the first key: if that key is the third attribute, IndexOf
        /// gives 2 and this returns 3. With no keys, column 1 is used.
        /// </summary>
        public int GetKeyIndex()
        {
            if (TableKey.Count <= 0) { return 1; }
            return Attributes.IndexOf(TableKey[0]) + 1;
        }

        /// <summary>
        /// Writes the attribute count and then each attribute in table order. It returns false at
        /// the first attribute that fails, leaving the stream partly written.
        /// </summary>
        public bool Write(BinaryWriter bw)
        {
            bw.Write(Attributes.Count);
            foreach (string attribName in Attributes.Keys)
            {
                if (!((AttribData)Attributes[attribName]).Write(bw)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Mirrors Write: clears the attributes, reads the count, then reads that many attributes.
        /// If one fails, it returns false and keeps those read so far.
        /// </summary>
        public bool Read(BinaryReader br)
        {
            Attributes.Clear();
            int tempnum = br.ReadInt32();
            AttribData tempAtrrib;
            for (int i = 0; i < tempnum; i++)
            {
                tempAtrrib = new AttribData();
                if (!(tempAtrrib.Read(br))) { return false; }
                Attributes.Add(tempAtrrib.AttribName, tempAtrrib);
            }
            return true;
        }
    }
}
