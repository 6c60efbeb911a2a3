using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// BMS gateways (protocol converters) keyed by ConverterID. An empty table still loads.
    /// </summary>
    public class BMSconverterSet : AbsSetData
    {
        public BMSconverterSet() : base() { }

        public BMSconverterData this[string id]
        {
            get { return id == null ? null : (BMSconverterData)mylist[id]; }
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [BMSconverterTab]");
            if (ds == null) { return false; }
            BMSconverterData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new BMSconverterData(ds.Tables[0].Rows[i]);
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

        public BMSconverterData GetDataByModel(string model)
        {
            for (int i = 0; i < mylist.Count; i++)
            {
                if (((BMSconverterData)mylist[i]).Model == model)
                {
                    return (BMSconverterData)mylist[i];
                }
            }
            return null;
        }
    }

    public class BMSconverterData
    {
        public string ID;
        public string Model;
        public string PictureFile;
        public string Protocal;                 // shown as is, e.g. BACnet, Lonworks
        public int SystemsPerConverter;         // refrigerant systems on one converter
        public int ODUsPerSystem;               // outdoor units per system (also units per drawing row)
        public int IDUsPerODU;                  // indoor units of one outdoor system
        public int IDUsPerServer;               // indoor units of all converters of one server
        public int ConvertsPerServer;           // converters one server takes
        public string InterfaceID;              // key into BMSifSet: the interface fitted to each outdoor unit
        public string ControlStructureFile;     // report pictures; empty = none
        public string ControlWiringFile;

        public BMSconverterData(DataRow r)
        {
            ID = ExtractFromDataRow.GetString(r, "ConverterID", "");
            Model = ExtractFromDataRow.GetString(r, "ConverterModel", "");
            PictureFile = ExtractFromDataRow.GetString(r, "ConverterPic", "");
            Protocal = ExtractFromDataRow.GetString(r, "Protocal", "");
            SystemsPerConverter = ExtractFromDataRow.GetInt(r, "SystemsPerConverter", 0);
            ODUsPerSystem = ExtractFromDataRow.GetInt(r, "ODUsPerSystem", 0);
            IDUsPerODU = ExtractFromDataRow.GetInt(r, "IDUsPerODU", 0);
            IDUsPerServer = ExtractFromDataRow.GetInt(r, "IDUsPerServer", 0);
            ConvertsPerServer = ExtractFromDataRow.GetInt(r, "ConvertsPerServer", 0);
            InterfaceID = ExtractFromDataRow.GetString(r, "InterfaceID", "");
            ControlStructureFile = ExtractFromDataRow.GetString(r, "ControlStructureFile", "");
            ControlWiringFile = ExtractFromDataRow.GetString(r, "ControlWiringFile", "");
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
