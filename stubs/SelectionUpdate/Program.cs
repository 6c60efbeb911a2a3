// Stand-in for the separate updater program SelectionUpdate.exe, which is not part of this code.
// UpdateMainForm starts it after the setup package is downloaded, with the path of the program to
// update. It only records that it was started; it installs nothing.
using System;
using System.IO;

namespace SelectionUpdateStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SelectionUpdate.log");
            File.AppendAllText(log, DateTime.Now.ToString("s") + " started for " + string.Join(" ", args) + Environment.NewLine);
            return 0;
        }
    }
}
