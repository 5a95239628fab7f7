/*
 * Shows the user's cargo cars in a scrolling list built from a fixed pool of uCargoItem widgets,
 * with NGUI UIWrapContent recycling rows once the list outgrows the pool. SetSort, SetLimitList
 * and SetGPXCarList each store the entry RC value, replace cargoList_ from the user data and start
 * InitItem when objCargo_ is assigned. InitItem shows the loading object and restores the scroll
 * position captured in Awake. It then fills the pool one item every 0.1 s, hooks OnInitializeItem
 * for recycled rows and leaves scrolling on only for more than three cars. InitPanel stacks both
 * panels above the parent panel's depth.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Revolt3.Car;
using MyData.Data;
using Revolt3;

namespace UISystem.Cargo
{
	public class uCargoList : MonoBehaviour
    {
        [SerializeField] private UIScrollView scrollView_ = null;
        [SerializeField] private UIPanel panelScroll_ = null;
        [SerializeField] private UIPanel panelArrow_ = null;
        [SerializeField] private UIScrollBar scrollBar_ = null;

        [SerializeField] private UIWrapContent wrapContent_ = null;
        [SerializeField] private uCargoItem[] item_ = new uCargoItem[6];

        [SerializeField] private GameObject objCargo_ = null;
        [SerializeField] private GameObject objLoading_ = null;

        // Panel Setting
        private Vector3 resetPanelPos_, resetPanelOffset_;

        /// <summary>
        /// Passed to every item's CheckRC. SetGPXCarList sets it back to -1, which is the same as
        /// SetSort's default.
        /// </summary>
        private float enterRC_ = -1;

        // 크기순으로 자동정렬된 리스트
        public List<CarTableData> cargoList_ { get; private set; }

        void Awake()
        {
            // Kept so ScrollReset can return the panel to its starting position and clip offset
            // each time the list is rebuilt.
            resetPanelPos_ = panelScroll_.cachedTransform.localPosition;
            resetPanelOffset_ = panelScroll_.clipOffset;
        }

        public void InitPanel()
        {
            // Throws NullReferenceException when neither this object nor any of its parents has a
            // UIPanel.
            int baseDepth = GetComponentInParent<UIPanel>().depth;

            panelScroll_.depth = baseDepth + 1;
            panelArrow_.depth = baseDepth + 10;
        }

		private IEnumerator InitItem()
		{
            SetLoading(true);
            wrapContent_.enabled = true;
            wrapContent_.cullContent = false;
            wrapContent_.onInitializeItem = null;
            wrapContent_.maxIndex = cargoList_.Count - 1;

            panelArrow_.cachedGameObject.SetActive(cargoList_.Count > 3);

            ScrollReset();

            // With 4 cars and 6 pooled items, items 0-3 are filled 0.1 s apart and items 4-5 are
            // hidden.
            for(int i = 0; i < item_.Length; i++)
            {
                if(i >= cargoList_.Count)
                {
                    item_[i].SetActive(false);
                }
                else
                {
                    item_[i].SetActive(true);
                    item_[i].index_ = -1;
                    item_[i].Init(cargoList_[i], i);
                    item_[i].CheckRC(enterRC_);
                    yield return new WaitForSeconds (0.1f);
                }
            }

			// Only needed when cars outnumber pool items. With 10 cars and 6 items, rows scrolled
			// into view are refilled for indices up to maxIndex 9.
			if(cargoList_.Count > item_.Length)
			{
				wrapContent_.onInitializeItem = OnInitializeItem;
			}
			SetLoading(false);
			scrollView_.enabled = true;
			// The position is reset while the scroll view is still enabled. Scrolling is then
			// turned off for three or fewer cars, so a short list stays fixed.
			scrollView_.contentPivot = cargoList_.Count > 3 ? UIWidget.Pivot.TopLeft : UIWidget.Pivot.Top;
			scrollView_.ResetPosition();
			scrollView_.enabled = cargoList_.Count > 3;
		}

        private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
        {
            uCargoItem item = go.GetComponent<uCargoItem>();
            item.Init(cargoList_[realIndex], realIndex);
            item.CheckRC(enterRC_);
        }

        public void SetSort(eBodyType _type, bool _isGarage = false, float _enterRC = -1)
        {
            enterRC_ = _enterRC;
            cargoList_ = GameManager.Instance.UserData.GetCargoList(_type, _isGarage);

            if (objCargo_ != null)
            {
                StartCoroutine(InitItem());
            }
        }
        public void SetLimitList(MyData.Data.RV3_LimitGroupTable _table, bool _isGarage, float _enterRC)
        {
            enterRC_ = _enterRC;
            cargoList_ = GameManager.Instance.UserData.GetCargoList(_table, _isGarage);

            if (objCargo_ != null)
            {
                StartCoroutine(InitItem());
            }
        }

        // GPX 차량만 가지고 있는 목록 불러오는 함수
        public void SetGPXCarList(eCarRankType _carRankType, eBodyType _bodyType)
        {
            enterRC_ = -1;
            cargoList_ = GameManager.Instance.UserData.GetCargoList(_carRankType, _bodyType);

            if (objCargo_ != null)
            {
                StartCoroutine(InitItem());
            }
        }

        /// <summary>
        /// Puts the wrap content children back in name order and the panel back at its saved
        /// position, so each rebuilt list starts from the top.
        /// </summary>
        private void ScrollReset()
        {
            scrollBar_.value = 0;
            scrollView_.UpdateScrollbars();
            wrapContent_.SortAlphabetically();
            // Pannel 위치 초기화
            panelScroll_.cachedTransform.localPosition = resetPanelPos_;
            panelScroll_.clipOffset = resetPanelOffset_;
        }

        public void ItemReset()
        {
            for (int i = 0; i < item_.Length; i++)
            {
                item_[i].Reset();
            }
        }

        public void SetLoading(bool _loading)
        {
            objCargo_.SetActive(!_loading);
            objLoading_.SetActive(_loading);
        }
    }
}
