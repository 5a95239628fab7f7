/*
 * Declares delegate types inside the partial Sqlite3 class for virtual table and cursor callbacks.
 * All but void_function return an int. Opened cursors, row ids and update results come back
 * through out parameters.
 */
namespace Community.CsharpSqlite
{
    public partial class Sqlite3
    {
        public delegate int smdxEof(Sqlite3.sqlite3_vtab_cursor pCursor);
        public delegate int smdxFilter(Sqlite3.sqlite3_vtab_cursor pCursor, int idxNum, string idxStr, int argc, Sqlite3.Mem[] argv);
        /// <summary>
        /// pxFunc and ppArg are passed by ref so the callback can hand back a function and its
        /// argument.
        /// </summary>
        public delegate int smdxFindFunction(Sqlite3.sqlite3_vtab pVtab, int nArg, string zName, ref Sqlite3.dxFunc pxFunc, ref object ppArg);
        public delegate int smdxFunction(Sqlite3.sqlite3_vtab pVTab);
        public delegate int smdxFunctionArg(Sqlite3.sqlite3_vtab pVTab, int nArg);
        public delegate int smdxNext(Sqlite3.sqlite3_vtab_cursor pCursor);
        public delegate int smdxOpen(Sqlite3.sqlite3_vtab pVTab, out Sqlite3.sqlite3_vtab_cursor ppCursor);
        public delegate int smdxRename(Sqlite3.sqlite3_vtab pVtab, string zNew);
        public delegate int smdxRowid(Sqlite3.sqlite3_vtab_cursor pCursor, out long pRowid);
        public delegate int smdxUpdate(Sqlite3.sqlite3_vtab pVTab, int p1, Sqlite3.Mem[] p2, out long p3);
        public delegate void void_function();
    }
}
