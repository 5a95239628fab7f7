/*
 * Colours a drive-type icon and picks its sprite according to the car's drive type.
 */
using UnityEngine;

namespace UISystem.Lobby
{
	public class uSetDriveType : MonoBehaviour
	{
		[SerializeField] private UISprite		iconBg_;
		[SerializeField] private UISprite		iconValue_;

		Color colorFWD = new Color32( 5 , 166, 250 , 255);
		Color colorRWD = new Color32( 9 , 227, 78 , 255);
		Color color4WD = new Color32( 255 , 57, 0 , 255);


		public void Init(MyData.Data.eCarDriveType _type)
		{
			string str = "name_";

			if (_type == MyData.Data.eCarDriveType.FrontWheelDrive)
			{
				iconBg_.color = colorFWD;
				// The sprite name is the "name_" prefix joined with a per-type suffix by
				// Values.MakeString.
				iconValue_.spriteName = Values.MakeString(str, "Fwd");
			}
			else
			if (_type == MyData.Data.eCarDriveType.RealWheelDrive)
			{
				iconBg_.color = colorRWD;
				iconValue_.spriteName = Values.MakeString(str, "Rwd");
			}
			else
			{
				// Any type other than front or rear wheel drive ends up here and gets the 4WD
				// colour and sprite.
				iconBg_.color = color4WD;
				iconValue_.spriteName = Values.MakeString(str, "4wd");
			}
		}
	}
}
