namespace Community.CsharpSqlite
{
    // The four nested types Sqlite3.cs names; the rest of the C# SQLite port is not part of this project.
    public partial class Sqlite3
    {
        public class sqlite3_vtab
        {
        }

        public class sqlite3_vtab_cursor
        {
            public sqlite3_vtab pVtab;
        }

        public class Mem
        {
        }

        public delegate void dxFunc(object ctx, int argc, Mem[] argv);
    }
}
