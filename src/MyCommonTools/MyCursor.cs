using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace MyCommonTools
{
    public class MyCursor
    {
        static Cursor CustomCursor;
        static Cursor OldCursor;

        [DllImport("user32.dll", CharSet = CharSet.None)]
        private static extern IntPtr LoadCursorFromFile(string fileName);
        
        /// <summary>
        /// The custom cursor is loaded only on the first call, so a different cursorFile is ignored
        /// once one has been loaded; the previous cursor is captured on every call.
        /// </summary>
        public static bool SetCustomCursor(string cursorFile)
        {
            if (!File.Exists(cursorFile))
            {
                return false;
            }
            if (CustomCursor == null)
            {
                CustomCursor = new Cursor(cursorFile);
            }
            OldCursor = Cursor.Current;
            Cursor.Current = CustomCursor;
            return true;
        }

        /// <summary>
        /// Does nothing unless a cursor was saved, and clears it so a second call is a no-op.
        /// </summary>
        public static void RestoreCursotr()
        {
            if(OldCursor != null)
            {
                Cursor.Current = OldCursor;
                OldCursor = null;
            }
        }
    }
}
