/*
 * Builds the news list: it puts the scroll and arrow panels just above the parent panel, sets the
 * count label to a fixed 10, and creates 10 entries under the scroll view. Each entry starts at
 * the y that the previous entry reports and, from the second one on, has its top anchored to the
 * previous entry's line, so an entry that opens pushes the entries below it down.
 */
using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.Mail
{
    public class uNewsMenu : MonoBehaviour
    {
        [SerializeField] private GameObject objPrefab_ = null;
        [SerializeField] private UIScrollView scrollView_ = null;
        [SerializeField] private UIPanel panelScroll_ = null;
        [SerializeField] private UIPanel panelArrow_ = null;
        [SerializeField] private uWidgetWithLabel wwlNewsCount_ = null;

        private Transform traScrollView_ = null;
        [SerializeField] private List<uNewsItem> item_ = new List<uNewsItem>();

        public void Set()
        {
            // GetComponentInParent must find a UIPanel; the arrow panel is placed one level above
            // the scroll panel.
            int depth = GetComponentInParent<UIPanel>().depth;
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = depth + 2;

            wwlNewsCount_.text_ = "10";

            traScrollView_ = scrollView_.transform;
            Transform prevAnchor = null;
            float posY = 0f;
            for (int i = 0; i < 10; ++i)
            {
                Transform tra = Instantiate(objPrefab_).transform;
                tra.parent = traScrollView_;
                tra.localScale = Values.vector3One_;
                // The first entry sits at y 0; later ones use the previous entry's GetNextPosY.
                tra.localPosition = new Vector3(-9f, posY, 0f);
                tra.gameObject.SetActive(true);

                uNewsItem newsItem = tra.GetComponent<uNewsItem>();
                newsItem.Set();

                // The first entry has no anchor and keeps its position.
                if (prevAnchor != null)
                {
                    newsItem.SetAnchor(prevAnchor);
                }

                prevAnchor = newsItem.GetNextAnchor();
                posY = newsItem.GetNextPosY();

                item_.Add(newsItem);
            }
        }
    }
}
