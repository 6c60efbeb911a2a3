/*
 * Lets the user pick the interface language. On load it fills the combo box with one entry per
 * configured language and preselects the current one. On OK it stores the chosen language's ID in
 * the config, fires the language-changed listener, closes the form and shows a restart notice.
 */
using System;
using System.Windows.Forms;
using MyCommonTools;

namespace AirConditionSelection.UI
{
    public partial class LanguageSelection : Form
    {
        public LanguageSelection()
        {
            InitializeComponent();
        }

        private void LanguageSelection_Load(object sender, EventArgs e)
        {
            this.Text = MyAppConfig.LanguagesManager.GetLanguageString("LanguageSelection.Title");
            okButton.Text = MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.OK");
            int count = MultiLanguageManager.LanguagesInfo.Languages.Count;
            // The stored language is one-based, so subtracting 1 gives the zero-based position
            // used both as the LanguageName row and as the preselected combo index.
            int CurrentLanguage = MyAppConfig.MyConfig.CurrentLanguage-1;
            for (int i=0; i<count; ++i)
            {
                // Each name is written in the current language, and the other languages also get
                // their own native name. With current 0 and i = 1, the entry is LanguageName[0,1]
                // + "(" + LanguageName[1,1] + ")".
                string LanguageString = MultiLanguageManager.LanguageName[CurrentLanguage, i];
                if (i != CurrentLanguage)
                    LanguageString += "(" + MultiLanguageManager.LanguageName[i, i] + ")";
                  languageComboBox.Items.Add(LanguageString);
            }
            languageComboBox.SelectedIndex = CurrentLanguage;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Combo items were added in list order, so SelectedIndex maps straight back to the
            // Languages entry whose ID is saved.
            MyAppConfig.MyConfig.CurrentLanguage = MultiLanguageManager.LanguagesInfo.Languages[languageComboBox.SelectedIndex].ID;
            MyAppConfig.LanguagesManager.LanguageChangedListener.Invoke();
            Close();
            MessageBox.Show(MyAppConfig.LanguagesManager.GetLanguageString("LanguageSelection.SelectedOK.Reboot"), MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Congratulation"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
