/*
 * Loads chiller outdoor unit models from a SQLite database and picks unit models to meet a cooling
 * and heating load. ChillerOutdoorData.GetData reads one model from the ChillerODUmodelPower,
 * ChillerODUdetail and ChillerODUseries tables. ChillerODUdataSet.GetData calls it for every model
 * name and keeps the available models in mylist, which the lookup and selection methods then scan.
 * A combined model lists sub-unit IDs, and its ratings and corrected capacities add up the
 * sub-units found through MyAppConfig.deviceDataManager.ChillerOutdoorUnits, so those sub-units
 * must already be loaded there. Selection filters models against project settings with isMatchOK
 * and corrects capacities for water and inlet temperatures. It then either repeats one model or
 * scores combinations of models.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Keyed set of chiller outdoor models. GetData clears mylist and refills it, and the lookup
    /// methods here scan mylist by key or by index.
    /// </summary>
    public class ChillerODUdataSet: AbsSetData
    {
        public ChillerODUdataSet(): base()
        {
        }

        /// <summary>
        /// Returns false as soon as one model fails to load, and mylist then keeps only the models
        /// added before that one. Models whose series is not Available are skipped without failing
        /// the load.
        /// </summary>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);

            // Model names come from the Model column of ChillerODUmodelPower, and each one is
            // loaded into its own ChillerOutdoorData.
            List<string> modellist = ak.GetKeyStrFromTable("ChillerODUmodelPower", "Model");            
            ChillerOutdoorData chillerODU = null;
            // Clearing first makes a repeated call rebuild the list instead of adding to what an
            // earlier call left.
            mylist.Clear();
            foreach (string s in modellist)
            {
                chillerODU = new ChillerOutdoorData();
                if (!chillerODU.GetData(s, ak))
                {
                    return false;
                }
                if (chillerODU.Available)
                {
                    mylist.Add(s, chillerODU);
                }
            }
            modellist.Clear();

            return true;          
        }

        /// <summary>
        /// Unlike GetData, this includes models whose series is not Available and does not touch
        /// mylist. It stops at the first model that fails to load and returns only the models read
        /// before it.
        /// </summary>
        public List<ChillerOutdoorData> GetAllData()
        {
            List<ChillerOutdoorData> ret = new List<ChillerOutdoorData>();
            List<string> modellist = ak.GetKeyStrFromTable("ChillerODUmodelPower", "Model");
            ChillerOutdoorData chillerODU = null;
            foreach (string s in modellist)
            {
                chillerODU = new ChillerOutdoorData();
                if (!chillerODU.GetData(s, ak))
                {
                    return ret;
                }
                ret.Add(chillerODU);
            }
            modellist.Clear();

            return ret;
        }

        /// <summary>
        /// Keys are the trimmed model names added by GetData, and the cast expects every stored
        /// value to be a ChillerOutdoorData.
        /// </summary>
        public ChillerOutdoorData this[string Model]
        {
            get
            {
                return (ChillerOutdoorData)mylist[Model];
            }
        }

        /// <summary>
        /// Maps a detail DataID to its SeriesID by scanning the loaded models in index order.
        /// </summary>
        public string GetSeriesID(string DataID)
        {
            ChillerOutdoorData chillerODU = null;
            // Stops on the first match. If nothing matches, or the list is empty, the empty string
            // is returned.
            for (int i = 0; i < mylist.Count; i++)
            {
                chillerODU = (ChillerOutdoorData)(mylist[i]);
                if (chillerODU.ID == DataID)
                {
                    break;
                }
            }
            // After the loop, chillerODU holds the last element even when nothing matched, so the
            // ID is checked again here.
            if ((chillerODU == null) || (chillerODU.ID != DataID))
            {
                return "";
            }
            return chillerODU.SeriesID;
        }

        /// <summary>
        /// Returns the localized Series text of the first loaded model with this SeriesID, or the
        /// empty string if no model has it.
        /// </summary>
        public string GetOutdoorSeriesName(string seriesID)
        {
            ChillerOutdoorData chillerODU = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                chillerODU = (ChillerOutdoorData)(mylist[i]);
                if (chillerODU.SeriesID == seriesID)
                {
                    return chillerODU.Series;
                }
            }

            return "";
        }

        /// <summary>
        /// Keeps, in mylist order, each model of the series that
        /// deviceDataManager.isChillerODUdataMatched accepts for the project.
        /// </summary>
        public List<ChillerOutdoorData> GetODUdataOfSeries(MyProject curProj, String seriesID)
        {
            List<ChillerOutdoorData> ret = new List<ChillerOutdoorData>();
            ChillerOutdoorData chiller = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                chiller = (ChillerOutdoorData)(mylist[i]);
                if (chiller.SeriesID == seriesID)
                {
                    if (MyAppConfig.deviceDataManager.isChillerODUdataMatched(curProj, chiller))
                    {
                        ret.Add(chiller);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// GetData stores Model trimmed, so an argument with leading or trailing spaces finds
        /// nothing and the method returns null.
        /// </summary>
        public ChillerOutdoorData GetDataByModel(string model)
        {
            ChillerOutdoorData chiller = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                chiller = (ChillerOutdoorData)(mylist[i]);
                if (chiller.Model == model)
                {
                    return chiller;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads deviceDataManager.ChillerOutdoorUnits.DataLists instead of this instance's mylist.
        /// It returns each distinct PowerVol of the series once, in first-seen order.
        /// </summary>
        public List<string> GetPowerVoltageOfODUsSeries(string sid)
        {
            List<string> ret = new List<string>();
            ChillerOutdoorData chillerODU;
            for (int i = 0; i < MyAppConfig.deviceDataManager.ChillerOutdoorUnits.DataLists.Count; i++)
            {
                chillerODU = (ChillerOutdoorData)MyAppConfig.deviceDataManager.ChillerOutdoorUnits.DataLists[i];
                if ((chillerODU.SeriesID == sid) && (!ret.Contains(chillerODU.PowerVol)))
                {
                    ret.Add(chillerODU.PowerVol);
                }
            }
            return ret;
        }

        /// <summary>
        /// Same scan as GetPowerVoltageOfODUsSeries, but it flattens each model's PowerHz list and
        /// drops repeated frequencies.
        /// </summary>
        public List<string> GetPowerHzOfODUsSeries(string sid)
        {
            List<string> ret = new List<string>();
            int i, j;
            ChillerOutdoorData chillerODU;
            for (i = 0; i < MyAppConfig.deviceDataManager.ChillerOutdoorUnits.DataLists.Count; i++)
            {
                chillerODU = (ChillerOutdoorData)MyAppConfig.deviceDataManager.ChillerOutdoorUnits.DataLists[i];
                if (chillerODU.SeriesID == sid)
                {
                    for (j = 0; j < chillerODU.PowerHz.Count; j++)
                    {
                        if (!ret.Contains(chillerODU.PowerHz[j]))
                        {
                            ret.Add(chillerODU.PowerHz[j]);
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the keys of the models that belong to the series and pass isMatchOK for the
        /// project, in the order mylist gives its keys.
        /// </summary>
        public List<string> GetModelIDsBySeries(MyProject curProj, ChillerODUseriesData series)
        {
            List<string> retIDs = new List<string>();
            foreach (string s in mylist.Keys)
            {
                if ((this[s].SeriesID == series.SeriesID) && (this[s].isMatchOK(curProj)))
                {
                    retIDs.Add(s);
                }
            }
            return retIDs;
        }

        public int GetMinQtyOfChillerODUs(MyProject curProj, ChillerODUseriesData series, double coolingcapacity, double heatingcapacity, double leavingwater, double envirinlet, double combination = 100)
        {
            /// 返回指定系列能满足指定冷/热量所需的室外机数量，仅限同一系列
            List<string> idlist = GetModelIDsBySeries(curProj , series);
            // maxC and maxH hold the corrected capacities of a single chosen model, not two
            // separate maxima.
            double maxC = 0, maxH = 0;
            ChillerOutdoorData chillerODU = null;
            double capOfC = 0, capOfH = 0;
            foreach (string id in idlist)
            {
                chillerODU = (ChillerOutdoorData)mylist[id];
                capOfC = chillerODU.GetCorrectedCoolingCapacity(leavingwater, envirinlet, combination);
                capOfH = chillerODU.GetCorrectedHeatingCapacity(leavingwater, envirinlet, combination);
                // A model replaces the current best when either its cooling or its heating is
                // larger, and both values are then taken from it. Example: a best of (100, 80)
                // followed by (90, 120) becomes (90, 120).
                if ((capOfC > maxC) || (capOfH > maxH))
                {
                    maxC = capOfC;
                    maxH = capOfH;
                }
            }

            // If no model matches, maxC is 0 and the cooling load does not set the count.
            // Example: a load of 250 with maxC 100 gives qty 2.5.
            double qty = 0;
            if (maxC > 0)
            {
                qty = coolingcapacity / maxC;
            }
            // Heating sets the count instead of cooling when it needs more units. Example: cooling
            // 250/100 = 2.5, heating 300/100 = 3.0, so qty becomes 3.0.
            if ((maxH > 0) && (qty < heatingcapacity/maxH))
            {
                qty = heatingcapacity / maxH;
            }
            // Any fractional part rounds up. Example: 2.5 becomes 3.5, and the cast below
            // truncates it to 3, while exactly 3.0 stays 3. When both loads are zero, or no model
            // matched, the result is 0.
            if (qty - ((int)qty) > 0)
            {
                qty += 1;
            }
            return (int)qty;
        }

        /// <summary>
        /// Returns model IDs with repeats, one entry per unit. Candidates come from every series in
        /// selecting and are sorted by rated cooling capacity. A large job takes one model repeated
        /// qty times, and any other job scores the combinations that CMN produces.
        /// </summary>
        public List<string> GetODUsIDbyTypeAndQty(MyProject curProj, List<AirConditionSelection.UI.SelectingODUTypeQtyData> selecting, double coolingCapacity, double heatingCapacity, double leavingWaterTemp, double envirInletWaterTemp, double combination = 100)
        {
            List<string> ret = new List<string>();
            // Negative loads become zero, so the later "> 0" tests simply skip that load.
            if (coolingCapacity < 0)
            {
                coolingCapacity = 0;
            }
            if (heatingCapacity < 0)
            {
                heatingCapacity = 0;
            }
            List<string> idlist = null;
            int qty = 0;
            int typeNum = selecting.Count;
            for (int i = 0; i < typeNum; i++)
            {
                // qty is the total unit count over all selected types, and every candidate
                // combination is built for this total.
                qty += selecting[i].Qty;
                idlist = GetModelIDsBySeries(curProj, selecting[i].Series);
                foreach (string s in idlist)
                {
                    ret.Add(s);
                }
            }
            int k = 0, n = 0;
            // Selection sort ascending by rated (uncorrected) CoolingCapacity, read through
            // deviceDataManager.ChillerOutdoorUnits. Example: [300, 100, 200] becomes [100, 300,
            // 200] at i = 0 and [100, 200, 300] at i = 1.
            for (int i = 0; i < ret.Count - 1; i++)
            {
                n = i;
                for (k = i + 1; k < ret.Count; k++)
                {
                    if (MyAppConfig.deviceDataManager.ChillerOutdoorUnits[ret[k]].CoolingCapacity < MyAppConfig.deviceDataManager.ChillerOutdoorUnits[ret[n]].CoolingCapacity)
                    {
                        n = k;
                    }
                }
                if (n != i)
                {
                    string m = ret[i];
                    ret[i] = ret[n];
                    ret[n] = m;
                }
            }
            ChillerOutdoorData chiller = null;
            // && binds tighter than ||, so this branch runs for one type with at least 10 units,
            // or for 20 or more candidates of any types.
            if ((typeNum == 1) && (qty >= 10) || (ret.Count >= 20)) 
            {
                double sumC = 0, sumH = 0;
                int i;
                /// For big amount of qty, use close first algorithm
                for (i = 0; i < ret.Count; i++)
                {
                    chiller = (ChillerOutdoorData)mylist[ret[i]];
                    sumC = chiller.GetCorrectedCoolingCapacity(leavingWaterTemp, envirInletWaterTemp, combination) * qty;
                    sumH = chiller.GetCorrectedHeatingCapacity(leavingWaterTemp, envirInletWaterTemp, combination) * qty;
                    bool isOK = true;
                    if ((coolingCapacity > 0) && (sumC > 0) && (coolingCapacity > sumC))
                    {
                        isOK = false;
                    }
                    if ((heatingCapacity > 0) && (sumH > 0) && (heatingCapacity > sumH))
                    {
                        isOK = false;
                    }
                    if (isOK)
                    {
                        break;
                    }
                }
                // No model meets the load, so fall back to the largest one. If ret is empty, i
                // becomes -1 and the list returned is empty.
                if (i >= ret.Count)
                {
                    i = ret.Count - 1;
                }
                List<string> lt = new List<string>();
                // The i >= 0 guard returns an empty list when there were no candidates. Otherwise
                // the same ID is added qty times.
                for (int j = 0; (i >= 0) && (j < qty); j++)
                {
                    lt.Add(ret[i]);
                }
                return lt;
            }

            // Two fixed buffers of 150 name/qty entries. tmpbuf receives each candidate and resBuf
            // keeps the best one, so a candidate may hold at most 150 entries.
            CMN.ResultItem[] tmpbuf = new CMN.ResultItem[150];
            int ii = 0;
            CMN.ResultItem[] resBuf = new CMN.ResultItem[150];                         
            int resCount = 0;
            int k1 = 0;
            // Every slot gets its own ResultItem before the search begins.
            for (k1 = 0; k1 < 150; k1++)
            {
                tmpbuf[k1] = new CMN.ResultItem();
                resBuf[k1] = new CMN.ResultItem();                
            }            
            // combin is built from the sorted candidate IDs and the total unit count.
            CMN combin = new CMN(ret, qty);
            // tmp_min, resCount, totalResC and totalTmpC describe the best candidate kept so far:
            // its surplus, entry count, corrected cooling total and size spread. dd_min and
            // qtyError_min are recomputed for each candidate.
            double dd_min = 9999999;
            double qtyError_min = 9999999;                        
            double tmp_min = 9999999;
            double totalC = 0, totalH = 0;
            double tmpC = 0;
            double totalTmpC = 99999;
            double totalResC = 0;
            // Each call fills tmpbuf[0..ii) with the names and unit counts of one candidate. The
            // loop ends when GetItem returns false.
            while (combin.GetItem(tmpbuf, ref ii))
            {
                // qtyLeft starts at each type's requested count and is reduced by the candidate's
                // units of that series. A candidate passes only if no type still has a positive
                // count. Example: asking for 2 of a series and getting 3 leaves -1, which still
                // passes.
                int[] qtyLeft = new int[selecting.Count];
                for (k1 = 0; k1 < selecting.Count; k1++)
                {
                    qtyLeft[k1] = selecting[k1].Qty;
                }
                totalC = 0;
                totalH = 0;
                tmpC = 99999;
                for (k1 = 0; k1 < ii; k1++)
                {
                    chiller = (ChillerOutdoorData)mylist[tmpbuf[k1].name];
                    for (int l = 0; l < selecting.Count; l++)
                    {
                        if (selecting[l].Series.SeriesID == chiller.SeriesID)
                        {
                            qtyLeft[l] -= tmpbuf[k1].qty;
                        }
                    }
                    totalC += chiller.GetCorrectedCoolingCapacity(leavingWaterTemp, envirInletWaterTemp, combination) * tmpbuf[k1].qty;
                    totalH += chiller.GetCorrectedHeatingCapacity(leavingWaterTemp, envirInletWaterTemp, combination) * tmpbuf[k1].qty;
                    // tmpC ends as the smallest rated cooling capacity among the candidate's
                    // models.
                    if (chiller.CoolingCapacity < tmpC)
                    {
                        tmpC = chiller.CoolingCapacity;
                    }
                }
                k1 = 0;
                for (; k1 < selecting.Count; k1++)
                {
                    if (qtyLeft[k1] > 0)
                    {
                        break;
                    }
                }
                if (k1 >= selecting.Count)
                {
                    // When both loads are positive, both corrected totals must reach their loads
                    // within 0.001. When only one load is positive, only that one is checked. A
                    // total of zero is never rejected here.
                    if ((coolingCapacity > 0) && (heatingCapacity > 0))
                    {
                        if ((coolingCapacity > 0) && (totalC > 0) && (totalC < coolingCapacity-0.001))
                        {
                            continue;
                        }
                        if ((heatingCapacity > 0) && (totalH > 0) && (totalH < heatingCapacity-0.001))
                        {
                            continue;
                        }
                    }
                    else if (coolingCapacity > 0)
                    {
                       if ((coolingCapacity > 0) && (totalC > 0) && (totalC < coolingCapacity - 0.001))
                        {
                            continue;
                        }
                    }
                    else if ((heatingCapacity > 0) && (heatingCapacity > 0) && (totalH > 0) && (totalH < heatingCapacity - 0.001))
                    {
                        continue;
                    }
                    // m adds up, once per entry rather than per unit, how far each model's rated
                    // cooling exceeds the smallest one in the candidate. Example: entries rated
                    // 100 and 150 give m = 50.
                    double m = 0;
                    for (k1 = 0; k1 < ii; k1++)
                    {
                        chiller = (ChillerOutdoorData)mylist[tmpbuf[k1].name];
                        m += (chiller.CoolingCapacity - tmpC);
                    }
                    // Surplus above the cooling load, or 0 when the load or the total is zero. The
                    // heating surplus below follows the same rule.
                    if ((coolingCapacity > 0) && (totalC > 0))
                    {
                        dd_min = totalC - coolingCapacity;
                    }
                    else
                    {
                        dd_min = 0;
                    }
                    if ((heatingCapacity > 0) && (totalH > 0))
                    {
                        qtyError_min = totalH - heatingCapacity;
                    }
                    else
                    {
                        qtyError_min = 0;
                    }
                    // Lower scores are better. b rates the kept candidate and a rates this one:
                    // surplus as a percent of the total load, plus 0.3 per entry, plus spread as a
                    // percent of corrected cooling. Before anything is kept, totalResC is 0, so
                    // 99999/0 is positive infinity and the first passing candidate with a finite
                    // score is kept. Example: load 1000, totalC 1100, two entries, m 50 gives 10 +
                    // 0.6 + 4.55 = 15.15.
                    double b = tmp_min/(coolingCapacity+heatingCapacity)*100 + resCount * 0.3 + totalTmpC/totalResC*100;
                    double a = (dd_min + qtyError_min) / (coolingCapacity + heatingCapacity) * 100  + ii * 0.3 + m/totalC*100;
                    // The comparison is strict, so on a tie the earlier candidate stays.
                    if (b > a)
                    {
                        for (k1 = 0; k1 < ii; k1++)
                        {
                            resBuf[k1] = tmpbuf[k1];
                        }
                        resCount = ii;
                        tmp_min = dd_min + qtyError_min;
                        totalResC = totalC;
                        totalTmpC = m;                        
                    }
                }
            }
            // ret is reused for the answer, and each kept entry is expanded into qty copies of its
            // name. The list is empty when no candidate passed.
            ret.Clear();
            if (resCount > 0)
            {
                for (ii = 0; ii < resCount; ii++)
                {
                    for (k1 = 0; k1 < resBuf[ii].qty; k1++)
                    {
                        ret.Add(resBuf[ii].name);
                    }
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// One outdoor model as read by GetData. A model with sub-unit IDs reports most ratings as sums
    /// over the sub-units' own stored fields.
    /// </summary>
    public class ChillerOutdoorData
    {
        public string ID;
        public string Model;
        public string Series;
        public string SeriesID;
        /// <summary>
        /// Taken from the series row during GetData, and false until then.
        /// </summary>
        public bool Available = false;
        public string Refriherant;
        public bool isWaterCooled = false;
        public bool isHeatPump = false;

        /// <summary>
        /// These private ratings come from ChillerODUdetail and are only set when ID is not "/".
        /// They stay 0 for combined models, whose public properties sum the sub-units instead.
        /// </summary>
        private double coolingcapa = 0;
        private double coolingpowerinput = 0;
        private double coolingcur = 0;

        private double heatingcapa = 0;
        private double heatingpowerinput = 0;
        private double heatingcur = 0;

        private double maxinputcur = 0;
        private double maxruncur = 0;
        private double refcharged = 0;

        private string size;
        private string weight;
        private double waterflow = 0;

        public string PowerType;
        /// <summary>
        /// PowerHz and SubUnitsIDs are null until GetData reaches them. Every rating property reads
        /// SubUnitsIDs.Count, so those properties need a successful GetData first.
        /// </summary>
        public List<string> PowerHz = null;
        public string PowerVol;
        public List<string> SubUnitsIDs = null;
        public string PictureFile;
        
        /// <summary>
        /// Holds the helper passed to the last GetData call.
        /// </summary>
        private MySQLiteDbHelper database = null;

        /// <summary>
        /// With any sub-units, this sums each sub-unit's stored coolingcapa field, so a sub-unit's
        /// own sub-units are not expanded. Example: sub-units of 100 and 120 give 220. The other
        /// summed ratings below follow the same rule with their own fields.
        /// </summary>
        public double CoolingCapacity
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    double tmp = 0;
                    for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                    {
                        tmp += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]].coolingcapa;
                    }
                    return tmp;
                }
                else
                {
                    return this.coolingcapa;
                }
            }
        }

        public double CoolingPowerInput
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    double tmp = 0;
                    for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                    {
                        tmp += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]].coolingpowerinput;
                    }
                    return tmp;
                }
                else
                {
                    return this.coolingpowerinput;
                }
            }
        }

        public double CoolingCurrent
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    double tmp = 0;
                    for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                    {
                        tmp += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]].coolingcur;
                    }
                    return tmp;
                }
                else
                {
                    return this.coolingcur;
                }
            }
        }

        public double HeatingCapacity
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    double tmp = 0;
                    for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                    {
                        tmp += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]].heatingcapa;
                    }
                    return tmp;
                }
                else
                {
                    return this.heatingcapa;
                }
            }
        }

        public double HeatingPowerInput
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    double tmp = 0;
                    for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                    {
                        tmp += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]].heatingpowerinput;
                    }
                    return tmp;
                }
                else
                {
                    return this.heatingpowerinput;
                }
            }
        }

        public double HeatingCurrent
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    double tmp = 0;
                    for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                    {
                        tmp += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]].heatingcur;
                    }
                    return tmp;
                }
                else
                {
                    return this.heatingcur;
                }
            }
        }

        public double MaxInputCurrent
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    double tmp = 0;
                    for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                    {
                        tmp += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]].maxinputcur;
                    }
                    return tmp;
                }
                else
                {
                    return this.maxinputcur;
                }
            }
        }

        public double MaxRunCurrent
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    double tmp = 0;
                    for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                    {
                        tmp += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]].maxruncur;
                    }
                    return tmp;
                }
                else
                {
                    return this.maxruncur;
                }
            }
        }

        public double RefCharged
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    double tmp = 0;
                    for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                    {
                        tmp += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]].refcharged;
                    }
                    return tmp;
                }
                else
                {
                    return this.refcharged;
                }
            }
        }
        /// <summary>
        /// Returns "/" only for more than one sub-unit. With exactly one sub-unit, the model's own
        /// size value is returned.
        /// </summary>
        public string Size
        {
            get
            {
                if(this.SubUnitsIDs.Count > 1)
                {
                    return "/";
                }
                else
                {
                    return this.size;
                }
            }
        }
        /// <summary>
        /// Unlike Size, this returns "/" as soon as one sub-unit is listed.
        /// </summary>
        public string Weight
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    return "/";
                }
                else
                {
                    return this.weight;
                }
            }
        }
        public double RatedWaterFlow
        {
            get
            {
                if (this.SubUnitsIDs.Count > 0)
                {
                    double tmp  = 0;
                    for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                    {
                        tmp += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]].waterflow;
                    }
                    return tmp;
                }
                else
                {
                    return this.waterflow;
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call, resolving every ID through
        /// deviceDataManager.ChillerOutdoorUnits. It is empty for a model without sub-units.
        /// </summary>
        public List<ChillerOutdoorData> SubUnits
        {
            get
            {
                List<ChillerOutdoorData> sub = new List<ChillerOutdoorData>();
                ChillerOutdoorData tmp = null;
                for (int i = 0; i < this.SubUnitsIDs.Count; i++)
                {
                    tmp = MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[i]];
                    sub.Add(tmp);
                }
                return sub;
            }
        }

        /// <summary>
        /// Runs three queries in order: model/power, then detail (skipped for combined models),
        /// then series. It returns false on a null database, a blank model or any missing row.
        /// Fields set before a failure keep their values.
        /// </summary>
        public bool GetData( string model, MySQLiteDbHelper db)
        {
            this.database = db;
            // Trim on a null model would throw, so callers must pass a string.
            this.Model = model.Trim();
            if ((this.database == null) || (this.Model.Length == 0))
            {
                return false;
            }
            // Doubling single quotes keeps a name containing an apostrophe inside one SQL string
            // literal.
            string sqlstr = "select * from [ChillerODUmodelPower] where Model='" + this.Model.Replace("'", "''") + "'";
            DataSet ds = this.database.QuerySQL(sqlstr);
            // Only the first returned row is read.
            if ((ds == null) || (ds.Tables[0].Rows.Count == 0))
            {
                return false;
            }
            this.ID = ExtractFromDataset.GetString(ds, 0, "DataID", "");
            this.PowerType = ExtractFromDataset.GetString(ds, 0, "PowerType", "");
            this.PowerHz = ExtractFromDataset.GetListString(ds, 0, "PowerHz", '|');
            this.PowerVol = ExtractFromDataset.GetString(ds, 0, "PowerVol", "");
            // Sub-unit IDs come from the comma-separated Combinations column.
            this.SubUnitsIDs = ExtractFromDataset.GetListString(ds, 0, "Combinations", ',');
            this.PictureFile = ExtractFromDataset.GetString(ds, 0, "PictureFile", "");

            // An ID of "/" marks a combined model. Its series is fixed, the detail table is
            // skipped, and each sub-unit code is replaced by the entry at the same index in
            // before. Example: "B" is at index 1 in after, so it becomes "CI0247AANE". A code
            // missing from after gives index -1, and the lookup then throws
            // ArgumentOutOfRangeException.
            if (this.ID == "/")
            {
                this.SeriesID = "Air-cooled.Screw";
                List<string> before = new List<string>(new string[] { "CI0247AAND", "CI0247AANE", "CI0300AAND", "CI0300AANE", "CI0353AAND", "CI0353AANE", "CI0400AAND", "CI0400AANE" });
                List<string> after = new List<string>(new string[] { "A", "B", "C", "D", "E", "F", "G", "H" });
                int i;
                for (i = 0; i < this.SubUnitsIDs.Count; i++)
                {
                    this.SubUnitsIDs[i] = before[after.IndexOf(this.SubUnitsIDs[i])];
                }
            }
            else
            {
                sqlstr = "select * from [ChillerODUdetail] where DataID='" + this.ID.Replace("'", "''") + "'";
                ds = this.database.QuerySQL(sqlstr);
                if ((ds == null) || (ds.Tables[0].Rows.Count == 0))
                {
                    return false;
                }
                this.SeriesID = ExtractFromDataset.GetString(ds, 0, "SeriesID", "");

                this.coolingcapa = ExtractFromDataset.GetDouble(ds, 0, "CoolingCapacity", 0);
                this.coolingpowerinput = ExtractFromDataset.GetDouble(ds, 0, "CoolingPowerInput", 0);
                this.coolingcur = ExtractFromDataset.GetDouble(ds, 0, "CoolingCurrent", 0);

                this.heatingcapa = ExtractFromDataset.GetDouble(ds, 0, "HeatingCapacity", 0);
                this.heatingpowerinput = ExtractFromDataset.GetDouble(ds, 0, "HeatingPowerInput", 0);
                this.heatingcur = ExtractFromDataset.GetDouble(ds, 0, "HeatingCurrent", 0);

                this.maxinputcur = ExtractFromDataset.GetDouble(ds, 0, "MaxInputCurrent", 0);
                this.maxruncur = ExtractFromDataset.GetDouble(ds, 0, "MaxRunCurrent", 0);
                this.refcharged = ExtractFromDataset.GetDouble(ds, 0, "RefCharged", 0);

                this.size = ExtractFromDataset.GetString(ds, 0, "Size", "");
                this.weight = ExtractFromDataset.GetString(ds, 0, "Weight", "");
                this.waterflow = ExtractFromDataset.GetDouble(ds, 0, "WaterFlow", 0);
            }
            // The series row is read for both single and combined models.
            sqlstr = "select * from [ChillerODUseries] where SeriesID='" + this.SeriesID.Replace("'", "''") + "'";            
            ds = this.database.QuerySQL(sqlstr);
            if ((ds == null) || (ds.Tables[0].Rows.Count == 0))
            {
                return false;
            }
            // Series holds translated text, so GetOutdoorSeriesName returns the translated name.
            this.Series = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataset.GetString(ds, 0, "SeriesName", ""));
            this.Available = ExtractFromDataset.GetBoolean(ds, 0, "Available", true);            
            this.Refriherant = ExtractFromDataset.GetString(ds, 0, "Refrigerant", "");
            this.isWaterCooled = ExtractFromDataset.GetBoolean(ds, 0, "isWaterCooled", true);
            this.isHeatPump = ExtractFromDataset.GetBoolean(ds, 0, "isHeatPump", true);

            ds.Dispose();
            return true;
        }

        public override string ToString()
        {
            return this.Model;
        }

        /// <summary>
        /// Tests each project setting in turn and returns false at the first mismatch. A project
        /// whose FirstSeries is "MRV/Multi" rejects every chiller.
        /// </summary>
        public bool isMatchOK(MyProject curProj)
        {
            if (curProj.FirstSeries == "MRV/Multi")
            {
                return false;
            }
            // The cooling type code is 2 for water-cooled and 1 otherwise, and the project's
            // CooledType must contain it. The unit type code below uses the same 1/2 scheme for
            // isHeatPump.
            int t = 1;
            if (isWaterCooled){
                t = 2;
            }
            if (!curProj.CooledType.Contains(t))
            {
                return false;
            }
            if (!curProj.WaterRefrigerant.Contains(this.Refriherant))
            {
                return false;
            }
            int u = 1;
            if (isHeatPump)
            {
                u = 2;
            }
            if (!curProj.WaterUnitType.Contains(u))
            {
                return false;
            }
            // The direction of the two power checks differs: the unit's PowerHz list must contain
            // the project's frequency, while the project's voltage list must contain the unit's
            // PowerVol.
            if (!this.PowerHz.Contains(curProj.WaterPowerHz))
            {
                return false;
            }
            if (!curProj.WaterPowerVoltage.Contains(this.PowerVol))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// With more than one sub-unit, the result is the sum of each sub-unit's own corrected
        /// capacity, and combination is passed on unchanged. Otherwise the SeriesID selects the
        /// rule, and a series not listed here gives 0.
        /// </summary>
        public double GetCorrectedCoolingCapacity(double leavingwaterTemp, double envirinletTemp, double combination = 100)
        {
            double ret = 0;
            if (this.SubUnitsIDs.Count > 1)
            {
                int k = 0;
                for (k = 0; k < this.SubUnitsIDs.Count; k++)
                {
                    ret += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[k]].GetCorrectedCoolingCapacity(leavingwaterTemp, envirinletTemp, combination);
                }
                return ret;
            }
            double ratio = 1;
            switch (this.SeriesID)
            {
                // Ratio series scale the rated CoolingCapacity. Table series ask
                // ChillerODUsCoolingCapacity for this model and combination. The remaining series
                // return the rated value unchanged.
                case "Air-cooled.OilFreeCentrifugal":
                    ratio = MyAppConfig.deviceDataManager.ChillerAirCooledOFCCapacityCorrected.GetRatio(leavingwaterTemp, envirinletTemp);
                    ret = ratio * this.CoolingCapacity;
                    break;
                case "Air-cooled.Screw":
                    ret = MyAppConfig.deviceDataManager.ChillerODUsCoolingCapacity.GetCapacity(this.Model, combination, leavingwaterTemp, envirinletTemp);
                    break;
                case "Air-cooled.Modular.R410A":
                    ret = this.CoolingCapacity;
                    break;
                case "Air-cooled.Modular.R22":
                    ret = MyAppConfig.deviceDataManager.ChillerODUsCoolingCapacity.GetCapacity(this.Model, combination, leavingwaterTemp, envirinletTemp);
                    break;
                case "Air-cooled.Mini":
                    ret = MyAppConfig.deviceDataManager.ChillerODUsCoolingCapacity.GetCapacity(this.Model, combination, leavingwaterTemp, envirinletTemp);
                    break;
                case "Water-cooled.OilFreeCentrifugal":
                    ratio = MyAppConfig.deviceDataManager.ChillerOFCvarCapacity.GetRatio(leavingwaterTemp, envirinletTemp);
                    ret = this.CoolingCapacity * ratio;
                    break;
                case "Water-cooled.BigCapacity.OilFreeCentrifugal":
                    ratio = MyAppConfig.deviceDataManager.ChillerOFCvarCapacity.GetRatio(leavingwaterTemp, envirinletTemp);
                    ret = this.CoolingCapacity * ratio;
                    break;
                case "Water-cooled.Screw.R22":
                    ret = this.CoolingCapacity;
                    break;
                case "Water-cooled.Screw.R134A":
                    ret = this.CoolingCapacity;
                    break;
                case "Water-cooled.Modular.OilFreeCentrifugal":
                    ratio = MyAppConfig.deviceDataManager.ChillerModulerOFCcapacityCorrected.GetRatio(leavingwaterTemp, envirinletTemp);
                    ret = this.CoolingCapacity * ratio;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Mirrors GetCorrectedCoolingCapacity using heating ratings and
        /// ChillerODUsHeatingCapacity. A series not listed here gives 0.
        /// </summary>
        public double GetCorrectedHeatingCapacity(double leavingwaterTemp, double envirinletTemp, double combination = 100)
        {
            double ret = 0;
            if (this.SubUnitsIDs.Count > 1)
            {
                int k = 0;
                for (k = 0; k < this.SubUnitsIDs.Count; k++)
                {
                    ret += MyAppConfig.deviceDataManager.ChillerOutdoorUnits[this.SubUnitsIDs[k]].GetCorrectedHeatingCapacity(leavingwaterTemp, envirinletTemp, combination);
                }
                return ret;
            }
            double ratio = 1;
            switch (this.SeriesID)
            {
                case "Air-cooled.OilFreeCentrifugal":
                    ratio = MyAppConfig.deviceDataManager.ChillerAirCooledOFCCapacityCorrected.GetRatio(leavingwaterTemp, envirinletTemp);
                    ret = ratio * this.HeatingCapacity;
                    break;
                case "Air-cooled.Screw":
                    ret = MyAppConfig.deviceDataManager.ChillerODUsHeatingCapacity.GetCapacity(this.Model, combination, leavingwaterTemp, envirinletTemp);
                    break;
                case "Air-cooled.Modular.R410A":
                    ret = this.HeatingCapacity;
                    break;
                case "Air-cooled.Modular.R22":
                    ret = MyAppConfig.deviceDataManager.ChillerODUsHeatingCapacity.GetCapacity(this.Model, combination, leavingwaterTemp, envirinletTemp);
                    break;
                case "Air-cooled.Mini":
                    ret = MyAppConfig.deviceDataManager.ChillerODUsHeatingCapacity.GetCapacity(this.Model, combination, leavingwaterTemp, envirinletTemp);
                    break;
                case "Water-cooled.OilFreeCentrifugal":
                    ratio = MyAppConfig.deviceDataManager.ChillerOFCvarCapacity.GetRatio(leavingwaterTemp, envirinletTemp);
                    ret = this.HeatingCapacity * ratio;
                    break;
                case "Water-cooled.BigCapacity.OilFreeCentrifugal":
                    ratio = MyAppConfig.deviceDataManager.ChillerOFCvarCapacity.GetRatio(leavingwaterTemp, envirinletTemp);
                    ret = this.HeatingCapacity * ratio;
                    break;
                case "Water-cooled.Screw.R22":
                    ret = this.HeatingCapacity;
                    break;
                case "Water-cooled.Screw.R134A":
                    ret = this.HeatingCapacity;
                    break;
                case "Water-cooled.Modular.OilFreeCentrifugal":
                    ratio = MyAppConfig.deviceDataManager.ChillerModulerOFCcapacityCorrected.GetRatio(leavingwaterTemp, envirinletTemp);
                    ret = this.HeatingCapacity * ratio;
                    break;
            }
            return ret;
        }
    }
}
