namespace MyData
{
	using UnityEngine;
	using System;
	
	/**
	 * @brief A type of Data with triple key.
	 */
	public abstract class ATripleKeyData : AData
	{
		protected ATripleKeyData()
		{
		}

		/// <summary>
		/// All three key types are null unless a subclass overrides them.
		/// </summary>
		public virtual System.Type GetKey1Type()
		{
			return null;
		}
		
		public virtual System.Type GetKey2Type()
		{
			return null;
		}

		public virtual System.Type GetKey3Type()
		{
			return null;
		}
	}//public abstract class ATripleKeyData : AData
}
