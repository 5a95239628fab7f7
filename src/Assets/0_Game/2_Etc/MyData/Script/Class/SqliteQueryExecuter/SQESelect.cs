namespace MyData
{
	using System.Collections.Generic;

	/**
	 * @brief Reads every row a query returns.
	 */
	public class SQESelect : ASqliteQueryExecuter
	{
		public delegate AData GetDataInstanceDelegate();

		private GetDataInstanceDelegate getDataInstanceDelegate_;
		private List<AData> datas_ = new List<AData>();

		public SQESelect()
		{
		}

		public AData[] Execute(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate)
		{
			getDataInstanceDelegate_ = _getDataInstanceDelegate;
			datas_.Clear();
			Execute(_strQuery);
			return datas_.ToArray();
		}

		protected override void Execute(SQLiteDB _db, string _strQuery)
		{
			var query = new SQLiteQuery(_db, _strQuery);
			try
			{
				while (query.Step())
				{
					var data = getDataInstanceDelegate_();
					data.SetData(query);
					datas_.Add(data);
				}
			}
			finally
			{
				query.Release();
			}
		}
	}
}
