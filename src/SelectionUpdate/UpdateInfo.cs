using System;
using MyCommonTools;

namespace SelectionUpdate
{
    /// <summary>
    /// The version file of the update server, an INI file: [Update] VersionInt, VersionString and
    /// NewFeature.
    /// </summary>
    public class UpdateInfo
    {
        public int VersionInt;
        public string VersionString;
        public string NewFeature;

        public UpdateInfo(string file)
        {
            IniFile ini = new IniFile(file);
            string s = ini.IniReadValue("Update", "VersionInt");
            VersionInt = s.Length > 0 ? Convert.ToInt32(s) : 0;
            VersionString = ini.IniReadValue("Update", "VersionString");
            NewFeature = ini.IniReadValue("Update", "NewFeature").Replace(@"\r\n", "\r\n");
        }
    }
}
