using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MyCommonTools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AirConditionSelection.Tests
{
    /// <summary>
    /// The program reads Config.ini beside Application.StartupPath (the test runner's folder);
    /// every test class begins from a fresh copy of the shipped one.
    /// </summary>
    public static class Fresh
    {
        public static readonly string Ini = Path.Combine(Application.StartupPath, "Config.ini");
        static readonly string Shipped = Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../../../data/Config.ini"));

        /// <summary>The windows the program's start opened (a load failure shows a message box).</summary>
        public static List<Form> StartDialogs;

        public static void Config()
        {
            File.Copy(Shipped, Ini, true);
            if (StartDialogs == null)
            {
                using (ModalWatcher w = new ModalWatcher())
                {
                    MyAppConfig.MyConfig.ToString();
                    StartDialogs = w.Seen;
                }
            }
            MyAppConfig.MyConfig = new MyConfigData(Ini);
        }
    }

    /// <summary>
    /// Runs code that opens modal windows: every 300 ms the open windows are noted and closed, so
    /// the code goes on as if a user had closed each one.
    /// </summary>
    public class ModalWatcher : IDisposable
    {
        public readonly List<Form> Seen = new List<Form>();
        public Func<Form, bool> Before = f => true;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public ModalWatcher()
        {
            timer.Interval = 300;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new List<Form>(OpenForms()))
                {
                    if (!f.Visible || Seen.Contains(f)) continue;
                    Seen.Add(f);
                    if (Before(f)) f.Close();
                }
            };
            timer.Start();
        }

        static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// Serves files from memory over HTTP on this machine, for the update check.
    /// </summary>
    public class LocalServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly string Url;

        public LocalServer()
        {
            int port = new Random().Next(20000, 40000);
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Put(string name, string text)
        {
            Files[name] = Encoding.UTF8.GetBytes(text);
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch { return; }
                byte[] body;
                if (Files.TryGetValue(c.Request.Url.AbsolutePath.TrimStart('/'), out body))
                {
                    c.Response.ContentLength64 = body.Length;
                    c.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    c.Response.StatusCode = 404;
                }
                c.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
