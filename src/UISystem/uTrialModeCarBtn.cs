/*
 * Car slot in the trial showroom that shows a car's icon and name and highlights when selected.
 * Clicks are reported by slot index to the current uShowroomTrial main UI.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;

namespace UISystem
{
	public class uTrialModeCarBtn : MonoBehaviour
	{
		[SerializeField] int mBtnIndex;
		[SerializeField] MyUITexture mIconCar ;
		[SerializeField] MyUITexture mIconCarDisabled ;
		[SerializeField] UILabel mLabelName;
		[SerializeField] UISprite mBG;

		readonly Color bgColorON = new Color(0x00/255f, 0xb5/255f, 0xff/255f, 1.0f);
		readonly Color bgColorOFF = new Color(1f, 1f, 1f, 0x45/255f);


		void Awake ()
		{
			OnSelected(false);
		}

		public void Set(int _carJointID)
		{
			CarTableData _carData = GameManager.Instance.UserData.GetCarTable(_carJointID, false);

			string carIconPath = "Car/CarIcon/" + _carData.BodyTable.CarBodyIcon;
			// The icon may come back at once from the load call or later through the callback,
			// which also unloads the bundle. Both paths set the selected and the unselected
			// texture.
			var carIconTex = RV3Tools.LoadAssetAsync(carIconPath, (_go) => 
			{
				var tex =  _go as Texture;
				mIconCar.mainTexture = tex;
				mIconCarDisabled.mainTexture = tex;
				BundleMgr.UnloadAssetBundle(carIconPath, true);
			}, typeof(Texture) ) as Texture;
			if(carIconTex != null)
			{
				mIconCar.mainTexture = carIconTex;
				mIconCarDisabled.mainTexture = carIconTex;
			}

			mLabelName.text = GameManager.GetString(_carData.BodyTable.CarBodyName);
		}
		
		void OnClick()
		{
			// This assumes the open main UI is a uShowroomTrial; mBtnIndex tells it which slot was
			// clicked.
			uShowroomTrial uiShowroomTrial = UIManager.Instance.GetCurMainUI() as uShowroomTrial;
			uiShowroomTrial.SelectCar(mBtnIndex);
		}

		public void OnSelected(bool bSelected)
		{
			mIconCar.enabled = bSelected;
			mIconCarDisabled.enabled = !bSelected;
			// Selected shows an opaque blue background; unselected shows a faint, translucent
			// white one.
			mBG.color = bSelected ? bgColorON: bgColorOFF ;
		}

		public void SetEnableClick(bool bEnable)
		{
			GetComponent<BoxCollider>().enabled = bEnable;
		}
	}
}
