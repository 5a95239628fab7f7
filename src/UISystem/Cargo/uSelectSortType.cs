/*
 * Body-type sort dropdown for the cargo list that fills a popup with type labels and stores the
 * picked type in a static field. When a choice is confirmed through SetButton, the registered
 * CarSort_ callback runs so the list can re-sort.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.Cargo
{
	public class uSelectSortType : MonoBehaviour
    {
        [SerializeField] private MyUIPopupList popupList_ = null;

        /// <summary>
        /// Static, so every instance shares the chosen type, and InitPopupList restores it the next
        /// time the list opens.
        /// </summary>
        public static eBodyType selectType_ = eBodyType.ALL;
		public DelegateDefault CarSort_;

		private void Awake()
        {
			popupList_.gameObject.SetActive(false);
            // 타입 리스트 입력
            const int count = 4;

            // Position i in the popup stands for the eBodyType whose value is i, which lets
            // SetType and InitPopupList convert between the two by casting; position 0 is labelled
            // ALL.
            for (int i = 0; i < count; i++)
            {
                if(i == 0)
                    popupList_.AddItem("ALL");
                else
                    popupList_.AddItem(((eBodyType)i).ToString().ToUpper());
            }
        }

		private void SetType(eBodyType _type)
        {
            selectType_ = _type;
            popupList_.SelectedItemIndex = (int)_type;
			if(CarSort_ != null)
			{
				CarSort_();
			}
        }

        public void InitPopupList()
        {
			popupList_.gameObject.SetActive(true);
            popupList_.SelectedItemIndex = (int)selectType_;
        }

		public void SetButton()
		{
			SetType((eBodyType)popupList_.SelectedItemIndex);
		}

		public void SetEnableList(bool _enable)
		{
			popupList_.enabled = _enable;
		}
    }
}
