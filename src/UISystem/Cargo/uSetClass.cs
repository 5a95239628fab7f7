/*
 * Fills a car's class icon and a row of grade icons, turning each later icon on or off from the
 * user's upgrade level for that car.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Cargo
{
	public class uSetClass : MonoBehaviour
	{
		[SerializeField] private UISprite iconClass_ = null;
		[SerializeField] private UISprite[] iconUpgrade_ = null;

		public void Set(Revolt3.Car.CarTableData _table)
		{
			iconClass_.spriteName = Constants.GetCarClassIcon(_table);
			int upgrade = GameManager.Instance.UserData.GetUpgradeLevel(_table, false);
			string[] grade = new string[] { "d", "c", "b", "a", "s" };
			// BodyStartGrade counts from 1, so with start grade 2, idx is 1 and icons 0, 1 and 2
			// show "c", "b" and "a".
			int idx = _table.BodyTable.BodyStartGrade - 1;
			iconUpgrade_[0].spriteName = Values.MakeString("icon_", grade[idx], "-class_on");
			for(int i = 1; i < iconUpgrade_.Length; i++)
			{
				string onoff;
				// Icon i lights once the upgrade level reaches i, so level 0 leaves every icon
				// after the first off.
				if(upgrade >= i)
				{
					onoff = "on";
				}
				else
				{
					onoff = "off";
				}
				iconUpgrade_[i].spriteName = Values.MakeString("icon_", grade[idx + i], "-class_", onoff);
			}
		}
	}
}
