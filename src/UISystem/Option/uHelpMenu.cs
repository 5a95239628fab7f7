/*
 * Runs the help page. Clicking a help item moves a select bar onto it and shows that item's title
 * and text lines in a value panel. Init sets the scroll panels one depth above the parent panel
 * and gives each item its index and the click callback. Each enable goes back to the first item
 * and the top of the scroll.
 */
using UnityEngine;
using static Revolt3.Constants;

namespace UISystem.Option
{
    public class uHelpMenu : MonoBehaviour
    {
        [SerializeField]
        private UIPanel[] panelScroll_ = null;
        [SerializeField]
        private UIScrollBar scrollBar_ = null;

        [SerializeField]
        private UISprite traSelectBar_ = null;
        [SerializeField]
        private uHelpItem[] item_ = null;

        [SerializeField]
        private uHelpValueItem helpValue_ = null;

        private readonly Vector3 selectPos_ = new Vector3(52f, 1f, 0f);

        private void OnEnable()
        {
            OnClick_Item(0);
            scrollBar_.value = 0f;
        }

        public void Init()
        {
            int baseDepth = GetComponentInParent<UIPanel>().depth + 1;
            for (int i = 0; i < panelScroll_.Length; ++i)
            {
                panelScroll_[i].depth = baseDepth;
            }

            for (int i = 0; i < item_.Length; ++i)
            {
                item_[i].Init(i, OnClick_Item);
            }
        }

        private void OnClick_Item(int _index)
        {
            // The select bar is moved under the chosen item at a fixed local offset. It is then
            // told its parent changed, so it rebinds to the new hierarchy.
            traSelectBar_.cachedTransform.parent = item_[_index].transform_;
            traSelectBar_.cachedTransform.localPosition = selectPos_;
            traSelectBar_.cachedTransform.localScale = Values.vector3One_;
            traSelectBar_.ParentHasChanged();

            helpValue_.Set(item_[_index].titleID_, item_[_index].valueIDs_);
        }
    }
}
