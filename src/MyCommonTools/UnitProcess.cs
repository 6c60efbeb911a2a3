using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MyCommonTools
{
    /// <summary>
    /// 单位转换
    /// </summary>
    public class UnitProcess
    {
        /// <summary>
        /// Each unit-name array is indexed by its configuration code minus one, so code 1 is the
        /// internal unit and the array order must match the codes that the conversion switches
        /// below use.
        /// </summary>
        string[] TemperatureStr = new string[] { "°C", "°F" };
        string[] CapacityStr = new string[] { "kW", "Btu/h", "W", "Kal/h", "TR" };
        string[] AirflowStr = new string[] { "m³/h", "m³/min", "m³/s", "L/m", "CFM", "L/s" };
        string[] PipeDiaStr = new string[] { "mm", "inch" };
        string[] WeightStr = new string[] { "Kg", "Lb.", "oz" };
        string[] LengthStr = new string[] { "m", "ft." };
        string[] DimensionsStr = new string[] { "mm", "inch" };
        string[] WaterUnitStr = new string[] { "L/min", "L/s", "GPM" };
        string[] AreaUnitStr = new string[] { "m²", "ft²" };
        /// <summary>
        /// DiaMM and DiaInch are parallel tables of 27 entries each: DiaMM[j] in millimetres pairs
        /// with the inch label DiaInch[j], so both must be edited together.
        /// </summary>
        double[] DiaMM = new double[] { 0.00, 2.00, 3.50, 5.50, 6.00, 6.35, 9.52, 10.00, 12.70, 14.00, 15.88, 16.00, 18.00, 19.05, 20.00, 22.00, 22.22, 25.00, 25.40, 28.58, 31.80, 34.90, 38.10, 41.30, 44.50, 50.80, 54.10 };
        string[] DiaInch = new string[] { "0", "5/64\"", "9/64\"", "7/32\"", "15/64\"", "1/4\"", "3/8\"", "25/64\"", "1/2\"", "35/64\"", "5/8\"", "11/16\"", "45/64\"", "3/4\"", "25/32\"", "13/16\"", "7/8\"", "63/64\"", "1\"", "1-1/8\"", "1-1/4\"", "1-3/8\"", "1-1/2\"", "1-5/8\"", "1-3/4\"", "2\"", "2-1/8\"" };
        /// <summary>
        /// 毫米管径
        /// </summary>
        List<double> PipeDiaMM = new List<double>() { 6.35, 9.52, 12.70, 15.88, 19.05, 22.22, 25.40, 28.58, 31.80, 34.90, 38.10, 41.30, 44.50, 50.80, 54.10 };
        /// <summary>
        /// DiaPower and DiaAWG are parallel tables of 12 entries each, and the value at DiaPower[i]
        /// maps to the gauge at DiaAWG[i].
        /// </summary>
        double[] DiaPower = { 2, 3.5, 4, 5.5, 6, 10, 14, 16, 18, 20, 22, 25 };
        int[] DiaAWG = new int[] { 14, 11, 11, 9, 9, 7, 6, 6, 6, 4, 4, 2 };
        public UnitProcess()
        {

        }
        /// <summary>
        /// 将管径扩放一档
        /// </summary>
        /// <param name="curDia"></param>
        /// <returns></returns>
        public string EnlargePipeDia(string curDia)
        {
            // Works in millimetres: each "x"-separated part is raised to the next entry of the
            // ascending PipeDiaMM list, and the joined result is converted back to the display
            // unit. Example in mm mode: "9.52x15.88" becomes "12.7x19.05".
            string standardDia = ToStandardDia(curDia);
            string[] diaArr = standardDia.Split('x');
            standardDia = "";
            foreach (string dia in diaArr)
            {
                double d = Convert.ToDouble(dia);
                // The lookup uses exact double equality, so a part that is not in the list gets
                // index -1 and keeps its original text.
                int index = PipeDiaMM.IndexOf(d);
                // The largest size, 54.1, has no next entry, so it stays as it is instead of
                // running past the end of the list.
                if (index >= 0 && index < PipeDiaMM.Count - 1)
                    index += 1;
                if (index >= 0)
                {
                    standardDia += PipeDiaMM[index].ToString() + "x";
                }
                else
                {
                    standardDia += dia + "x";
                }
            }
            // Drops the trailing "x" added after the last part.
            standardDia = standardDia.Remove(standardDia.Length - 1);
            return ToCurrentDia(standardDia);
        }

        public string GetTemperatureStr()
        {
            // A configuration code outside 1 to 2 indexes outside the array and throws
            // IndexOutOfRangeException; the getters below behave the same way for their own
            // arrays.
            return TemperatureStr[MyAppConfig.MyConfig.TemperatureUnit - 1];
        }
        /// <summary>
        /// 湿度单位
        /// </summary>
        /// <returns></returns>
        public string GetRHunitStr()
        {
            return "%";
        }
        public string GetCapacityStr()
        {
            return CapacityStr[MyAppConfig.MyConfig.CapacityUnit - 1];
        }
        public string GetAirflowStr()
        {
            return AirflowStr[MyAppConfig.MyConfig.AirflowUnit - 1];
        }
        public string GetWeightStr()
        {
            return WeightStr[MyAppConfig.MyConfig.WeightUnit - 1];
        }
        public string GetPipeDiaStr()
        {
            return PipeDiaStr[MyAppConfig.MyConfig.PipeDiaUnit - 1];
        }
        public string GetLengthStr()
        {
            return LengthStr[MyAppConfig.MyConfig.LengthUnit - 1];
        }
        public string GetDimensionsStr()
        {
            return DimensionsStr[MyAppConfig.MyConfig.DimensionUnit - 1];
        }
        public string GetWaterUnitStr()
        {
            return WaterUnitStr[MyAppConfig.MyConfig.WaterVolumnUnit - 1];
        }
        /// <summary>
        /// 面积单位，m²或ft²
        /// </summary>
        /// <returns></returns>
        public string GetAreaUnitStr()
        {
            return AreaUnitStr[MyAppConfig.MyConfig.AreaUnit - 1];
        }
        public string GetUnitLoadStr()
        {
            // Unit load is watts per display area unit, for example "W/ft²".
            return "W/" + GetAreaUnitStr();
        }
        /// <summary>
        /// 将最新的温度单位转换
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToCurrentTemperature(double val)
        {
            // The internal unit is °C; any code other than 1 or 2 returns 0.
            switch (MyAppConfig.MyConfig.TemperatureUnit)
            {
                // Rounds to one decimal by adding 0.5 and taking the floor: to the nearest value,
                // for negative values too (-2.26 gives -2.3).
                case 1: val = Math.Floor(val * 10 + 0.5) / 10.0; return val;
                // Example: 25 °C gives 25 * 1.8 + 32 = 77.0 °F.
                case 2: val = val * 1.8 + 32; val = Math.Floor(val * 10 + 0.5) / 10.0; return val;
            }
            return 0;
        }

        /// <summary>
        /// 将最新的温度单位转换
        /// </summary>
        /// <param name="val">标准（℃）数对单位为"/"隔开的字符串</param>
        /// <returns></returns>
        public string ToCurrentTemperature(string val)
        {
            string[] s = val.Split('/');
            string calcVal = "";
            for (int i = 0; i < s.Length; i++)
            {
                calcVal += ToCurrentTemperature(Convert.ToDouble(s[i])) + "/";
            }
            calcVal = calcVal.Remove(calcVal.Length - 1);
            return calcVal;
        }
        /// <summary>
        /// 将当前温度单位转换为标准温度
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToStandardTemperature(double val)
        {
            switch (MyAppConfig.MyConfig.TemperatureUnit)
            {
                case 1: return val;
                // Inverse of the °F case: 77 gives 25. Math.Round without a mode rounds halves to
                // even.
                case 2: val = (val - 32) / 1.8; val = Math.Round(val, 2); return val;
            }
            return 0;
        }
        /// <summary>
        /// 将最新的能力单位转换(精度两位小数)
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToCurrentCapacity(double val)
        {
            // The internal unit is kW; unknown codes return 0.
            switch (MyAppConfig.MyConfig.CapacityUnit)
            {
                case 1: val = Math.Round(val, 2, MidpointRounding.AwayFromZero); return val;
                // Btu/h is rounded to the nearest hundred: 3.5 kW * 3412.8 = 11944.8, /100 =
                // 119.448, rounded to 119, times 100 gives 11900.
                case 2: val *= 3412.8; val /= 100; val = Math.Round(val, 0, MidpointRounding.AwayFromZero); val *= 100; return val;
                case 3: val *= 1000; val = Math.Round(val, 0, MidpointRounding.AwayFromZero); return val;
                // Kal/h is rounded to the nearest ten: 3.5 * 859.9 = 3009.65, /10 = 300.965,
                // rounded to 301, times 10 gives 3010.
                case 4: val *= 859.9; val /= 10; val = Math.Round(val, 0, MidpointRounding.AwayFromZero); val *= 10; return val;
                // TR keeps two decimals: 10 kW * 0.2843 = 2.843, which rounds to 2.84.
                case 5: val *= 0.2843; val = Math.Round(val, 2, MidpointRounding.AwayFromZero); return val;
            }
            return 0;
        }
        /// <summary>
        /// 将标准能力单位(kW)转换为W单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToCapacityW(double val)
        {
            // Multiplies by 1000, applies the area conversion, then returns an integer, with the
            // fraction dropped by the final int cast.
            val *= 1000;
            val = ToStandardArea(val);//转换为标准面积
            val = ((int)(val * 100) + 5) / 100.0;
            return (int)val;//单位为整数
        }
        /// <summary>
        /// 将标准单位(W/㎡)转换为最新单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double WtoStandardCapacity(double val)
        {
            // Divides by 1000 and then applies the inverse area conversion of ToCapacityW.
            double _val = val / 1000.0;//单位为M
            _val = ToCurrentArea(_val);
            return _val;
        }
        /// <summary>
        /// 将标准的水量单位转换为最新的水量
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToCurrentWaterUnit(double val)
        {
            // The internal unit is L/min; unknown codes return 0.
            switch (MyAppConfig.MyConfig.WaterVolumnUnit)
            {
                case 1: val = Math.Round(val, 2, MidpointRounding.AwayFromZero); return val;
                // Standard is L/min; there are 60 of them per L/s, so the value is divided by 60.
                case 2: val /= 60; val = Math.Round(val, 2, MidpointRounding.AwayFromZero); return val;
                // GPM divides by 3.7855 L per gallon: 37.855 L/min gives 10 GPM.
                case 3: val /= 3.7855; val = Math.Round(val, 2, MidpointRounding.AwayFromZero); return val;
            }
            return 0;
        }
        /// <summary>
        /// 将最新的水量单位转化为标准单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToStandardWaterUnit(double val)
        {
            // Inverse of ToCurrentWaterUnit with no rounding: 10 GPM gives 37.855 L/min, and
            // unknown codes give 0.
            switch (MyAppConfig.MyConfig.WaterVolumnUnit)
            {
                case 1: return val;
                case 2: val *= 60; return val;
                case 3: val *= 3.7855; return val;
            }
            return 0;
        }
        /// <summary>
        /// 将当前能力单位转换为标准单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToStandardCapacity(double val)
        {
            switch (MyAppConfig.MyConfig.CapacityUnit)
            {
                case 1: return val;
                // Btu/h to kW: 12000 * 0.293 / 1000 = 3.516.
                case 2: val = val * 0.293 / 1000; return val;
                case 3: val /= 1000; return val;
                case 4: val /= 860; return val;
                case 5: val /= 0.2843; return val;
            }
            return 0;
        }
        /// <summary>
        /// 将当前风量单位转换为最新单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToCurrentAirflow(double val)
        {
            // Starting from the input means an unknown code returns it unchanged and unrounded.
            // The (int)(x*10+0.5)/10 rounding goes to the nearest tenth for non-negative values
            // because the cast truncates toward zero.
            double _val = val;
            switch (MyAppConfig.MyConfig.AirflowUnit)
            {
                case 1: _val = (int)(_val * 10 + 0.5) / 10.0; break;
                // Standard is m³/h. Example: 120 m³/h / 60 = 2.0 m³/min.
                case 2: _val /= 60; _val = (int)(_val * 10 + 0.5) / 10.0; break;
                case 3: _val /= 3600; _val = (int)(_val * 10 + 0.5) / 10.0; break;
                // L/m uses 16.67 L/min per m³/h: 100 m³/h gives 1667.0.
                case 4: _val *= 16.67; _val = (int)(_val * 10 + 0.5) / 10.0; break;
                // CFM: 169 m³/h / 1.69 = 100.0.
                case 5: _val /= 1.69; _val = (int)(_val * 10 + 0.5) / 10.0; break;
                // L/s is the L/min value divided by 60: 360 m³/h gives 100.02, rounded to 100.0.
                case 6: _val = _val * 16.67 / 60; _val = (int)(_val * 10 + 0.5) / 10.0; break;
            }
            return _val;
        }
        /// <summary>
        /// 将当前风量单位转换为标准风量单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToStandardAirflow(double val)
        {
            double _val = val;
            // Code 1 and unknown codes fall through and return the input unchanged; no rounding is
            // applied here.
            switch (MyAppConfig.MyConfig.AirflowUnit)
            {
                case 2: _val *= 60; break;
                case 3: _val *= 3600; break;
                case 4: _val /= 16.67; break;
                case 5: _val *= 1.69; break;
                case 6: _val = _val * 60 / 16.67; break;
            }
            return _val;
        }
        /// <summary>
        /// 将当前管径单位转换为最新单位x格式
        /// </summary>
        /// <param name="dia"></param>
        /// <returns></returns>
        public string ToCurrentDia(string dia)
        {
            // In millimetre mode the parts pass through unchanged. In inch mode each part is
            // matched as text against DiaMM[j].ToString(), so "12.7" matches but "12.70" does not.
            // A part with no match is left out of the result.
            dia = ConvertComma(dia);
            string[] diaArr = dia.Split('x');
            string strDia = "";
            for (int i = 0; i < diaArr.Length; i++)
            {
                switch (MyAppConfig.MyConfig.PipeDiaUnit)
                {
                    case 1: strDia += diaArr[i] + "x"; break;
                    case 2:
                        {
                            int j = 0;
                            for (; j < DiaMM.Length; j++)
                                if (DiaMM[j].ToString() == diaArr[i])
                                    break;
                            if (j < DiaMM.Length)
                                strDia += DiaInch[j] + "x";
                        }
                        break;
                }
            }
            // If no part matched in inch mode, strDia is empty, and Substring(-1) throws
            // ArgumentOutOfRangeException.
            if (strDia.Substring(strDia.Length - 1) == "x")
                strDia = strDia.Remove(strDia.Length - 1);
            return strDia;
        }
        /// <summary>
        /// 将当前管径转换为标准单位x格式
        /// </summary>
        /// <param name="dia"></param>
        /// <returns></returns>
        public string ToStandardDia(string dia)
        {
            // The reverse of ToCurrentDia: inch labels such as "1/2\"" are looked up in DiaInch
            // and replaced by the paired DiaMM value, and parts with no match are dropped.
            dia = ConvertComma(dia);
            string[] diaArr = dia.Split('x');
            string strDia = "";
            for (int i = 0; i < diaArr.Length; i++)
            {
                switch (MyAppConfig.MyConfig.PipeDiaUnit)
                {
                    case 1: strDia += diaArr[i] + "x"; break;
                    case 2:
                        {
                            int j = 0;
                            for (; j < DiaInch.Length; j++)
                                if (DiaInch[j] == diaArr[i])
                                    break;
                            if (j < DiaInch.Length)
                                strDia += DiaMM[j].ToString() + "x";
                            break;
                        }
                }
            }
            // EndsWith, unlike the Substring check in ToCurrentDia, also copes with an empty
            // result.
            if (strDia.EndsWith("x"))
                strDia = strDia.Remove(strDia.Length - 1);
            return strDia;
        }
        /// <summary>
        /// 将当前重量单位转换为最新单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToCurrentWeight(double val)
        {
            // The internal unit is kg, rounded to two decimals. Unknown codes return the input
            // unrounded.
            switch (MyAppConfig.MyConfig.WeightUnit)
            {
                case 1: val = (int)(val * 100 + 0.5) / 100.0; return val;
                // 10 kg / 0.45359 = 22.046, which gives 22.05 Lb.
                case 2: val /= 0.45359; val = (int)(val * 100 + 0.5) / 100.0; return val;
                // 1 kg / 0.0283495 = 35.27 oz.
                case 3: val /= 0.0283495; val = (int)(val * 100 + 0.5) / 100.0; return val;
            }
            return val;
        }
        /// <summary>
        /// 将当前分隔符为/的重量字符串转换为最新单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string ToCurrentWeight(string val)
        {
            val = ConvertComma(val);
            string[] valArr = val.Split('/');
            string _val = "";
            for (int i = 0; i < valArr.Length; i++)
            {
                _val += ToCurrentWeight(Convert.ToDouble(valArr[i])) + "/";
            }
            if (_val.Substring(_val.Length - 1) == "/")
                _val = _val.Remove(_val.Length - 1);
            return _val;
        }
        /// <summary>
        /// 将最新重量单位转换为标准单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToStandardWeight(double val)
        {
            // No rounding; code 1 and unknown codes return the input as it is. The Lb factor here
            // is 0.4536, while ToCurrentWeight divides by 0.45359.
            double _val = val;
            switch (MyAppConfig.MyConfig.WeightUnit)
            {
                case 2: _val *= 0.4536; break;
                case 3: _val *= 0.0283495; break;
            }
            return _val;
        }
        /// <summary>
        /// 将当前长度单位转换为最新单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToCurrentLength(double val)
        {
            // The internal unit is metres. Feet are rounded to whole numbers: 10 m / 0.3048 =
            // 32.8, which gives 33 ft.
            double _val = val;
            switch (MyAppConfig.MyConfig.LengthUnit)
            {
                case 1: _val = Math.Round(_val, 2, MidpointRounding.AwayFromZero); break;
                case 2: _val /= 0.3048; _val = Math.Round(_val, 0, MidpointRounding.AwayFromZero); break;
            }
            return _val;
        }
        /// <summary>
        /// 将最新长度单位转换为标准单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToStandardLength(double val)
        {
            double _val = val;
            switch (MyAppConfig.MyConfig.LengthUnit)
            {
                // 33 ft * 0.3048 = 10.0584 m; the value is not rounded.
                case 2: _val *= 0.3048; break;
            }
            return _val;
        }
        /// <summary>
        /// 得到美国电源线配格式
        /// </summary>
        /// <param name="dia"></param>
        /// <param name="isIDUpowerCable"></param>
        /// <returns></returns>
        public string GetAmericaPowerString(double dia, bool isIDUpowerCable)
        {
            // If dia is not found by exact equality in DiaPower, awg stays -1 and the text reads
            // "-1 AWG ...".
            int awg = -1;
            int i = 0;
            for (; i < DiaPower.Length; i++)
            {
                if (DiaPower[i] == dia)
                {
                    break;
                }
            }
            if (i < DiaPower.Length)
            {
                awg = DiaAWG[i];
            }
            // The core count is 3 when isIDUpowerCable is true and 4 otherwise; for example, 4
            // with true gives "11 AWG 3-core wire".
            int coreCounts = 3;
            if (isIDUpowerCable == false)
            {
                coreCounts = 4;
            }
            return awg + " AWG " + coreCounts.ToString() + "-core wire";
        }
        /// <summary>
        /// 提取字符串中的有效数字，保存到数组中
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private double[] ExtractNumber(string s)
        {
            List<double> numberList = new List<double>();
            string strDigit = "";
            for (int i = 0; i < s.Length; i++)
            {
                // The digits 0-9 and a "." after a digit count, so "12.5" yields 12.5. Signs are
                // ignored.
                if ((s[i] >= '0' && s[i] <= '9') || (s[i] == '.' && strDigit.Length > 0))
                {
                    strDigit += s[i];
                }
                else
                {
                    // Any other character ends the current run, turns it into a number and resets
                    // the buffer.
                    if (strDigit.Length > 0)
                    {
                        double digit = Convert.ToDouble(strDigit);
                        numberList.Add(digit);
                        strDigit = "";
                    }
                }
            }
            // Flushes a number that runs to the end of the string, which no terminating character
            // would otherwise flush.
            if (strDigit.Length > 0)
            {
                double digit = Convert.ToDouble(strDigit);
                numberList.Add(digit);
                strDigit = "";
            }
            double[] numberArr = new double[numberList.Count];
            for (int i = 0; i < numberList.Count; i++)
            {
                numberArr[i] = numberList[i];
            }
            return numberArr;
        }
        /// <summary>
        /// 将尺寸单位转换为最新单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string ToCurrentDimensions(string val)
        {
            // Replaces each number in the text by its inch value rounded to two decimals:
            // "800x600" gives "31.5x23.62". The surrounding text is kept, and code 1 or an unknown
            // code returns the text unchanged.
            string _val = val;
            double[] s = ExtractNumber(val);
            double d = 0;
            foreach (var m in s)
            {
                // Numbers are located again through n.ToString(). Text such as "800.0" becomes
                // "800" and is not found, so it stays unconverted. A repeated value such as
                // "600x600" has all its copies replaced on the first pass, and the second pass
                // then finds nothing.
                double n = m;
                switch (MyAppConfig.MyConfig.DimensionUnit)
                {
                    case 1:
                        break;
                    case 2:
                        d = n / 25.4;
                        d = Math.Round(d, 2, MidpointRounding.AwayFromZero);
                        // Only whole numbers are swapped: for "100x1000", "100" leaves "1000" as it is.
                        _val = Regex.Replace(_val, @"(?<![\d.])" + Regex.Escape(n.ToString()) + @"(?![\d.])", d.ToString());
                        break;
                }
            }
            return _val;
        }
        /// <summary>
        /// 将尺寸单位转换为标准单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string ToStandardDimensions(string val)
        {
            // Mirror of ToCurrentDimensions, multiplying by 25.4 mm per inch: "31.5" becomes
            // "800.1".
            string _val = val;
            double[] s = ExtractNumber(val);
            double d = 0;
            foreach (var m in s)
            {
                double n = m;
                switch (MyAppConfig.MyConfig.DimensionUnit)
                {
                    case 1:
                        break;
                    case 2:
                        d = n * 25.4;
                        d = Math.Round(d, 2, MidpointRounding.AwayFromZero);
                        _val = Regex.Replace(_val, @"(?<![\d.])" + Regex.Escape(n.ToString()) + @"(?![\d.])", d.ToString());
                        break;
                }
            }
            return _val;
        }
        /// <summary>
        /// 将最新面积单位转换为标准(m²)单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToStandardArea(double val)
        {
            // Starting from 0 means an unknown code returns 0. The internal unit is m²: 10 ft² *
            // 0.092903 = 0.92903 m².
            double _val = 0;
            switch (MyAppConfig.MyConfig.AreaUnit)
            {
                case 1: _val = val; break;
                case 2: _val = val * 0.092903; break;
            }
            return _val;
        }
        /// <summary>
        /// 将标准面积单位转换为最新单位
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public double ToCurrentArea(double val)
        {
            // 1 m² / 0.092903 gives about 10.76 ft²; unknown codes return 0.
            double _val = 0;
            switch (MyAppConfig.MyConfig.AreaUnit)
            {
                case 1: _val = val; break;
                case 2: _val = val / 0.092903; break;
            }
            return _val;
        }
        /// <summary>
        /// 根据操作系统小数点分隔符防止转换字符串的错误
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string ConvertComma(string s)
        {
            if (Convert.ToString(2.2).Contains(","))
                s = s.Replace('.', ',');
            else
                s = s.Replace(',', '.');
            return s;
        }
    }
}
