namespace MyData
{
	using System;
	using System.Collections.Generic;

	/**
	 * @brief Reads the rows a query returns, its key parameters (?) bound in order (none for SQESelect).
	 */
	public abstract class SQESelectKey : ASqliteQueryExecuter
	{
		private Func<AData> getDataInstance_;
		private object[] keys_;
		private List<AData> datas_ = new List<AData>();

		protected AData[] Select(string _strQuery, Func<AData> _getDataInstance, params object[] _keys)
		{
			getDataInstance_ = _getDataInstance;
			keys_ = _keys;
			datas_.Clear();
			Execute(_strQuery);
			return datas_.ToArray();
		}

		protected override void Execute(SQLiteDB _db, string _strQuery)
		{
			var query = new SQLiteQuery(_db, _strQuery);
			try
			{
				for (int i = 0; i < keys_.Length; ++i)
				{
					BindKey(query, keys_[i]);
				}
				while (query.Step())
				{
					var data = getDataInstance_();
					data.SetData(query);
					datas_.Add(data);
				}
			}
			finally
			{
				query.Release();
			}
		}

		private static void BindKey(SQLiteQuery _query, object _key)
		{
			if (_key is string)
			{
				_query.Bind((string)_key);
			}
			else if (_key is float || _key is double)
			{
				_query.Bind(Convert.ToDouble(_key));
			}
			else
			{
				_query.Bind(Convert.ToInt64(_key));
			}
		}
	}
}
