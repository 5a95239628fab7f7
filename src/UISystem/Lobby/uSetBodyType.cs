/*
 * Initialises one badge per car body type and disables every badge except the one that matches the
 * given type.
 */
using UnityEngine;

namespace UISystem.Lobby
{
	public class uSetBodyType : MonoBehaviour
	{
		[SerializeField] private uCarBodyType[]	carBodyType_;


		public void Init(MyData.Data.eBodyType _type)
		{
			for (int i=0; i < carBodyType_.Length; i++)
			{
				// Slot i stands for enum value i+1, so for a _type of value 2 only slot 1 is not
				// disabled.
				MyData.Data.eBodyType curType = (MyData.Data.eBodyType)(i+1);
				carBodyType_[i].Init(curType);
				if (_type != curType)
				{
					carBodyType_[i].Disable();
				}
			}
		}
	}
}
