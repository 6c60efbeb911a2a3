using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// The price database ([PriceData] PriceFile beside the program): table PriceTab with one row
    /// per model of the device catalogue (Model, Category as in MaterialCategory, Price in
    /// [Unit] PriceUnit).
    /// </summary>
    public class DevicePriceDataManager
    {
        string PriceDatabaseFile = Application.StartupPath + MyCommonTools.MyAppConfig.MyConfig.PriceFile;

        public DevicePriceDataManager()
        {
        }

        /// <summary>
        /// Writes PriceTab anew from the models of the loaded device catalogue, for the
        /// administrator to fill in the prices. A model that already had a price keeps it; models
        /// no longer in the catalogue are dropped. The table is replaced in one transaction, so on
        /// failure the old one stays.
        /// </summary>
        public bool GenNewPriceDatabase()
        {
            DeviceDataManager dev = MyCommonTools.MyAppConfig.deviceDataManager;
            if (dev == null) { return false; }

            List<string> models = new List<string>();
            List<int> categories = new List<int>();
            try
            {
                AddModels(models, categories, dev.IndoorUnits.DataLists, MaterialCategory.Indoor, o => ((IndoorUnitData)o).Model);
                AddModels(models, categories, dev.OutdoorUnits.DataLists, MaterialCategory.Outdoor, o => ((OutdoorUnitData)o).Model);
                AddModels(models, categories, dev.BranchPipes.DataLists, MaterialCategory.BranchPipe, o => ((BranchPipeData)o).Model);
                AddModels(models, categories, dev.GatherPipes.DataLists, MaterialCategory.GatherPipe, o => ((GatherPipeData)o).Model);
                AddModels(models, categories, dev.ValveBoxes.DataLists, MaterialCategory.ValveBox, o => ((ValveBoxData)o).Model);
                AddModels(models, categories, dev.AHUvbs.DataLists, MaterialCategory.AHUVB, o => ((AHUvbData)o).Model);
                AddModels(models, categories, dev.EasyMRVvbs.DataLists, MaterialCategory.EasyMRVvb, o => ((EasyMRVvbData)o).Model);
                AddModels(models, categories, dev.WiredCtrls.DataLists, MaterialCategory.WiredCtrl, o => ((WiredCtrlData)o).Model);
                AddModels(models, categories, dev.WirelessCtrls.DataLists, MaterialCategory.WirelessCtrl, o => ((WirelessCtrlData)o).Model);
                AddModels(models, categories, dev.CentralCtrls.DataLists, MaterialCategory.CentralCtrl, o => ((CentralCtrlData)o).Model);
                AddModels(models, categories, dev.CentralCtrlIFs.DataLists, MaterialCategory.CentralCtrlIF, o => ((CentralCtrlIFdata)o).Model);
                AddModels(models, categories, dev.BMSconverters.DataLists, MaterialCategory.BMSconverter, o => ((BMSconverterData)o).Model);
                AddModels(models, categories, dev.BMSinterfaces.DataLists, MaterialCategory.BMSif, o => ((BMSifData)o).Model);
            }
            catch
            {
                return false;
            }
            if (models.Count == 0) { return false; }

            // The two-argument form creates the file when there is none yet.
            MySQLiteDbHelper db = new MySQLiteDbHelper(PriceDatabaseFile, "");
            try
            {
                // Prices entered before, by model; a first run finds no table.
                Dictionary<string, double> oldPrices = new Dictionary<string, double>();
                DataSet ds = db.QuerySQL("select * from [PriceTab]");
                if (ds != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        string model = ExtractFromDataset.GetString(ds, i, "Model", "");
                        if (model.Length > 0)
                        {
                            oldPrices[model] = ExtractFromDataset.GetDouble(ds, i, "Price", 0);
                        }
                    }
                    ds.Dispose();
                }

                if (!db.ExecSQL("drop table if exists [PriceTab]")) { return false; }
                if (!db.ExecSQL("create table [PriceTab] ([Model] TEXT PRIMARY KEY, [Category] INTEGER, [Price] REAL)")) { return false; }
                double price;
                for (int i = 0; i < models.Count; i++)
                {
                    if (!oldPrices.TryGetValue(models[i], out price)) { price = 0; }
                    if (!db.ExecSQL("insert into [PriceTab] ([Model], [Category], [Price]) values (@p0, @p1, @p2)", models[i], categories[i], price))
                    {
                        return false;
                    }
                }
                db.UpdatedOK();
            }
            finally
            {
                // Uncommitted work (a failed step above) is rolled back here.
                db.CloseDatabase();
            }
            return true;
        }

        // Each model once, under the category where it first appears.
        private static void AddModels(List<string> models, List<int> categories, InitialOrderHashTable list, int category, Func<object, string> modelOf)
        {
            for (int i = 0; i < list.Count; i++)
            {
                string model = (modelOf(list[i]) ?? "").Trim();
                if (model.Length > 0 && !models.Contains(model))
                {
                    models.Add(model);
                    categories.Add(category);
                }
            }
        }
    }
}
