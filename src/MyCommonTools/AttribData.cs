using System.IO;

namespace MyCommonTools
{
    /// <summary>
    /// One column of a table: its name and its type name, as read from the config sheet.
    /// </summary>
    public class AttribData
    {
        public string AttribName = "";
        public string AttribType = "";

        /// <summary>
        /// Name then type, two strings.
        /// </summary>
        public bool Write(BinaryWriter bw)
        {
            try
            {
                bw.Write(AttribName ?? "");
                bw.Write(AttribType ?? "");
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Read(BinaryReader br)
        {
            try
            {
                AttribName = br.ReadString();
                AttribType = br.ReadString();
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
