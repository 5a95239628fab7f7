namespace MyData
{
	/**
	 * @brief Reads the rows of a table by key values (Execute: the first row).
	 */
	public class SQESelectTripleKey : SQESelectKey
	{
		public delegate AData GetDataInstanceDelegate();

		public SQESelectTripleKey()
		{
		}

		public ATripleKeyData Execute(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2, object _key3)
		{
			var datas = Select(_strQuery, () => _getDataInstanceDelegate(), _key1, _key2, _key3);
			return (datas.Length == 0) ? null : datas[0] as ATripleKeyData;
		}
	}
}
