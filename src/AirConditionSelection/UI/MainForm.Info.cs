/*
 * Keeps the project information tab and the current project in step in both directions.
 * FillInfoChoices fills the lists from language strings, the environment regions and the outdoor
 * unit and chiller catalogues. ShowInfo then writes the project into the controls with the shared
 * filling flag raised, so the change handlers it sets off return without writing back. The
 * handlers copy control values into CurrentProject. Text boxes only mark infoEdited and record on
 * Validated, while combo boxes and checked lists record at once and call ShowCatalogueChoices. The
 * region, country and city boxes cascade, each clearing and refilling the lists below it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using MyCommonTools;
using SelectionCode;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The project information tab: project and client fields, the place with its design
    /// temperatures, climate, power supply, refrigerant, selection condition and the chiller
    /// options.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The selection conditions, the regions of the environment data and the voltages,
        /// frequencies and refrigerants of the outdoor units and of the chillers in the catalogue.
        /// </summary>
        private void FillInfoChoices()
        {
            // In the order of ConditionType: cooling, heating, both.
            MultiLanguageManager lang = MyAppConfig.LanguagesManager;
            // Index 0 to 2 maps to SelectingCondition 1 to 3 through the minus one in ShowInfo and
            // the plus one in info_SelectedIndexChanged, so Heating at index 1 is stored as 2.
            comboBoxCondition.Items.Add(lang.GetLanguageString("UI.Main.ProjectInfo.Condition.Cooling"));
            comboBoxCondition.Items.Add(lang.GetLanguageString("UI.Main.ProjectInfo.Condition.Heating"));
            comboBoxCondition.Items.Add(lang.GetLanguageString("UI.Main.ProjectInfo.Condition.Both"));
            // In the order of CooledType and WaterUnitType.
            checkedListBoxCooledType.Items.Add(lang.GetLanguageString("UI.Main.ProjectInfo.CooledType.Air"));
            // Index i stands for type i + 1 in CooledType and WaterUnitType, which both ShowInfo
            // and info_ItemCheck rely on: checking Water at index 1 stores 2.
            checkedListBoxCooledType.Items.Add(lang.GetLanguageString("UI.Main.ProjectInfo.CooledType.Water"));
            checkedListBoxWaterUnitType.Items.Add(lang.GetLanguageString("UI.Main.ProjectInfo.WaterUnitType.CoolingOnly"));
            checkedListBoxWaterUnitType.Items.Add(lang.GetLanguageString("UI.Main.ProjectInfo.WaterUnitType.HeatPump"));
            // ShowInfo selects by the RegionData object it looks up, so the box holds region
            // objects, not their names.
            foreach (RegionData region in MyAppConfig.environmentManager.Regions.GetAllRegions())
            {
                comboBoxRegion.Items.Add(region);
            }
            // Every voltage, refrigerant and frequency of the outdoor catalogue is added once, in
            // the table's order; AddNew drops any value already present.
            InitialOrderHashTable odus = MyAppConfig.deviceDataManager.OutdoorUnits.DataLists;
            for (int i = 0; i < odus.Count; i++)
            {
                OutdoorUnitData od = (OutdoorUnitData)odus[i];
                AddNew(checkedListBoxVoltage.Items, od.PowerVoltage);
                AddNew(checkedListBoxRefrigerant.Items, od.Refrigerant);
                foreach (string hz in od.PowerHz)
                {
                    AddNew(comboBoxPowerHz.Items, hz);
                }
            }
            // The chiller catalogue fills the water-side lists in the same way, apart from the
            // air-side ones.
            InitialOrderHashTable chillers = MyAppConfig.deviceDataManager.ChillerOutdoorUnits.DataLists;
            for (int i = 0; i < chillers.Count; i++)
            {
                ChillerOutdoorData od = (ChillerOutdoorData)chillers[i];
                AddNew(checkedListBoxWaterVoltage.Items, od.PowerVol);
                AddNew(checkedListBoxWaterRefrigerant.Items, od.Refriherant);
                foreach (string hz in od.PowerHz)
                {
                    AddNew(comboBoxWaterPowerHz.Items, hz);
                }
            }
        }

        /// <summary>
        /// Contains compares by the items' equality, so a string seen on many units is listed only
        /// once.
        /// </summary>
        private static void AddNew(IList items, object item)
        {
            if (!items.Contains(item))
            {
                items.Add(item);
            }
        }

        private void ShowInfo()
        {
            MyProject p = CurrentProject;
            UnitProcess unit = MyAppConfig.UnitConverter;
            // The previous flag is restored at the end rather than cleared, so a caller that
            // already raised filling keeps it raised.
            bool was = filling;
            filling = true;
            textBoxProjectName.Text = p.ProjectName;
            textBoxProjectAddress.Text = p.ProjectAddress;
            textBoxClientName.Text = p.ClientName;
            textBoxClientAddress.Text = p.ClientAddress;
            textBoxClientTel.Text = p.ClientTel;
            textBoxClientFax.Text = p.ClientFax;
            textBoxClientEmail.Text = p.ClientEmail;
            textBoxEngineerName.Text = p.EngineerName;
            textBoxMemo.Text = p.Memo;

            // The project keeps only its city; region and country follow from it.
            EnvironmentManager env = MyAppConfig.environmentManager;
            // An unknown CityID leaves all three boxes with nothing selected. The order region,
            // country, city matters: selecting a region fires its handler, which refills the
            // countries, and the country's handler refills the cities, so each lower item is
            // present only after the one above is set.
            CityData city = env.Cities[p.CityID];
            CountryData country = (city == null) ? null : env.Countries[city.CountryID];
            comboBoxRegion.SelectedItem = (country == null) ? null : env.Regions[country.RegionID];
            comboBoxCountry.SelectedItem = country;
            comboBoxCity.SelectedItem = city;
            // The project stores standard temperatures; they are shown in the current unit, and
            // info_TextChanged converts them back.
            textBoxCoolingOutdoorDB.Text = unit.ToCurrentTemperature(p.CoolingOutdoorDB).ToString();
            textBoxCoolingOutdoorWB.Text = unit.ToCurrentTemperature(p.CoolingOutdoorWB).ToString();
            textBoxHeatingOutdoorDB.Text = unit.ToCurrentTemperature(p.HeatingOutdoorDB).ToString();
            textBoxHeatingOutdoorWB.Text = unit.ToCurrentTemperature(p.HeatingOutdoorWB).ToString();

            comboBoxClimate.SelectedItem = p.Climate;
            comboBoxFirstSeries.SelectedItem = p.FirstSeries;
            // The project's value is added first, so one that no catalogue unit has can still be
            // selected; otherwise SelectedItem would not take it.
            AddNew(comboBoxPowerHz.Items, p.PowerHz);
            comboBoxPowerHz.SelectedItem = p.PowerHz;
            // A stored condition of 0 gives index -1, which leaves nothing selected.
            comboBoxCondition.SelectedIndex = p.SelectingCondition - 1;
            ShowChecks(checkedListBoxVoltage, p.PowerVoltage);
            ShowChecks(checkedListBoxPhase, p.PowerPhase);
            ShowChecks(checkedListBoxRefrigerant, p.Refrigerant);
            AddNew(comboBoxWaterPowerHz.Items, p.WaterPowerHz);
            comboBoxWaterPowerHz.SelectedItem = p.WaterPowerHz;
            ShowChecks(checkedListBoxWaterVoltage, p.WaterPowerVoltage);
            ShowChecks(checkedListBoxWaterRefrigerant, p.WaterRefrigerant);
            // Both lists have exactly two items, filled in FillInfoChoices.
            for (int i = 0; i < 2; i++)
            {
                checkedListBoxCooledType.SetItemChecked(i, p.CooledType.Contains(i + 1));
                checkedListBoxWaterUnitType.SetItemChecked(i, p.WaterUnitType.Contains(i + 1));
            }
            filling = was;
        }

        /// <summary>
        /// Adds any of the project's values missing from the list, then checks exactly the items
        /// whose text is in values; every other item is unchecked.
        /// </summary>
        private static void ShowChecks(CheckedListBox box, List<string> values)
        {
            foreach (string v in values)
            {
                AddNew(box.Items, v);
            }
            for (int i = 0; i < box.Items.Count; i++)
            {
                box.SetItemChecked(i, values.Contains(box.Items[i].ToString()));
            }
        }

        /// <summary>
        /// Shared by every text box, so any change copies all text fields, not only the sender's.
        /// </summary>
        private void info_TextChanged(object sender, EventArgs e)
        {
            if (filling)
            {
                return;
            }
            MyProject p = CurrentProject;
            p.ProjectName = textBoxProjectName.Text;
            p.ProjectAddress = textBoxProjectAddress.Text;
            p.ClientName = textBoxClientName.Text;
            p.ClientAddress = textBoxClientAddress.Text;
            p.ClientTel = textBoxClientTel.Text;
            p.ClientFax = textBoxClientFax.Text;
            p.ClientEmail = textBoxClientEmail.Text;
            p.EngineerName = textBoxEngineerName.Text;
            p.Memo = textBoxMemo.Text;
            // A temperature is taken only from its own box, so that the round trip through the
            // current unit does not move the others.
            double t;
            // Text that does not parse, such as an empty box, leaves the stored temperature as it
            // was.
            if (double.TryParse(((TextBox)sender).Text, out t))
            {
                t = MyAppConfig.UnitConverter.ToStandardTemperature(t);
                if (sender == textBoxCoolingOutdoorDB) p.CoolingOutdoorDB = t;
                if (sender == textBoxCoolingOutdoorWB) p.CoolingOutdoorWB = t;
                if (sender == textBoxHeatingOutdoorDB) p.HeatingOutdoorDB = t;
                if (sender == textBoxHeatingOutdoorWB) p.HeatingOutdoorWB = t;
            }
            // Recording is deferred to info_Validated, so typing a word makes one history entry
            // instead of one per keystroke.
            infoEdited = true;
        }

        private void info_Validated(object sender, EventArgs e)
        {
            if (infoEdited)
            {
                RecordEdit();
            }
        }

        /// <summary>
        /// Shared by all these combo boxes, so each change rewrites all five settings. A box with
        /// nothing selected gives an empty string, and no condition gives 0.
        /// </summary>
        private void info_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (filling)
            {
                return;
            }
            MyProject p = CurrentProject;
            p.Climate = Convert.ToString(comboBoxClimate.SelectedItem);
            p.FirstSeries = Convert.ToString(comboBoxFirstSeries.SelectedItem);
            p.PowerHz = Convert.ToString(comboBoxPowerHz.SelectedItem);
            p.SelectingCondition = comboBoxCondition.SelectedIndex + 1;
            p.WaterPowerHz = Convert.ToString(comboBoxWaterPowerHz.SelectedItem);
            RecordEdit();
            ShowCatalogueChoices();
        }

        private void info_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (filling)
            {
                return;
            }
            // The event comes before the check changes: the new state is in e.
            CheckedListBox box = (CheckedListBox)sender;
            List<string> values = new List<string>();
            List<int> types = new List<int>();
            for (int i = 0; i < box.Items.Count; i++)
            {
                if (i == e.Index ? e.NewValue == CheckState.Checked : box.GetItemChecked(i))
                {
                    values.Add(box.Items[i].ToString());
                    types.Add(i + 1);
                }
            }
            // Only the list matching the sender is replaced, with a new list rather than an edited
            // one.
            if (box == checkedListBoxVoltage) CurrentProject.PowerVoltage = values;
            if (box == checkedListBoxPhase) CurrentProject.PowerPhase = values;
            if (box == checkedListBoxRefrigerant) CurrentProject.Refrigerant = values;
            if (box == checkedListBoxWaterVoltage) CurrentProject.WaterPowerVoltage = values;
            if (box == checkedListBoxWaterRefrigerant) CurrentProject.WaterRefrigerant = values;
            if (box == checkedListBoxCooledType) CurrentProject.CooledType = types;
            if (box == checkedListBoxWaterUnitType) CurrentProject.WaterUnitType = types;
            RecordEdit();
            ShowCatalogueChoices();
        }

        /// <summary>
        /// Not guarded by filling, because ShowInfo depends on this refill to find the country it
        /// selects next. Cities are cleared too, since no country is selected after the refill.
        /// </summary>
        private void comboBoxRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            RegionData region = comboBoxRegion.SelectedItem as RegionData;
            comboBoxCountry.Items.Clear();
            comboBoxCity.Items.Clear();
            if (region != null)
            {
                comboBoxCountry.Items.AddRange(MyAppConfig.environmentManager.Countries.GetCountriesOfRegion(region.RegionID).ToArray());
            }
        }

        private void comboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            CountryData country = comboBoxCountry.SelectedItem as CountryData;
            comboBoxCity.Items.Clear();
            if (country != null)
            {
                // Cities come from the Values of the country's collection, in that collection's
                // order.
                comboBoxCity.Items.AddRange(MyAppConfig.environmentManager.Cities.GetCitiesOfCountry(country.CountryID).Values.ToArray());
            }
        }

        /// <summary>
        /// A city brings its outdoor design temperatures into the project.
        /// </summary>
        private void comboBoxCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During ShowInfo, filling makes this return, so the project is not overwritten by its
            // own display.
            CityData city = comboBoxCity.SelectedItem as CityData;
            if (filling || city == null)
            {
                return;
            }
            MyProject p = CurrentProject;
            p.CityID = city.CityID;
            p.CoolingOutdoorDB = city.CoolingOutdoorDB;
            p.CoolingOutdoorWB = city.CoolingOutdoorWB;
            p.HeatingOutdoorDB = city.HeatingOutdoorDB;
            p.HeatingOutdoorWB = city.HeatingOutdoorWB;
            // ShowInfo shows the new temperatures in the current unit. It raises filling, so the
            // selections it makes do not re-enter this handler.
            ShowInfo();
            RecordEdit();
        }
    }
}
