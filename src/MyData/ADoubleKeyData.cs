namespace MyData
{
	using UnityEngine;
	using System;

	/**
	 * @brief A type of Data with two keys.
	 */
	public abstract class ADoubleKeyData : AData
	{
		protected ADoubleKeyData()
		{
		}

		/// <summary>
		/// Both key types are null unless a subclass overrides them.
		/// </summary>
		public virtual System.Type GetKey1Type()
		{
			return null;
		}

		public virtual System.Type GetKey2Type()
		{
			return null;
		}
	}//public abstract class ADoubleKeyData : AData
}
