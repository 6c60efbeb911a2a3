/*
 * Produces the next unused name for a project item as a configured prefix followed by a number of
 * at least three digits. The first GetNewName picks the existing names and the prefix from a type
 * code, reading them either from a MyProject or from a ProjectODUsData's piping graph. The
 * overload gathers the names shown in one DataGridView column, adds the project's stored names for
 * the same type, and uses the combined list. Both hand the list to ComputeNewName, which strikes
 * out the numbers already taken and returns the free number chosen by offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SelectionCode
{
    public class NewNameGen
    {
        /// <summary>
        /// Type codes 1 to 5 and 8 cast curobj to MyProject, while 6, 7 and 9 cast it to
        /// ProjectODUsData; passing the wrong object kind throws InvalidCastException. Type 9 reads
        /// the names from GetEasyMRVvbNames, and any code with no case returns an empty string.
        /// </summary>
        public static string GetNewName(object curobj,int type, int offset = 0)
        {//0 for DEFAULT 1 for RoomPrefix 2 for IndoorPrefix 3 for OutdoorPrefix 4 for CentralControllorPrefix 、5为BMS；6为PipeVB,7为CHT,8为Converter
            string NewName = "";
            List<string> name = null;
            MyProject curproj;
            ProjectODUsData curPJodu;
            switch (type)
            { 
                case 1:
                    curproj = (MyProject)curobj;
                    name = curproj.projectRoomManager.GetProjectRoomName();
                    NewName = ComputeNewName(name, MyCommonTools.MyAppConfig.MyConfig.RoomPrefix,offset);
                    break;
                case 2:
                    curproj = (MyProject)curobj;
                    name = curproj.projectIDUsManager.GetProjectIDUsName();
                    NewName = ComputeNewName(name, MyCommonTools.MyAppConfig.MyConfig.IndoorPrefix,offset);
                    break;
                case 3:
                    curproj = (MyProject)curobj;
                    name = curproj.projectODUsManager.GetProjectODUsName();
                    NewName = ComputeNewName(name, MyCommonTools.MyAppConfig.MyConfig.OutdoorPrefix,offset);
                    break;
                case 6:
                    curPJodu =(ProjectODUsData) curobj;
                    // Types 6 and 7 use the same valve-box prefix and differ only in the flag
                    // passed to GetVBnames, so each numbers against its own list of names.
                    name = curPJodu.pipingGraph.GetVBnames(false);
                    NewName = ComputeNewName(name, MyCommonTools.MyAppConfig.MyConfig.ValveBoxPrefix,offset);
                    break;
                case 7:
                    curPJodu = (ProjectODUsData)curobj;
                    name = curPJodu.pipingGraph.GetVBnames(true);
                    NewName = ComputeNewName(name, MyCommonTools.MyAppConfig.MyConfig.ValveBoxPrefix, offset);
                    break;
                case 9:
                    curPJodu = (ProjectODUsData)curobj;
                    name = curPJodu.pipingGraph.GetEasyMRVvbNames();
                    // Type 9 also uses the valve-box prefix, numbering against the graph's EasyMRV
                    // valve-box names.
                    NewName = ComputeNewName(name, MyCommonTools.MyAppConfig.MyConfig.ValveBoxPrefix, offset);
                    break;
                case 4:
                    curproj = (MyProject)curobj;
                    name = curproj.GetCentralCtrlNames();
                    NewName = ComputeNewName(name, MyCommonTools.MyAppConfig.MyConfig.CentralControllorPrefix,offset);
                    break;
                case 5:
                    curproj = (MyProject)curobj;
                    name = curproj.GetBMSCtrlNames();
                    NewName = ComputeNewName(name, MyCommonTools.MyAppConfig.MyConfig.ServerPrefix, offset);
                    break;
                case 8:
                    curproj = (MyProject)curobj;
                    name = curproj.GetConverterNames();
                    // Type 8 takes its prefix from the BMSconverter setting rather than a setting
                    // named like the other prefixes.
                    NewName = ComputeNewName(name, MyCommonTools.MyAppConfig.MyConfig.BMSconverter, offset);
                    break;
            }
            return NewName;
        }

        /// <summary>
        /// Only types 1 to 5 are handled here; for any other type prodbnames stays null and the
        /// Count access in the merge loop throws NullReferenceException.
        /// </summary>
        public static string GetNewName(MyProject curproj, DataGridView dg, string colname, int type, int offset = 0)
        {
            string NewName = "";
            List<string> name = new List<string>();
            if (dg != null)
            {
                if (dg.Rows.Count > 0)
                {
                    for (int i = 0; i < dg.Rows.Count; i++)
                    {
                        // Cells with no value, such as a fresh empty row, are skipped so ToString
                        // is never called on null.
                        if (dg.Rows[i].Cells[colname].Value != null)
                        {
                            name.Add(dg.Rows[i].Cells[colname].Value.ToString());
                        }
                    }
                }
            }

            List<string> prodbnames = null;
            switch (type)
            {
                case 1:
                    NewName = MyCommonTools.MyAppConfig.MyConfig.RoomPrefix;
                    prodbnames = curproj.projectRoomManager.GetProjectRoomName();
                    break;
                case 2:
                    NewName = MyCommonTools.MyAppConfig.MyConfig.IndoorPrefix;
                    prodbnames = curproj.projectIDUsManager.GetProjectIDUsName();
                    break;
                case 3:
                    NewName = MyCommonTools.MyAppConfig.MyConfig.OutdoorPrefix;
                    prodbnames = curproj.projectODUsManager.GetProjectODUsName();
                    break;
                // For types 4 and 5 NewName holds the prefix, and prodbnames holds the controller
                // or server names stored in the project.
                case 4:
                    NewName = MyCommonTools.MyAppConfig.MyConfig.CentralControllorPrefix;
                    prodbnames = curproj.GetCentralCtrlNames();
                    break;
                case 5:
                    NewName = MyCommonTools.MyAppConfig.MyConfig.ServerPrefix;
                    prodbnames = curproj.GetBMSCtrlNames();
                    break;

            }
            // Project names are added only when the grid does not already list them, so each name
            // appears once in the combined list.
            for (int i = 0; i < prodbnames.Count; i++)
            {
                if (!name.Contains(prodbnames[i]))
                {
                    name.Add(prodbnames[i]);
                }
            }
            return  ComputeNewName(name, NewName, offset);
        }
        private static string ComputeNewName(List<string> name, string prefix,int offset)
        {
            // A null list or a negative offset gives an empty string instead of a name.
            if (name == null ||offset<0)
            {
                return "";
            }
            List<int> uselist = new List<int>();
            int IsSetNum = 0; String Str;
            // Candidate numbers run from 1 to 2999; numbers found in existing names are struck out
            // of this list.
            for (int i = 1; i < 3000; i++)
            {
                uselist.Add(i);
            }
            foreach (string tempName in name)
            {
                // IndexOf returning 0 means the name begins with the prefix; names with other
                // prefixes leave the candidate list unchanged.
                if (tempName.IndexOf(prefix) == 0)
                {
                    // Replace removes every occurrence of the prefix, and the rest must parse as
                    // an integer: with prefix "R", "R005" gives 5, while "R05a" fails to parse and
                    // is skipped.
                    Str = tempName.Replace(prefix, "");
                    try
                    {
                        IsSetNum = Convert.ToInt32(Str);
                    }
                    catch
                    {
                        continue;
                    }
                    // Remove drops the number once; numbers outside 1 to 2999 are simply not
                    // found.
                    uselist.Remove(IsSetNum);
                }
            }
            // Offset 0 takes the lowest free number and offset 1 the next: with R001, R002 and
            // R004 taken, offset 0 gives "R003" and offset 1 gives "R005". D3 pads to three
            // digits, so 12 becomes "012". An offset at or past the count of free numbers throws
            // ArgumentOutOfRangeException.
            IsSetNum = uselist[offset]; uselist.Clear(); return prefix + IsSetNum.ToString("D3");
        }
    }
}
