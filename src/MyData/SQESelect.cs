namespace MyData
{
	/**
	 * @brief Reads every row a query returns (a query with no key parameters).
	 */
	public class SQESelect : SQESelectKey
	{
		public delegate AData GetDataInstanceDelegate();

		public SQESelect()
		{
		}

		public AData[] Execute(string _strQuery, GetDataInstanceDelegate _getDataInstanceDelegate)
		{
			return Select(_strQuery, () => _getDataInstanceDelegate());
		}
	}
}
