/*
 * Shop variant of the car info view that adds a kit-count label and loads the car icon through the
 * bundle manager.
 */
using UnityEngine;

namespace UISystem
{
	public class uItemCarInfo_Shop : uItemCarInfo
	{
		[SerializeField]
		private UILabel labKitCount_ = null;

        // Util
        #region Util
		public void SetItemCount(int _count)
		{
			labKitCount_.text = _count.ToString("00");
		}

		protected override void SetCarTexture()
		{
			// Skips reloading when the current texture's name already matches the body icon;
			// otherwise the texture stays hidden until the load callback shows it.
			if (carTex_.mainTexture != null && carTex_.mainTexture.name.Equals(carTable_.BodyTable.CarBodyIcon))
				return;

			SetActive_CarTex(false);
			Revolt3.BundleMgr.Ins.LoadCarIcon(carTex_, carTable_.BodyTable.CarBodyIcon, () => { SetActive_CarTex(true); }, true);
		}

        public override void Release()
        {
            base.Release();
            labKitCount_ = null;
        }
        #endregion Util
	}
}
