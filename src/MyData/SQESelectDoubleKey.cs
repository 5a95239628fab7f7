namespace MyData
{
	/**
	 * @brief Reads the rows of a table by key values (Execute: the first row, ExecuteForMulti: all).
	 */
	public class SQESelectDoubleKey : SQESelectKey
	{
		public delegate AData GetDataInstanceDelegate();

		public SQESelectDoubleKey()
		{
		}

		public ADoubleKeyData Execute(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2)
		{
			var datas = Select(_strQuery, () => _getDataInstanceDelegate(), _key1, _key2);
			return (datas.Length == 0) ? null : datas[0] as ADoubleKeyData;
		}

		public AData[] ExecuteForMulti(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2)
		{
			return Select(_strQuery, () => _getDataInstanceDelegate(), _key1, _key2);
		}
	}
}
