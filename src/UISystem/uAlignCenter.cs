/*
 * Centres this object horizontally on its parent: Set, run at Start or on demand, finds the x of
 * the far edge of a descendant widget and moves this object left by half of it.
 */
namespace UISystem
{
    using UnityEngine;

    public class uAlignCenter : MonoBehaviour
    {
        /// <summary>
        /// Widget Direction
        /// </summary>
        private enum eDirection
        {
            LEFT,
            RIGHT
        }

        /// <summary>
        /// 기준이 되는 Widget
        /// </summary>
        public UIWidget lastWidget_;

        /// <summary>
        /// (lastWidget_)Widget이 LEFT인지 RIGHT인지 Setting.
        /// </summary>
        [SerializeField]
        private eDirection widgetDirection_;

        /// <summary>
        /// Get center x position from last childwidget.
        /// </summary>
        public void Set()
        {
            if (lastWidget_ == null)
            {
                return;
            }

            Vector3 newPos = transform.localPosition;
            lastWidget_.UpdateAnchors();

            float resultHalf = 0.0f;
            // 하위 depth에 대한 계산
            Transform trans = lastWidget_.cachedTransform.parent;
            // Adds the local x of each ancestor between the widget and this object, which must sit
            // above it, to express the widget's x in this object's space.
            while (trans != transform)
            {
                resultHalf += trans.localPosition.x;
                trans = trans.parent;
            }

            // 마지막 widget에 의한 margin값 고려
            if (widgetDirection_ == eDirection.LEFT)
            {
                resultHalf += (lastWidget_.cachedTransform.localPosition.x - lastWidget_.width);
            }
            else
            {
                resultHalf += (lastWidget_.cachedTransform.localPosition.x + lastWidget_.width);
            }

            // LEFT subtracts the width and RIGHT adds it: an ancestor offset of 20, x 100, width
            // 60 and RIGHT give an edge of 180, so this object moves to -90.
            newPos.x = (resultHalf / 2.0f) * -1;
            transform.localPosition = newPos;
        }

        void Start()
        {
            Set();
        }

        public void Release()
        {
            lastWidget_ = null;
        }

        void OnDestroy()
        {
            Release();
        }
    }
}
