// Stand-in for SQLiteKit (SQLiteDB, SQLiteQuery over the C# SQLite port), over Microsoft.Data.Sqlite and SQLitePCLRaw (e_sqlite3).
using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using SQLitePCL;

public class SQLiteDB
{
    private SqliteConnection connection;

    internal sqlite3 Handle
    {
        get
        {
            if (connection == null) throw new Exception("Database is not open.");
            return connection.Handle;
        }
    }

    public void Open(string filename)
    {
        if (connection != null) throw new Exception("Database is already open.");
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = filename, Pooling = false }.ToString());
        c.Open();
        connection = c;
    }

    public void Close()
    {
        if (connection != null)
        {
            connection.Close();
            connection.Dispose();
            connection = null;
        }
    }
}

public class SQLiteQuery
{
    private SQLiteDB db;
    private sqlite3_stmt stmt;
    private int bindIndex;
    private Dictionary<string, int> columns;

    public SQLiteQuery(SQLiteDB db, string query)
    {
        SetQuery(db, query);
    }

    public void SetQuery(SQLiteDB db, string query)
    {
        Release();
        this.db = db;
        if (raw.sqlite3_prepare_v2(db.Handle, query, out stmt) != raw.SQLITE_OK)
        {
            string message = raw.sqlite3_errmsg(db.Handle).utf8_to_string();
            stmt = null;
            throw new Exception("Error with prepare query! error:" + message);
        }
        int count = raw.sqlite3_column_count(stmt);
        columns = new Dictionary<string, int>(count);
        for (int i = 0; i < count; i++) columns[raw.sqlite3_column_name(stmt, i).utf8_to_string()] = i;
        bindIndex = 1;
    }

    public string[] Names
    {
        get
        {
            var names = new string[columns.Count];
            columns.Keys.CopyTo(names, 0);
            return names;
        }
    }

    public void Bind(string str) { Check(str == null ? raw.sqlite3_bind_null(stmt, bindIndex++) : raw.sqlite3_bind_text(stmt, bindIndex++, str)); }
    public void Bind(int integer) { Check(raw.sqlite3_bind_int(stmt, bindIndex++, integer)); }
    public void Bind(long integer) { Check(raw.sqlite3_bind_int64(stmt, bindIndex++, integer)); }
    public void Bind(double real) { Check(raw.sqlite3_bind_double(stmt, bindIndex++, real)); }
    public void Bind(byte[] blob) { Check(blob == null ? raw.sqlite3_bind_null(stmt, bindIndex++) : raw.sqlite3_bind_blob(stmt, bindIndex++, blob)); }
    public void BindNull() { Check(raw.sqlite3_bind_null(stmt, bindIndex++)); }

    /// True on a row, false when done; throws on error.
    public bool Step()
    {
        int rc = raw.sqlite3_step(stmt);
        if (rc == raw.SQLITE_ROW) return true;
        if (rc == raw.SQLITE_DONE) return false;
        throw new Exception("Step failed! error:" + raw.sqlite3_errmsg(db.Handle).utf8_to_string());
    }

    public void Reset()
    {
        raw.sqlite3_reset(stmt);
        raw.sqlite3_clear_bindings(stmt);
        bindIndex = 1;
    }

    public void Release()
    {
        if (stmt != null)
        {
            raw.sqlite3_reset(stmt);
            stmt.Dispose();
            stmt = null;
        }
    }

    public bool IsNULL(string field) { return raw.sqlite3_column_type(stmt, Column(field)) == raw.SQLITE_NULL; }

    public int GetInteger(string field) { return raw.sqlite3_column_int(stmt, Typed(field, raw.SQLITE_INTEGER)); }
    public long GetLong(string field) { return raw.sqlite3_column_int64(stmt, Typed(field, raw.SQLITE_INTEGER)); }
    public double GetDouble(string field) { return raw.sqlite3_column_double(stmt, Typed(field, raw.SQLITE_FLOAT)); }
    public string GetString(string field) { return raw.sqlite3_column_text(stmt, Typed(field, raw.SQLITE_TEXT)).utf8_to_string(); }
    public byte[] GetBlob(string field) { return raw.sqlite3_column_blob(stmt, Typed(field, raw.SQLITE_BLOB)).ToArray(); }

    private int Column(string field)
    {
        int index;
        if (columns == null || !columns.TryGetValue(field, out index)) throw new Exception("SQLite column " + field + " not found!");
        return index;
    }

    // Like SQLiteKit, a value of another storage class (or NULL) is an error.
    private int Typed(string field, int type)
    {
        int index = Column(field);
        if (raw.sqlite3_column_type(stmt, index) != type) throw new Exception("SQLite column " + field + " is not of the expected type!");
        return index;
    }

    private void Check(int rc)
    {
        if (rc != raw.SQLITE_OK) throw new Exception("Bind failed! error:" + raw.sqlite3_errmsg(db.Handle).utf8_to_string());
    }
}
