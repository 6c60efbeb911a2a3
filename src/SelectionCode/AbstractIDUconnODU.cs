/*
 * Checks whether a set of indoor units can be connected to one outdoor unit. The indoor list and
 * candidate ratios come either from UI controls or from lists the caller supplies. Capacity sums
 * look up each indoor unit's catalogue entry by ModelID in MyAppConfig.deviceDataManager. The
 * combination methods turn those sums into a percentage of the outdoor rating, and the IsOK
 * methods compare that percentage with the series limits. CheckConnIsOK runs these checks in a
 * fixed order, appends localized messages to the caller's error string and returns the overall
 * verdict.
 */
using System;
using System.Collections.Generic;

using MyControls;
using System.Windows.Forms;
using MyCommonTools;


//******************************************************
// 类说明：选型控件中界面的一些公共操作以及一些公共的数据保存
//******************************************************

namespace SelectionCode
{
    public class AbstractIDUconnODU
    {
        //odu数组
        protected OutdoorUnitData odu;

        //idu数组
        protected List<ProjectIDUsData> idus;

        //可选CB
        protected List<double> combinations;

        /// <summary>
        /// 构造函数，需要odu对象，listbox，combobox控件对象
        /// </summary>
        /// <param name="odu">outdoor unit对象，里面储存着名字，容量等属性</param>
        /// <param name="lb">Indoor number control</param>
        /// <param name="comb">Combination control</param>
        public AbstractIDUconnODU(OutdoorUnitData odu, MyListBox lb, ComboBox comb)
        {
            this.odu = odu;
            this.idus = new List<ProjectIDUsData>();
            // Each item must be a MyListBoxItem whose Title holds a ProjectIDUsData, or the casts
            // throw; the list box order is kept.
            for (int i = 0; i < lb.Items.Count; i++)
                this.idus.Add((ProjectIDUsData)((MyListBoxItem)lb.Items[i]).Title);
            this.combinations = new List<double>();
            for (int i = 0; i < comb.Items.Count; i++)
                combinations.Add( Convert.ToDouble(comb.Items[i].ToString()));
        }
        
        public AbstractIDUconnODU(OutdoorUnitData odu, List<ProjectIDUsData> idus, List<double> combinations)
        {
            // The lists are stored by reference, so later changes the caller makes to them are
            // seen by every check here.
            this.odu = odu;
            this.idus = idus;
            this.combinations = combinations;
        }
        //*******************************************
        // 获取室内机的制冷标称容量的和（也就是理论容量的和）
        //*******************************************
        public virtual double GetSumCoolingCapacityOfIDUs(bool useHorsePower=false)
        {
            // A null or empty indoor list gives 0, which the combination methods then turn into a
            // ratio of 0.
            if (this.idus == null || idus.Count == 0)
                return 0;
            double sum = 0;
            for (int i = 0; i < idus.Count; i++)
            {
                // Each ModelID is used as a key into the catalogue IndoorUnits; horsepower mode
                // sums CapacityHP, otherwise rated cooling kW.
                if (useHorsePower)//计算制冷匹数
                    sum += MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID].CapacityHP;
                else //计算制冷标称容量，单位kW
                {
                    sum += MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID].StdCoolingCapacity;
                }
            }
            return sum;
        }
        //Get actual capacity
        public virtual double GetActualSumCoolingCapacityOfIDUs()
        {
            if (this.idus == null || idus.Count == 0)
                return 0;
            double sum = 0;
            for (int i = 0; i < idus.Count; i++)
            {
                // Sums the value kept on each project indoor unit instead of looking it up in the
                // catalogue.
                sum += idus[i].ActualCoolingCapacity;
            }
            return sum;
        }
        //计算室内机制热标称容量（理论容量）
        public virtual double GetSumHeatingCapacityOfIDUs(bool useHorsePower = false)
        {
            if (this.idus == null || idus.Count == 0)
                return 0;
            double sum = 0;
            for (int i = 0; i < idus.Count; i++)
            {
                // The horsepower branch reads the same CapacityHP as the cooling sum, so both sums
                // agree in horsepower mode.
                if (useHorsePower)
                    sum += MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID].CapacityHP;
                else
                {
                    sum += MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID].StdHeatingCapacity;
                }
            }

            return sum;
        }
        //获取制热实际容量
        public virtual double GetActualSumHeatingCapacityOfIDUs()
        {
            if (this.idus == null || idus.Count == 0)
                return 0;
            double sum = 0;
            for (int i = 0; i < idus.Count; i++)
            {
                sum += idus[i].ActualHeatingCapacity;
            }
            return sum;
        }


        //按照实际室内机制冷标称容量的和计算combination CB（理论总容量/室外机额定制冷量）
        public virtual double GetActualCoolingCombination(bool useHorsePower = false)
        {
            double result = 0;
            if (useHorsePower)
                result = GetSumCoolingCapacityOfIDUs(useHorsePower) / this.odu.CapacityHP;
            else
                result = GetSumCoolingCapacityOfIDUs(useHorsePower) / this.odu.StdCoolingCapacity;
            // Converts the ratio to a percentage rounded half up to one decimal: 22.4 over 20
            // gives 1.12, then 1120.5, truncated to 1120, returned as 112.0; a ratio of 1.23456
            // gives 123.5.
            result = (int)(result * 1000 + 0.5) / 10.0;
            return result;
        }
        //计算室内机在额定制热工况下的总容量CB
        public virtual double GetActualHeatingCombination(bool useHorsePower = false)
        {
            double result = 0;
            if (useHorsePower)
                result = GetSumHeatingCapacityOfIDUs(useHorsePower) / this.odu.CapacityHP;
            else
                result = GetSumHeatingCapacityOfIDUs(useHorsePower) / this.odu.StdHeatingCapacity;
            // Same rounding as the cooling combination, here against the outdoor unit's heating
            // rating or HP.
            result = (int)(result * 1000 + 0.5) / 10.0;
            return result;
        }
        //判断室内机制冷组合节比是否OK
        public virtual bool CoolingCombinationIsOK(bool useHorsePower = false)
        {
            // Both cooling and heating checks read their limits from ODUheatingHeader for the
            // outdoor series. The last element is the lower bound and the first is the upper, so
            // the list must run from high to low on the same percentage scale; an empty list makes
            // the indexing throw.
            List<double> cbs = MyAppConfig.deviceDataManager.ODUheatingHeader[this.odu.SeriesID].Combinations;
            // Both bounds are exclusive: with limits 130 down to 50, 112.0 passes while exactly
            // 50.0 or 130.0 fails because of the 0.0001 margin.
            double act_comb = GetActualCoolingCombination(useHorsePower);  //实际总容量占室外机总容量的比值
            //如果实际的CB超过规定范围  默认返回false
            if (act_comb < cbs[cbs.Count - 1] + 0.0001 || act_comb + 0.0001 > cbs[0])
                return false;
            return true;
        }
        //判断室内机制热组合节比是不是OK
        public virtual bool HeatingCombinationIsOK(bool useHorsePower = false)
        {
            List<double> cbs = MyAppConfig.deviceDataManager.ODUheatingHeader[this.odu.SeriesID].Combinations;
            double act_comb = GetActualHeatingCombination(useHorsePower);
            // Same exclusive bounds as the cooling check.
            if (act_comb < cbs[cbs.Count - 1] + 0.0001 || act_comb + 0.0001 > cbs[0])
                return false;
            return true;
        }
        //判断室内机制冷的最大组合节比是不是OK
        public virtual bool CoolingMaxCombinationIsOK(int maxcomb, bool useHorsePower = false)
        {
            // The margin lets a combination equal to maxcomb pass; with maxcomb 130, 130.0 passes
            // and 130.1 fails.
            if (GetActualCoolingCombination(useHorsePower) > maxcomb + 0.0001)
                return false;
            return true;
        }
        //判断室内机制热 最大组合节比是否ok
        public virtual bool HeatingMaxCombinationIsOK(int maxcomb, bool useHorsePower = false)
        {
            if (GetActualHeatingCombination(useHorsePower) > maxcomb + 0.0001)
                return false;
            return true;
        }
        //检查室外机连接室内机数量是否OK
        public virtual bool IDUsQtyIsOK()
        {
            // Both limits are inclusive: with a range of 2 to 8, counts 2 and 8 pass while 1 or 9
            // fail.
            if (this.idus.Count < odu.MinIDUsLinked || this.idus.Count > odu.MaxIDUsLinked)
                return false;
            return true;
        }
        //检查新风面积比是否OK
        public virtual bool FreshAirIsOK(ref string ErrorInfo)
        {
            //计算所有室内机的总理论容量 
            double sum = 0;
            //计算所有新风机的总理论容量
            double sum_fresh = 0;
            // Only rated cooling capacity is used here, whatever the selection type. The rules run
            // in order, and the first one that fails appends its message and returns, so each call
            // adds at most one fresh air message.
            int FreshAirQty = 0;
            for (int i = 0; i < idus.Count; i++)
            {
                sum += MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID].StdCoolingCapacity;

                // Fresh air units are recognised by "FreshAir" in the ModelID, and their capacity
                // counts toward both totals.
                if (idus[i].ModelID.Contains("FreshAir"))
                {
                    sum_fresh += MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID].StdCoolingCapacity;
                    FreshAirQty++;
                }
            }
            // 如果室内机没有新风机 返回true
            if (sum_fresh == 0)
                return true;
            //如果超过一个新风机 返回false
            if (FreshAirQty > 1)
            {
                ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.FreshAir.Above1set");
                return false;
            }
            //计算总的室内机的总理论制冷容量和室外机的额定制冷量的比值
            double comb = sum / odu.StdCoolingCapacity;
            //计算所有新风机占总的室内机的比值
            double freshAir = (sum_fresh) / sum;
            //如果比值超过规定范围  返回false
            if (comb < 0.8 || comb > 1.0)
            {
                // Reached when the fraction is outside 0.8 to 1.0 inclusive; this is a plain
                // ratio, not a percentage, e.g. 20 kW on a 22.4 kW unit gives 0.89 and passes.
                ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.FreshAir.Above80-100%");
                return false;
            }
            //如果比值超过规定范围
            if (freshAir > 0.3)
            {
                // Reached when fresh air exceeds 30% of the total: 7 kW of 20 kW is 0.35 and
                // fails, while 5 kW is 0.25 and passes.
                ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.FreshAir.Above30%");
                return false;
            }
            return true;
        }
        //判断是否是特殊连接，否，返回false直接以后续流程计算连接节比;是，返回true，判断连接节比是否符合
        public virtual bool isSpecialConn()
        {
            // The match test is left entirely to the IduConnOdu table, given the current unit and
            // indoor list.
            if (MyAppConfig.deviceDataManager.IduConnOdu.isMatched(this.odu, this.idus))
                return true;
            return false;
        }
        //检查室内机和室外机连通组合是不是超规格
        public virtual bool CheckConnIsOK(ref string ErrorInfo, int maxcomb, int selectionType = 1)
        {
            // bl gathers the verdict, so later checks still run and append their messages after an
            // earlier failure.
            bool bl = true;
            // Set when any inspected indoor unit's family contains "AHU"; it turns on the 50 to
            // 100 range check below.
            bool ahu = false;
            //处理Super match
            if (this.odu.SeriesID.Contains("SuperMatch"))
            {
                // SuperMatch series skip every other check; the result comes only from the cooling
                // match table over the indoor units' catalogue entries.
                List<IndoorUnitData> inds = new List<IndoorUnitData>();
                for (int i = 0; i < this.idus.Count; i++)
                {
                    inds.Add(MyAppConfig.deviceDataManager.IndoorUnits[this.idus[i].ModelID]);
                }
                if (MyAppConfig.deviceDataManager.CoolingMatchTable.isMatchOK(this.odu, inds))
                    return true;
                else
                {
                    ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.SuperMatch.NotMatch");
                    return false;
                }
            }

            //检查所有的室内机所连接的室外机系列ID 是不是跟当前室外机的系列ID一致
            for (int i = 0; i < this.idus.Count; i++)
            {
                // A null or temporary indoor unit ends the whole check at once, before any
                // combination message is added.
                if (this.idus[i] == null || this.idus[i].isTemp == true)
                {
                    bl = false;
                    ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.PipingDraw.PipingError.ContainTempIDU");
                    return false;
                }
                //检查所有的室内机是不是能连接AHU
                if (MyAppConfig.deviceDataManager.IndoorUnits[this.idus[i].ModelID].FamilyID.Contains("AHU"))
                    ahu = true;
                //如果当前的室内机列表中的室内机的连接ODU系列ID不含当前室外机ID
                if (!MyAppConfig.deviceDataManager.IndoorUnits[this.idus[i].ModelID].ConnectingODUseriesID.Contains(this.odu.SeriesID))
                {
                    //将室内机和室外机的连接标志置为false
                    bl = false;
                    ErrorInfo = ErrorInfo + this.idus[i].Model + MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.IDUcanNotLinkODU")
                                + this.odu.Model + "! ";
                    // Only the first incompatible unit is reported, and the break leaves later
                    // units unchecked for temporary status and for the AHU flag.
                    break;
                }
                //如果当前的室内机列表中的室内机的型号含有有"_AHU"并且当前选择的室外机不协作AHU
                if (MyAppConfig.deviceDataManager.IndoorUnits[this.idus[i].ModelID].FamilyID.Contains("_AHU")
                    && this.odu.AHUavailable == false)
                {
                    bl = false;
                    ErrorInfo = ErrorInfo + this.idus[i].Model + MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.IDUcanNotLinkODU")
                                + this.odu.Model + "! ";
                    break;
                }
            }

            // selectionType 1 runs the cooling checks, 2 the heating checks and 3 both, and any
            // other value skips them. These range checks use horsepower.
            if (selectionType == 3 || selectionType == 1)
            {
                //检查制冷组合比是不是OK
                if (!CoolingCombinationIsOK(true))
                {
                    bl = false;//实际室内机总容量占室外机总容量的比值
                    List<double> lst = MyAppConfig.deviceDataManager.ODUheatingHeader[this.odu.SeriesID].Combinations;
                    ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.CoolingCombination.Invalid")
                        + "(" + lst[lst.Count - 1].ToString() + "<(HP/HP)<" + lst[0].ToString() + ")";

                }
            }

            if (ahu)
            {
                //计算室内机总理论制冷容量占室外机额定制冷量的比值
                double comb = GetActualCoolingCombination(true);
                // Within the 0.0001 margin both ends pass, so 50.0 and 100.0 are accepted.
                if (comb < 49.9999 || comb > 100.0001)
                {
                    bl = false;
                    //组合节比超标计算50<(HP/HP)<100 ！
                    ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.CoolingCombination.Invalid") + "(50<(HP/HP)<100) ";
                }
            }
            //检查制热组合比是不是OK
            if (selectionType == 3 || selectionType == 2)
            {
                if (!HeatingCombinationIsOK(true))
                {
                    bl = false;
                    List<double> lst = MyAppConfig.deviceDataManager.ODUheatingHeader[this.odu.SeriesID].Combinations;
                    ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.HeatingCombination.Invalid")
                            + "(" + lst[lst.Count - 1].ToString() + "<(HP/HP)<" + lst[0].ToString() + ") ";
                }
            }
            if (selectionType == 3 || selectionType == 1)
            {
                // The maximum checks use rated capacity rather than horsepower, so their result
                // can differ from the HP range check above.
                if (!CoolingMaxCombinationIsOK(maxcomb, false))
                {
                    //制冷组合节比超标错误
                    ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.CoolingCombination.MaxError") + " ";
                    bl = false;
                }
            }
            if (selectionType == 3 || selectionType == 2)
            {
                if (!HeatingMaxCombinationIsOK(maxcomb, false))
                {
                    ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.HeatingCombination.MaxError") + " ";
                    bl = false;
                }
            }
            // For a special outdoor model, a matching special connection that passed every earlier
            // check returns true here and skips the quantity, fresh air and 130% checks. If it
            // failed earlier, the method continues so those messages are added too.
            if (MyAppConfig.deviceDataManager.IduConnOdu.isSpecODU(this.odu.ModelID))
            {
                if (isSpecialConn() && bl == true)
                    return true;
            }
            //检查室外机所链接室内机的数量是不是满足规格
            if (!IDUsQtyIsOK())
            {
                bl = false;
                ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.IDUsQtyError")
                    + "(" + this.odu.MinIDUsLinked.ToString() + "," + this.odu.MaxIDUsLinked.ToString() + ")! ";
            }
            // 检查Fresh air  是不去满足要求
            if (!FreshAirIsOK(ref ErrorInfo))
            {
                // FreshAirIsOK writes its own message, so only the verdict is updated here.
                bl = false;
            }
            if (selectionType == 3 || selectionType == 1)
            {
                //组合节比超过130 提示需要另一台室外机
                if (GetActualCoolingCombination() > 130)
                {
                    // Going over 130% of rated cooling capacity only adds a notice and leaves bl
                    // unchanged, so the call can still return true.
                    ErrorInfo += MyAppConfig.LanguagesManager.GetLanguageString("Message.ODUsDetail.ConnectionError.NeedAnotherODU");
                }
            }
            return bl;
        }



       
        //连接节比都符合要求返会为true，否则返回false
        private bool SuperMatchConnOK(ref string ErrorInfo)
        {
            // Builds the same catalogue list as the SuperMatch branch of CheckConnIsOK, but adds
            // no message to ErrorInfo.
            List<IndoorUnitData> inds = new List<IndoorUnitData>();
            for (int i = 0; i < idus.Count; i++)
            {
                inds.Add(MyAppConfig.deviceDataManager.IndoorUnits[idus[i].ModelID]);
            }
            return MyAppConfig.deviceDataManager.CoolingMatchTable.isMatchOK(this.odu, inds);
        }
    }
}
