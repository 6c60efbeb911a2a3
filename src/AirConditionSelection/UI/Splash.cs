/*
 * Builds a borderless, top-most 480×300 window centred on screen and kept out of the taskbar. The
 * welcome picture is stretched behind a white strip along the bottom that shows the software name
 * and version.
 */
using System.Drawing;
using System.Windows.Forms;
using MyCommonTools;

namespace AirConditionSelection.UI
{
    /// <summary>
    /// The welcome picture with the program's name and version, shown while the program starts.
    /// </summary>
    public class Splash : Form
    {
        public Splash()
        {
            Label name = new Label();
            // Docked to the bottom, the 40-pixel strip covers the lower part of the picture.
            name.Dock = DockStyle.Bottom;
            name.Height = 40;
            name.TextAlign = ContentAlignment.MiddleCenter;
            name.Font = new Font("Arial", 14F, FontStyle.Bold);
            name.BackColor = Color.White;
            name.Text = MyAppConfig.LanguagesManager.GetLanguageString("MajorInformation.SoftwareName") + " V" + MyAppConfig.MyConfig.Version;
            this.Controls.Add(name);
            // The path is the startup folder plus Picture\Welcome.png, joined with a backslash.
            this.BackgroundImage = ShowPicture.LoadImage(Application.StartupPath + @"\Picture\Welcome.png");
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.BackColor = Color.White;
            this.ClientSize = new Size(480, 300);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.TopMost = true;
        }
    }
}
