/*
 * Shows one car in the RC book: name, body type, class icon, grade colour, kit progress and the
 * car icon. The icon is drawn normally when the user owns the car and with a gray shader when not.
 * Set fills everything from a car table. Icon textures are shared through a static cache on
 * uPopupRcBook; on a miss the icon is loaded from bundles and added to the cache when the load
 * completes. SetEffect flashes an effect object, and OnClick_Info opens the cargo info popup for
 * the stored table.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Revolt3;
using Revolt3.User;
using static Revolt3.Constants;
using Revolt3.Car;

namespace UISystem.RcBook
{
	public class uCarListItem : MonoBehaviour
	{
		[SerializeField]
		private MyUITexture	carTex_;				//차량 텍스쳐
		[SerializeField]
		private UILabel		labPiece_;				//부품 갯수
		[SerializeField]
		private UILabel		labCarName_;			//차량 이름
		[SerializeField]
		private UISprite	gradeLine_;
		[SerializeField]
		private UISprite	rankIcon_;
		[SerializeField]
		private uCarBodyType	bodyType_;				//차량 종류
		[SerializeField]
		private UnityEngine.Shader	carShaderNormal_;
		[SerializeField]
		private UnityEngine.Shader	carShaderGray_;
		[SerializeField]
		private UnityEngine.GameObject objEff_;

		private CarTableData carTable_;

		public void Set(CarTableData _carTable)
		{
			carTable_ = _carTable;
			// A null table hides the entry, and OnClick_Info then does nothing because carTable_
			// stays null.
			if (carTable_ == null)
			{
				Hide();
				return;
			}

			// Ownership decides both the kit label and which shader the icon gets.
			bool haveCar = GameManager.Instance.UserData.CheckHaveCar(carTable_.CarJointID);
			labCarName_.text = GameManager.GetString(carTable_.BodyTable.CarBodyName);
			bodyType_.Init(carTable_.BodyTable.BodyType);
			rankIcon_.spriteName = Constants.GetCarClassIcon(carTable_);
			gradeLine_.color = Values.CarGradeBgColor[carTable_.BodyTable.CarGrade];
			SetKit(haveCar);
			//텍스쳐 확정 전까지 숨김
			carTex_.cachedGameObject.SetActive(false);

			//텍스쳐 확정
			if (uPopupRcBook.carTexList.ContainsKey(carTable_.BodyTable.CarBodyIcon))
			{
				carTex_.mainTexture = uPopupRcBook.carTexList[carTable_.BodyTable.CarBodyIcon];
				carTex_.cachedGameObject.SetActive(true);
				carTex_.shader = haveCar ? carShaderNormal_ : carShaderGray_;
			}
			else
			{
				// On a cache miss the icon stays hidden until the load callback stores the texture
				// under the icon name and shows it.
				BundleMgr.Ins.LoadCarIcon(carTex_, carTable_.BodyTable.CarBodyIcon, ()=>
					{
						uPopupRcBook.carTexList.Add(carTable_.BodyTable.CarBodyIcon, carTex_.mainTexture);
						carTex_.cachedGameObject.SetActive(true);
						carTex_.shader = haveCar ? carShaderNormal_ : carShaderGray_;
					});
			}
		}
		public void Hide()
		{
			gameObject.SetActive(false);
		}

		private void SetKit(bool _haveCar)
		{
			int	kitCount = GameManager.Instance.UserData.GetInvenCount(carTable_.BodyTable.CarKitID);
			int	kitCountTotal = carTable_.BodyTable.CarKitValue;

			//가지고 있으면
			if (_haveCar)
			{
				// An owned car shows the full total on both sides, for example 30 and 30 with a
				// total of 30, whatever the inventory holds. Otherwise it shows owned kits against
				// the total, such as 12 and 30.
				labPiece_.text = string.Format(Constants.STR.CompareValue, kitCountTotal, kitCountTotal);
			}
			else
			{
				labPiece_.text = string.Format(Constants.STR.CompareValue, kitCount, kitCountTotal);
			}
		}
		
		public void SetEffect()
		{
			CoroutineMgr.StartCoroutine(CorSetEffect());
		}
		private IEnumerator CorSetEffect()
		{
			objEff_.SetActive(true);
			// The effect object stays visible for two seconds, then hides again.
			yield return new WaitForSeconds(2f);
			objEff_.SetActive(false);
		}

		public void OnClick_Info()
		{
			if (carTable_ == null)
			{
				return;
			}

			uPopupCargo_Info.Value value = new uPopupCargo_Info.Value(carTable_);
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_INFO, value);
		}
	}
}
