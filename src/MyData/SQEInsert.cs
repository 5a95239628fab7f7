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

		// The rows the next Execute(_db, _strQuery) inserts: lines_[start_, end_).
		private string[] lines_;
		private int start_;
		private int end_;

		public SQEInsert()
		{
		}

		public void Execute(string _strQuery, string _strData)
		{
			string[] lines = _strData.Split('\n');
			Execute(_strQuery, lines, 0, lines.Length);
		}

		public IEnumerator Execute_Async(string _strQuery, string _strData, Action _onFinished)
		{
			string[] lines = _strData.Split('\n');
			for (int start = 0; start < lines.Length; start += RowsPerFrame)
			{
				Execute(_strQuery, lines, start, Math.Min(lines.Length, start + RowsPerFrame));
				yield return null;
			}
			if (_onFinished != null)
			{
				_onFinished();
			}
		}

		// One transaction through ASqliteQueryExecuter.Execute (the DB it opens, the error it logs).
		private void Execute(string _strQuery, string[] _lines, int _start, int _end)
		{
			lines_ = _lines;
			start_ = _start;
			end_ = _end;
			Execute(_strQuery);
			lines_ = null;
		}

		protected override void Execute(SQLiteDB _db, string _strQuery)
		{
			// Prepared before BEGIN: a query that doesn't prepare must not leave the transaction open.
			var query = new SQLiteQuery(_db, _strQuery);
			Run(_db, "BEGIN");
			try
			{
				for (int i = start_; i < end_; ++i)
				{
					string line = lines_[i].TrimEnd('\r');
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
