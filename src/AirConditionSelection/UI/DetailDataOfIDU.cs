/*
 * Shows one indoor-unit record in a read-only window. The constructor only stores the record; the
 * Load handler later fills every caption from language strings and writes each field into the
 * disabled text boxes. Temperatures, capacities, airflow, pipe sizes, dimensions and weight pass
 * through the unit converter and get its unit suffix, while some values get fixed suffixes. The
 * power-cable text is built from the phase flag and a cable lookup keyed by the unit's current.
 * The OK button just closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MyCommonTools;

namespace AirConditionSelection.UI
{
    public partial class DetailDataOfIDU : Form
    {
        /// <summary>
        /// Set once in the constructor and read only in the Load handler; it is not null-checked,
        /// so a null record makes Load throw a NullReferenceException at its first field access.
        /// </summary>
        SelectionCode.IndoorUnitData data;

        /// <summary>
        /// Nothing is displayed here, because the captions and values are filled in Load after the
        /// controls exist and before the form is shown.
        /// </summary>
        public DetailDataOfIDU(SelectionCode.IndoorUnitData idu)
        {

            InitializeComponent();
   
            this.data = idu;



        }

        private void DetailDataOfIDU_Load(object sender, EventArgs e)
        {

            // These lookups replace the designer placeholder texts (such as "label1" or
            // "button1"); each caption key is "UI.DetailDataOfIDU." followed by the field name.
            this.Text= MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Title");
            this.labelModel.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Model");
            this.labelSeries.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Series");
            this.labelType.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Type");
            this.labelCoolingIdDb.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.CoolingIdDb");
            this.labelCoolingOdDb.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.CoolingOdDb");
            this.labelHeatingIdDb.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.HeatingIdDb");
            this.labelHeatingOdDb.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.HeatingOdDb");
            this.labelWiredCtr.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.WiredCtr");
            this.labelRemoteCtr.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.RemoteCtr");
            this.labelDefaultCtr.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.DefaultCtr");
            this.labelRefrigerant.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Refrigerant");
            this.labelCoolingCapacity.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.CoolingCapacity");
            this.labelHeatingCapacity.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.HeatingCapacity");
            this.labelAirflow.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Airflow");
            this.labelNoise.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Noise");
            this.labelPressure.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Pressure");
            this.labelPipe.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Pipe");
            this.labelPowerCable.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.PowerCable");
            this.labelComunicationCable.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.ComunicationCable");
            this.labelPowerType.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.PowerType");
            this.labelPanel.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Panel");
            this.labelSize.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Size");
            this.labelWeight.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Weight");
            this.labelCurrent.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Current");
            this.buttonOk.Text = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("UI.DetailDataOfIDU.Ok");

            this.textBoxModel.Text = data.Model;
            this.textBoxSeries.Text = data.Series;
            this.textBoxType.Text = data.Family;
            // Each value is converted into the currently selected temperature unit and then
            // concatenated with that unit's suffix string, so the box holds the number and unit
            // together.
            this.textBoxCoolingIdDb.Text = MyAppConfig.UnitConverter.ToCurrentTemperature(data.CoolingStdIndoorDBWB) + MyAppConfig.UnitConverter.GetTemperatureStr();
            this.textBoxCoolingOdDb.Text = MyAppConfig.UnitConverter.ToCurrentTemperature(data.CoolingStdOutdoorDBWB) + MyAppConfig.UnitConverter.GetTemperatureStr();
            this.textBoxHeatingIdDb.Text = MyAppConfig.UnitConverter.ToCurrentTemperature(data.HeatingStdIndoorDB) + MyAppConfig.UnitConverter.GetTemperatureStr();
            this.textBoxHeatingOdDb.Text = MyAppConfig.UnitConverter.ToCurrentTemperature(data.HeatingStdOutdoorDBWB) + MyAppConfig.UnitConverter.GetTemperatureStr();
            // The controller models are joined by appending a comma after each one and then
            // cutting off the last comma. For the list ["A","B"] this builds "A,B,", the last
            // comma is at index 3, and Remove(3) leaves "A,B".
            int i = 0;
            string str = "";
            for (i = 0; i < data.WiredControllerModel.Count; i++)
            {
                str += data.WiredControllerModel[i] + ",";
            }
            // For an empty list, str stays "" and LastIndexOf returns -1, so nothing is removed
            // and the box stays empty.
            if (str.LastIndexOf(',') >= 0)
            {
                str = str.Remove(str.LastIndexOf(','));
            }
            this.textBoxWiredCtr.Text = str;

            // The same join-and-trim is applied to the wireless controller list, reusing str and i
            // after resetting str.
            str = "";
            for (i = 0; i < data.WirelessControllerModel.Count; i++)
            {
                str += data.WirelessControllerModel[i] + ",";
            }
            if (str.LastIndexOf(',') >= 0)
            {
                str = str.Remove(str.LastIndexOf(','));
            }
            this.textBoxRemoteCtr.Text = str;

            this.textBoxDefaultCtr.Text = data.DefaultCtrlModel;
            this.textBoxRefrigerant.Text = data.Refrigerant;
            this.textBoxCoolingCapacity.Text = MyAppConfig.UnitConverter.ToCurrentCapacity(data.StdCoolingCapacity) + MyAppConfig.UnitConverter.GetCapacityStr();
            this.textBoxHeatingCapacity.Text = MyAppConfig.UnitConverter.ToCurrentCapacity(data.StdHeatingCapacity) + MyAppConfig.UnitConverter.GetCapacityStr();
            this.textBoxAirflow.Text = MyAppConfig.UnitConverter.ToCurrentAirflow(data.Airflow) + MyAppConfig.UnitConverter.GetAirflowStr();
            // Noise and static pressure are shown as stored, with no unit conversion, followed by
            // fixed suffixes.
            this.textBoxNoise.Text = data.Noise + "dB(A)";
            this.textBoxPressure.Text = data.ExternalStaticPressure + "W.G";
            this.textBoxPipe.Text = MyAppConfig.UnitConverter.ToCurrentDia(data.GasLiquidPipe) + MyAppConfig.UnitConverter.GetPipeDiaStr();

            str = "";
            // The prefix depends only on is3Phase: "4*" when it is true, "3*" otherwise.
            if (data.is3Phase == true)
            {
                str = "4*";
            }
            else
            {
                str = "3*";
            }
            // The cable part comes from the power-cable table, picked by the
            // "IDUpowerCable-Normal" key and the unit's current. For a single-phase unit where the
            // lookup returns X, the text becomes "3*X" followed by the pipe-diameter unit suffix.
            str = str + MyAppConfig.deviceDataManager.IndPowerCables.GetSuitableCable("IDUpowerCable-Normal", data.Current);
            str = str + MyAppConfig.UnitConverter.GetPipeDiaStr();
            this.textBoxPowerCable.Text = str;
            this.textBoxComunicationCable.Text = data.CommunicationCable;
            this.textBoxPowerType.Text = data.PowerType;

            this.textBoxPanel.Text = data.Panel;
            this.textBoxSize.Text = MyAppConfig.UnitConverter.ToCurrentDimensions(data.Size) + MyAppConfig.UnitConverter.GetDimensionsStr();
            this.textBoxWeight.Text = MyAppConfig.UnitConverter.ToCurrentWeight(data.Weight) + MyAppConfig.UnitConverter.GetWeightStr();
            this.textBoxCurrent.Text = data.Current.ToString() + "A";
            // The path is the startup folder plus "\Picture" plus PictureFile with no separator
            // added between them, so PictureFile has to begin with its own separator to land
            // inside that folder.
            MyCommonTools.ShowPicture.EmbeddedShow(this.panelPicture, Application.StartupPath + @"\Picture" + data.PictureFile);
       
        }

        /// <summary>
        /// Closes the window without setting a DialogResult or changing the record.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
