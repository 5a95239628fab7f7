namespace MyData
{
	using System;
	using System.Collections;
	using MyData.Data;

	/**
	 * @brief Inserts the rows of a data text (one CSV row a line, split as DataManager.Split does)
	 * through an insert query with one parameter (?) a column.
	 */
	public class SQEInsert : ASqliteQueryExecuter
	{
		private const int RowsPerFrame = 200;

		private string data_;

		public SQEInsert()
		{
		}

		public void Execute(string _strQuery, string _strData)
		{
			data_ = _strData;
			Execute(_strQuery);
		}

		public IEnumerator Execute_Async(string _strQuery, string _strData, Action _onFinished)
		{
			SQLiteDB db = DataManager.IsUpdateDB ? DataManager.OpenUpdateDB() : DataManager.OpenDB();
			string[] lines = _strData.Split('\n');
			for (int start = 0; start < lines.Length; start += RowsPerFrame)
			{
				Insert(db, _strQuery, lines, start, Math.Min(lines.Length, start + RowsPerFrame));
				yield return null;
			}
			if (_onFinished != null)
			{
				_onFinished();
			}
		}

		protected override void Execute(SQLiteDB _db, string _strQuery)
		{
			string[] lines = data_.Split('\n');
			Insert(_db, _strQuery, lines, 0, lines.Length);
		}

		private static void Insert(SQLiteDB _db, string _strQuery, string[] _lines, int _start, int _end)
		{
			// Prepared before BEGIN: a query that doesn't prepare must not leave the transaction open.
			var query = new SQLiteQuery(_db, _strQuery);
			Run(_db, "BEGIN");
			try
			{
				for (int i = _start; i < _end; ++i)
				{
					string line = _lines[i].TrimEnd('\r');
					if (line.Length == 0)
					{
						continue;
					}
					string[] values = DataManager.Split(line);
					for (int v = 0; v < values.Length; ++v)
					{
						query.Bind(values[v]);
					}
					query.Step();
					query.Reset();
				}
			}
			finally
			{
				query.Release();
				Run(_db, "COMMIT");
			}
		}

		private static void Run(SQLiteDB _db, string _sql)
		{
			var query = new SQLiteQuery(_db, _sql);
			query.Step();
			query.Release();
		}
	}
}
