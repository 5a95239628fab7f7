namespace MyData
{
	using UnityEngine;
	using System;
	
	/**
	 * @brief A type of Data with single key.
	 */
	public abstract class ASingleKeyData : AData
	{
		protected ASingleKeyData()
		{
		}

		/// <summary>
		/// This is null unless overridden; each table shown returns the type of its int key.
		/// </summary>
		public virtual System.Type GetKey1Type()
		{
			return null;
		}
	}//public abstract class ASingleKeyData : AData
}
