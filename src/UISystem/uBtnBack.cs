/*
 * Back button that, unless alwaysOn is set, shows itself at Awake only when UIManager reports an
 * open sub UI, and closes the current sub UI when clicked.
 */
namespace UISystem
{
    using UnityEngine;

    public class uBtnBack : MonoBehaviour
    {
        [SerializeField]
        bool alwaysOn;

        void Awake()
        {
            if (!alwaysOn)
            {
                gameObject.SetActive((UIManager.Instance.GetSubUICount() > 0));
            }
        }

        public void OnClick_BtnBack()
        {
            SubUIBase curSubUI = UIManager.Instance.GetCurSubUI();
            curSubUI.OnBtnClose();
        }
    }
}
