/*
 * Runs one SQL statement against a database chosen by DataManager: the one from OpenUpdateDB when
 * IsUpdateDB is true, otherwise the one from OpenDB. Execute(string) opens it, passes it to a
 * subclass's Execute(db, query), and logs any exception instead of rethrowing it.
 */
namespace MyData
{
	using UnityEngine;
	using System;

	public abstract class ASqliteQueryExecuter
	{
		protected ASqliteQueryExecuter()
		{
		}

		public void Execute(string _strQuery)
		{
			SQLiteDB db = null;
			if( MyData.Data.DataManager.IsUpdateDB )
			{
			    db = MyData.Data.DataManager.OpenUpdateDB();
			}
			else
			{
				db = MyData.Data.DataManager.OpenDB();
			}
			try
			{
				Execute(db, _strQuery);
			}
			catch(Exception e)
			{
				Debug.LogError(e);
			}
		}

		protected abstract void Execute(SQLiteDB _db, string _strQuery);
	}

	public class SQECreateTable : ASqliteQueryExecuter
	{
		public SQECreateTable()
		{
		}

		protected override void Execute(SQLiteDB _db, string _strQuery)
		{
			var query = new SQLiteQuery(_db, _strQuery);
			query.Step();
			query.Release();
		}
	}

	public class SQEDropTable : ASqliteQueryExecuter
	{
		public SQEDropTable()
		{
		}
		SQLiteQuery query;
		protected override void Execute(SQLiteDB _db, string _strQuery)
		{
			// The query object is created on the first call and reused on later calls through
			// SetQuery with the new database and text.
			if( query == null )
			{
				query = new SQLiteQuery(_db, _strQuery);
			}
			else
			{
				query.SetQuery(_db, _strQuery);
			}
			query.Step();
			query.Release();
		}
	}
}
