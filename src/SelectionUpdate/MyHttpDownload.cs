using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SelectionUpdate
{
    /// <summary>
    /// Downloads one file over HTTP to a local file, showing the progress when a bar and a label
    /// are given.
    /// </summary>
    public class MyHttpDownload
    {
        private string url;
        private string localFile;
        private string user;
        private string password;

        public MyHttpDownload(string url, string localFile, string user, string password)
        {
            this.url = url;
            this.localFile = localFile;
            this.user = user;
            this.password = password;
        }

        /// <summary>
        /// False when the server cannot be reached or answers with an error; a partly written file
        /// is removed.
        /// </summary>
        public bool Download(ProgressBar bar, Label label)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Credentials = new NetworkCredential(user, password);
                request.Timeout = 10000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream src = response.GetResponseStream())
                using (FileStream dst = File.Create(localFile))
                {
                    long total = response.ContentLength, done = 0;
                    byte[] buf = new byte[8192];
                    int n;
                    while ((n = src.Read(buf, 0, buf.Length)) > 0)
                    {
                        dst.Write(buf, 0, n);
                        done += n;
                        if (total > 0 && bar != null)
                            bar.Value = (int)(done * bar.Maximum / total);
                        if (total > 0 && label != null)
                            label.Text = "Download progress: " + (done * 100 / total) + "%";
                        Application.DoEvents();
                    }
                }
                return true;
            }
            catch
            {
                if (File.Exists(localFile))
                    File.Delete(localFile);
                return false;
            }
        }
    }
}
