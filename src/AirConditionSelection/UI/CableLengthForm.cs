/*
 * Dialog that asks for a cable's total length, shows the allowed maximum and the cable model, and
 * hands its results back through the static fields CableLength, Model and isOK, which the caller
 * reads after the form closes. The constructor seeds those fields and the maximum. Load fills in
 * localized captions and the current length. Each edit of the length box goes through
 * textBoxLength_TextChanged to UpdateMax, which for some cable types picks a suitable cable and
 * resets the model and maximum. The OK button parses and range-checks the length, then sets isOK
 * and closes; a rejected entry leaves isOK false.
 */
using System;
using System.Windows.Forms;
using MyCommonTools;
using SelectionCode;

namespace AirConditionSelection.UI
{
    public partial class CableLengthForm : Form
    {
        /// <summary>
        /// Static, so its value outlives the form. It holds a length in standard units (made with
        /// ToStandardLength) and is overwritten on every parse of the text box, not only on OK.
        /// </summary>
        public static double CableLength;
        private int CableType;
        public static string Model;
        /// <summary>
        /// This initializer is always replaced by the constructor, which assigns its max argument;
        /// after Load the value is held in display units.
        /// </summary>
        private double max = MyAppConfig.UnitConverter.ToCurrentLength(100);
        public static bool isOK = false;

        /// <summary>
        /// When the caller gives no max, -9999 is used; Load converts it and shows it as the limit
        /// unless UpdateMax replaces it.
        /// </summary>
        public CableLengthForm(int cabletype, string model, double max = -9999, double length = 0)
        {
            CableType = cabletype;
            Model = model;
            // A negative length is clamped to 0, which Load treats as no value and shows as an
            // empty box.
            if (length < 0) { length = 0; }
            CableLength = length;
            this.max = max;
            // isOK is static, so it must be reset here; otherwise the OK from an earlier dialog
            // would still read as accepted.
            isOK = false;
            InitializeComponent();
            // Mono lays a dialog out again when a message box it owned is finalized, by then
            // without its fonts; a closed dialog keeps its layout suspended.
            FormClosed += delegate { SuspendLayout(); };
        }

        /// <summary>
        /// Runs after InitializeComponent, so every designer placeholder caption is overwritten
        /// here with localized text or unit strings.
        /// </summary>
        private void CableLengthForm_Load(object sender, EventArgs e)
        {
            this.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CableLength.Title");
            labelCableType.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CalbleLength.CableType");
            labelModel.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CalbleLength.Model");
            labelModelVal.Text = Model;
            labelRange.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CalbleLength.Range");
            labelRangeUnit.Text = MyAppConfig.UnitConverter.GetLengthStr();
            labelLength.Text = MyAppConfig.LanguagesManager.GetLanguageString("UI.CalbleLength.TotalLength");
            labelLengthUnit.Text = MyAppConfig.UnitConverter.GetLengthStr();
            buttonOK.Text = MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.OK");
            buttonOK.Image = ShowPicture.LoadImage(Application.StartupPath + "\\Picture\\System\\ButtonImg\\OK.png");

            // Only the listed codes get a type caption, and 38 and 39 share one; any other code
            // leaves the designer placeholder text.
            switch (CableType)
            {
                case 33:
                    labelCableTypeVal.Text = MyAppConfig.LanguagesManager.GetLanguageString("CableLength.Type.ComInSubUnits");
                    break;
                case 34:
                    labelCableTypeVal.Text = MyAppConfig.LanguagesManager.GetLanguageString("CableLength.Type.PowerCable.ODU");
                    break;
                case 35:
                    labelCableTypeVal.Text = MyAppConfig.LanguagesManager.GetLanguageString("CableLength.Type.ComInODUandIDU");
                    break;
                case 36:
                    labelCableTypeVal.Text = MyAppConfig.LanguagesManager.GetLanguageString("CableLength.Type.PowerCable.IDU");
                    break;
                case 38:
                case 39:
                    labelCableTypeVal.Text = MyAppConfig.LanguagesManager.GetLanguageString("CableLength.Type.WiredCable");
                    break;
                case 55:
                    labelCableTypeVal.Text = MyAppConfig.LanguagesManager.GetLanguageString("CableLength.Type.CentralCtrlCable");
                    break;
            }

            // The maximum comes in metres; from here on it is kept in display units for every type.
            max = MyAppConfig.UnitConverter.ToCurrentLength(max);
            labelRangeVal.Text = max.ToString();
            // Both -999999 and 0 mean no length was given, so the box is left empty; otherwise the
            // stored standard length is shown in display units. Setting a new value here already
            // raises TextChanged.
            if (CableLength != -999999 && CableLength != 0)
            {
                textBoxLength.Text = MyAppConfig.UnitConverter.ToCurrentLength(CableLength).ToString();
            }
            else
            {
                textBoxLength.Text = "";
            }
            UpdateMax(CableType);
        }

        /// <summary>
        /// An empty box counts as 0. The typed value is converted to standard units and then back
        /// to display units, because max is held in display units.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBoxLength.Text.Trim().Length == 0) { textBoxLength.Text = "0"; }
                CableLength = MyAppConfig.UnitConverter.ToStandardLength(Convert.ToDouble(textBoxLength.Text.Trim()));
                // Example: with max 50 and an entry of 60 in the current unit, 60 > 50, so the
                // English-only message appears and the dialog stays open.
                if (CableLength < 0 || MyAppConfig.UnitConverter.ToCurrentLength(CableLength) > max)
                {
                    MessageBox.Show("Out of length range!");
                    return;
                }
            }
            catch
            {
                // Reached when the text is not a number; it shows the localized error and keeps
                // the dialog open with isOK still false.
                MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("MessagBox.CableLength.LengthError"), MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.OK"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This is the only path that sets isOK; callers then read CableLength and Model after
            // Close.
            isOK = true;
            Close();
        }

        /// <summary>
        /// Re-parses the box and asks the matching cable collection for the cable suited to that
        /// standard length. It then copies the cable's model and its MaxLength, converted to
        /// display units, into Model, the model label, max and the range label. Only codes 33, 38
        /// and 55 do anything. Any exception, from an empty or unparsable box or from the lookup,
        /// is swallowed, so the previous model and maximum stay in place.
        /// </summary>
        private void UpdateMax(int cabletype)
        {
            try
            {
                CableLength = MyAppConfig.UnitConverter.ToStandardLength(Convert.ToDouble(textBoxLength.Text.Trim()));
                switch (cabletype)
                {
                    case 33:
                        CommunicationCableData comCable = MyAppConfig.deviceDataManager.CommunicationCables.GetSuitableCable("CommunicationCable-Normal", CableLength);
                        Model = comCable.CableModel;
                        labelModelVal.Text = Model;
                        max = MyAppConfig.UnitConverter.ToCurrentLength(comCable.MaxLength);
                        labelRangeVal.Text = max.ToString();
                        break;
                    case 38:
                        WiredCableData wiredCable = MyAppConfig.deviceDataManager.WiredCables.GetSuitableCable("WiredCtrlCable-Normal", CableLength);
                        Model = wiredCable.CableModel;
                        labelModelVal.Text = Model;
                        max = MyAppConfig.UnitConverter.ToCurrentLength(wiredCable.MaxLength);
                        labelRangeVal.Text = max.ToString();
                        break;
                    case 55:
                        CentralCtrlCableData centralCable = MyAppConfig.deviceDataManager.CentralCtrlCables.GetSuitableCable("CentralCtrlCable-Normal", CableLength);
                        Model = centralCable.CableModel;
                        labelModelVal.Text = Model;
                        max = MyAppConfig.UnitConverter.ToCurrentLength(centralCable.MaxLength);
                        labelRangeVal.Text = max.ToString();
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps cable types onto the three lookups UpdateMax knows: 35 uses the communication
        /// cables of 33, and 39 uses the wired cables of 38. Other types keep the maximum passed to
        /// the constructor. Because the text is parsed here first, a non-numeric entry skips
        /// UpdateMax entirely.
        /// </summary>
        private void textBoxLength_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CableLength = MyAppConfig.UnitConverter.ToStandardLength(Convert.ToDouble(textBoxLength.Text.Trim()));
                switch (CableType)
                {
                    case 33:
                    case 35:
                        UpdateMax(33);
                        break;
                    case 38:
                    case 39:
                        UpdateMax(38);
                        break;
                    case 55:
                        UpdateMax(55);
                        break;
                }
            }
            catch
            {
            }
        }
    }
}
