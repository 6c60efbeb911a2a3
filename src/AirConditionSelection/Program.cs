/*
 * Starts the application. A named mutex stops a second copy from running, and a splash screen
 * shows for two seconds. When both update settings are set, the program downloads a version file
 * and offers an update dialog if the remote version is higher. The licence date then decides
 * whether the main window runs. Any exception from these steps is shown in one error box with the
 * exception text and the details to send back, and the mutex is released on both the normal and
 * the error path.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using System.IO;
using MyCommonTools;
using SelectionUpdate;
using AirConditionSelection.UI;

namespace AirConditionSelection
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            bool ret;
            // ret is true only when this call created the named mutex, which makes this process
            // its owner. When another instance created it first, ret is false and the program
            // exits before anything else starts.
            Mutex m = new Mutex(true, "NewMutexName", out ret);
            if (!ret )
            {
                MessageBox.Show("The software can only be run once!" ,"Error");
                return;
            }

            try
            {
                Splash welcome = new Splash();
                welcome.Show();
                // DoEvents lets the splash paint before Thread.Sleep blocks the UI thread for two
                // seconds.
                Application.DoEvents();
                Thread.Sleep(2000);
                welcome.Close();

                // The update check runs only when both the setup package and the version memo
                // settings are non-empty.
                if (MyAppConfig.MyConfig.SetupPackage.Length > 0 && MyAppConfig.MyConfig.VersionMemo.Length > 0)
                {
                    string tmp = Environment.GetEnvironmentVariable("TEMP");
                    string response = tmp + @"\NewVersion.ini";
                    // Any earlier copy is deleted, so the version info parsed below comes from
                    // this download.
                    if (File.Exists(response))
                        File.Delete(response);

                    MyHttpDownload mdownload = new MyHttpDownload(MyAppConfig.MyConfig.VersionMemo, response, "YOUR_USER_ID", "YOUR_PASSWORD");
                    // The file is parsed only when Download reports success; a failed download
                    // skips the update step without a message.
                    if (mdownload.Download(null, null))
                    {
                        UpdateInfo updateInfo = new UpdateInfo(response);

                        // Versions are compared as integers: remote 120 against local 110 opens
                        // the update dialog, while an equal or lower value skips it.
                        if (updateInfo.VersionInt > MyAppConfig.MyConfig.VersionInt)
                        {
                            UpdateMainForm upForm = new UpdateMainForm(updateInfo);
                            upForm.ShowDialog();
                        }
                    }

                }

                Application.EnableVisualStyles();
                // Licence gate: once the valid date has come, only the valid-date dialog opens, and
                // the main window does not while the date stays passed.
                if (DateTime.Today >= MyAppConfig.MyConfig.ValidDate)
                    new AvailableForm().ShowDialog();
                if (DateTime.Today < MyAppConfig.MyConfig.ValidDate)
                    Application.Run(new MainForm());
             }
            catch(Exception ex)
            {
                // Exceptions are handled here rather than ending Main, so the mutex release below
                // still runs.
                string memo = "(1)Save project-file(before failure, don't save it after failure!!!) and send it to me if it is possible;\r\n"
                    + "(2)A detailed description of the steps which accounted for failure;\r\n"
                    + "(3)Catch the whole screen when there was an error;\r\n"
                    + "(4)Tell me about: the version and language of your operation system, the units(capacity,length,etc.) you used.";
                MessageBox.Show("Sorry, a system error broke your work!" + "\r\n\r\n" + ex.ToString()
                    + "\r\n\r\n---Please collect the failure contents followed by steps:" +"\r\n" +memo,
                    "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }

            // Reached after the main window closes or after the error box. The early return for a
            // second instance skips this line, since that process never owned the mutex.
            m.ReleaseMutex();
        }

    }
}
