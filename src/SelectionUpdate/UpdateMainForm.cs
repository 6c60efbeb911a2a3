/*
 * Update dialog: on load it shows the running and offered versions and the feature notes, and
 * Update downloads the setup package to NewVersion.rar in the TEMP folder, reporting progress in
 * the bar and label, then launches the updater and exits.
 */
using System;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionUpdate
{
   public partial class UpdateMainForm : Form
   {
      private UpdateInfo verdata;
      public UpdateMainForm(UpdateInfo newver)
      {
         verdata = newver;
         InitializeComponent();
      }

      private void Form1_Load(object sender, EventArgs e)
      {
         labelProgress.Text = "Download progress: 0%";
         labelOldVersion.Text = MyCommonTools.MyAppConfig.MyConfig.Version;
         labelNewVersion.Text = verdata.VersionString;
         tbInfo.Text = verdata.NewFeature;
      }

      private void btnUpdate_Click(object sender, EventArgs e)
      {
         string tempfileDir = System.Environment.GetEnvironmentVariable("TEMP");
         string localFileFullname = tempfileDir + "\\NewVersion.rar";
         MyHttpDownload httpDownload =
             new MyHttpDownload(MyAppConfig.MyConfig.SetupPackage, localFileFullname, "<username>", "<password>");

         // On failure only a message is shown, and the dialog stays open.
         if (httpDownload.Download(prgBarDownload, labelProgress))
         {
            // The updater is started from the folder above the application, with this executable's
            // path quoted so that a path containing spaces arrives as one argument.
            System.Diagnostics.Process.Start(Application.StartupPath + "\\..\\SelectionUpdate.exe",
                 "\"" + Application.ExecutablePath + "\"");
            this.Close();
            Application.Exit();
         }
         else
            MessageBox.Show("Downloading files..., failure!");
      }

      private void btnCancel_Click(object sender, EventArgs e)
      {
         this.Close();
      }

   }
}
