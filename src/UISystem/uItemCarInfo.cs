/*
 * Fills a car card with a scrolling name, grade color, class icon, kit progress and car icon.
 * SetCar, given an item row or car data directly, stores carTable_ and then sets the kit text,
 * name, tween, icon and texture. carName_ and the virtual helpers read carTable_, so SetCar must
 * run first. Release drops the serialized references and also runs on destroy.
 */
namespace UISystem
{
    using Revolt3;
    using Revolt3.Car;
    using static Revolt3.Constants;
    using System;
    using UnityEngine;
    using MyData;

    public class uItemCarInfo : MonoBehaviour
    {
        [SerializeField]
        protected UILabel labKitState_;
        [SerializeField]
        protected UIPanel panelCarName_;
        [SerializeField]
        protected UISprite carGradeBg_;
        [SerializeField]
        protected UILabel labCarName_;
        [SerializeField]
        protected TweenPosition twPosCarName_;
        [SerializeField]
        protected UISprite iconClass_;
        [SerializeField]
        protected GameObject objUpdate_;
        [SerializeField]
        protected MyUITexture carTex_;
        protected CarTableData carTable_;

        public string carName_
        {
            get
            {
                // Throws if SetCar has not stored a car yet.
                return GameManager.GetString(this.carTable_.BodyTable.CarBodyName);
            }
        }

        public void SetCar(MyData.Data.RV3_ItemTable _itemTable)
        {
            CarTableData cartable = GameManager.Instance.UserData.GetCarTable(_itemTable.CarConnect, false);
            this.SetCar(cartable);
        }

        public void SetCar(CarTableData _carTable)
        {
            // Puts the name panel one depth above the nearest UIPanel found from this object
            // upward, so the clipped name draws over the card.
            int panelDepth = NGUITools.FindInParents<UIPanel>(base.gameObject).depth;
            this.panelCarName_.depth = panelDepth + 1;
            this.carTable_ = _carTable;
            this.SetKit();
            if (this.carGradeBg_ != null)
            {
                // The background is optional, and its color is looked up by the car's grade.
                this.carGradeBg_.color = Values.CarGradeBgColor[_carTable.BodyTable.CarGrade];
            }
            string carBodyName = GameManager.GetString(carTable_.BodyTable.CarBodyName);
            this.labCarName_.text = carBodyName;
            // Sizing the label to its text makes the width used by the tween the real text width.
            this.labCarName_.MakePixelPerfect();
            // The name slides from half the clip width right of center until its end passes the
            // left edge. With a clip width of 205 and a label width of 300, it moves from x 102.5
            // to -402.5. Because this reads the current clip region, SetUpdate should run before
            // SetCar.
            this.twPosCarName_.from.x = this.panelCarName_.baseClipRegion.z * 0.5f;
            this.twPosCarName_.to.x = ((this.panelCarName_.baseClipRegion.z * 0.5f) + this.labCarName_.width) * -1f;
            this.twPosCarName_.ResetToBeginning();
            // After the reset, the tween starts 30% of the way along.
            this.twPosCarName_.tweenFactor = 0.3f;
            this.twPosCarName_.PlayForward();
            this.iconClass_.spriteName = Constants.GetCarClassIcon(carTable_, false);
            this.SetCarTexture();
        }

        protected virtual void SetCarTexture()
        {
            // Reloads only when no texture is set or its name differs from CarBodyIcon. The icon
            // stays hidden until the load callback shows it.
            if (!(this.carTex_.mainTexture != null) || !this.carTex_.mainTexture.name.Equals(this.carTable_.BodyTable.CarBodyIcon))
            {
                this.SetActive_CarTex(false);
                BundleMgr.Ins.LoadCarIcon(this.carTex_, this.carTable_.BodyTable.CarBodyIcon,
                    () => 
                    {
                        this.SetActive_CarTex(true);
                    }, false);
            }
        }

        protected virtual void SetActive_CarTex(bool _active)
        {
            if (this.carTex_ == null)
            {
                Debug.LogError("!!! carTex_ == null");
            }
            else
            {
                this.carTex_.cachedGameObject.SetActive(_active);
            }
        }

        protected virtual void SetKit()
        {
            int haveCount = GameManager.Instance.UserData.GetInvenCount(this.carTable_.BodyTable.CarKitID);
            bool isKitFull;
            int nextPieceCount = GameManager.Instance.UserData.GetNextPieceCount(this.carTable_, out isKitFull);
            if (isKitFull)
            {
                // A full kit shows STR.Max. Otherwise STR.CompareValue formats owned and needed
                // pieces, for example 3 and 10.
                this.labKitState_.text = STR.Max;
            }
            else
            {
                this.labKitState_.text = string.Format(STR.CompareValue, haveCount, nextPieceCount);
            }
        }

        public void SetUpdate(bool _update)
        {
            if (_update)
            {
                this.objUpdate_.SetActive(true);
                // With the update marker shown, the name clip is shifted left by 17 and narrowed
                // from 205 to 165 to leave room.
                Vector4 newClipRegion = new Vector4(-17f, 0f, 165f, 32f);
                this.panelCarName_.baseClipRegion = newClipRegion;
            }
            else
            {
                this.objUpdate_.SetActive(false);
                Vector4 newClipRegion2 = new Vector4(0f, 0f, 205f, 32f);
                this.panelCarName_.baseClipRegion = newClipRegion2;
            }
        }

        public virtual void Release()
        {
            this.labKitState_ = null;
            this.panelCarName_ = null;
            this.labCarName_ = null;
            this.twPosCarName_ = null;
            this.iconClass_ = null;
            this.objUpdate_ = null;
            this.carTex_ = null;
        }

        void OnDestroy()
        {
            this.Release();
        }
    }
}
