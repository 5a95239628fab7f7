/*
 * Base for data rows: SetData hands a SQLite query to the OnSetData hook that subclasses override,
 * and GetInt/GetFloat parse strings with Convert.
 */
namespace MyData
{
	using UnityEngine;
	using System;

	/**
	 * @brief Include a shared data.
	 */
	public abstract class AData
	{
		protected AData()
		{
		}

		public void SetData(SQLiteQuery _query)
		{
			OnSetData(_query);
		}

		protected virtual void OnSetData(SQLiteQuery _query)
		{
		}


		//Reference
		public int GetInt(string _query)
		{
			return Convert.ToInt32(_query);
		}
		public float GetFloat(string _query)
		{
			return Convert.ToSingle(_query);
		}
		public string GetString(string _query)
		{
			return _query;
		}

	}
}
