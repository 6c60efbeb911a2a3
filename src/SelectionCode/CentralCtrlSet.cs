using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Central controllers keyed by CentralCtrlID. An empty table still loads, since central
    /// control is optional.
    /// </summary>
    public class CentralCtrlSet : AbsSetData
    {
        public CentralCtrlSet() : base() { }

        public CentralCtrlData this[string id]
        {
            get { return id == null ? null : (CentralCtrlData)mylist[id]; }
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [CentralCtrlTab]");
            if (ds == null) { return false; }
            CentralCtrlData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new CentralCtrlData(ds.Tables[0].Rows[i]);
                    mylist.Add(data.ID, data);
                }
                catch
                {
                    return false;
                }
            }
            ds.Dispose();
            return true;
        }

        /// <summary>
        /// First controller with this model, or null (the material list tries the next set then).
        /// </summary>
        public CentralCtrlData getGetDataByModel(string model)
        {
            for (int i = 0; i < mylist.Count; i++)
            {
                if (((CentralCtrlData)mylist[i]).Model == model)
                {
                    return (CentralCtrlData)mylist[i];
                }
            }
            return null;
        }
    }

    public class CentralCtrlData
    {
        public string ID;
        public string Model;
        public string InterfaceID;              // key into CentralCtrlIFset: the interface fitted to each outdoor unit
        public string PictureFile;
        public string ControlStructureFile;     // report pictures; empty = none
        public string ControlWiringFile;
        public int MaxODUs;                     // outdoor units on one controller
        public int MaxGroupsPerODU;             // wiring groups of one outdoor unit
        public int MaxTotalGroups;              // wiring groups of all its outdoor units
        public string PowerType;

        public CentralCtrlData(DataRow r)
        {
            ID = ExtractFromDataRow.GetString(r, "CentralCtrlID", "");
            Model = ExtractFromDataRow.GetString(r, "CentralCtrlModel", "");
            InterfaceID = ExtractFromDataRow.GetString(r, "InterfaceID", "");
            PictureFile = ExtractFromDataRow.GetString(r, "CentralCtrlPic", "");
            ControlStructureFile = ExtractFromDataRow.GetString(r, "ControlStructureFile", "");
            ControlWiringFile = ExtractFromDataRow.GetString(r, "ControlWiringFile", "");
            MaxODUs = ExtractFromDataRow.GetInt(r, "MaxODUs", 0);
            MaxGroupsPerODU = ExtractFromDataRow.GetInt(r, "MaxGroupsPerODU", 0);
            MaxTotalGroups = ExtractFromDataRow.GetInt(r, "MaxTotalGroups", 0);
            PowerType = ExtractFromDataRow.GetString(r, "PowerType", "");
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
