/*
 * Base of the data sets. A subclass override calls GetData to keep the database helper in ak, also
 * readable as dh and mydb, then fills mylist, which is exposed as DataLists.
 */
using System.Windows.Forms;

namespace MyCommonTools
{
    public abstract class AbsSetData
    {
        protected InitialOrderHashTable mylist;
        protected MySQLiteDbHelper ak;
        // the names some subclasses use for ak
        protected MySQLiteDbHelper dh { get { return ak; } }
        protected MySQLiteDbHelper mydb { get { return ak; } }
        public InitialOrderHashTable DataLists { get { return mylist; } }
        public AbsSetData()
        {
            mylist = new InitialOrderHashTable();
            ak = null;
        }
        /// <summary>
        /// A null helper returns false and leaves ak unchanged.
        /// </summary>
        public virtual bool GetData(MySQLiteDbHelper db)
        {
            if (db == null) return false;
            ak = db;
            return true;
        }
    }
}
