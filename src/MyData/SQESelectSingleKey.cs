namespace MyData
{
	/**
	 * @brief Reads the rows of a table by key values (Execute: the first row, ExecuteForMulti: all).
	 */
	public class SQESelectSingleKey : SQESelectKey
	{
		public delegate AData GetDataInstanceDelegate();

		public SQESelectSingleKey()
		{
		}

		public ASingleKeyData Execute(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate, object _key1)
		{
			var datas = Select(_strQuery, () => _getDataInstanceDelegate(), _key1);
			return (datas.Length == 0) ? null : datas[0] as ASingleKeyData;
		}

		public AData[] ExecuteForMulti(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate, object _key1)
		{
			return Select(_strQuery, () => _getDataInstanceDelegate(), _key1);
		}
	}
}
