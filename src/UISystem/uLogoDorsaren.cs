using UnityEngine;
using System.Collections;

namespace UISystem
{
    //=========================================================
    // MU_LOGO_DORSAREN: the first main UI GameManager opens. It shows the Dorsaren logo for a while,
    // then hands over to the patch screen (MU_DOWNLOAD).
    public class uLogoDorsaren : MainUIBase
    {
        [SerializeField]
        GameObject          m_Dorsaren = null;

        [SerializeField]
        float               m_ShowTime = 3.0f;

        //=========================================================
        public override eMainUI GetUIType() { return eMainUI.MU_LOGO_DORSAREN; }

        //=========================================================
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            if (m_Dorsaren != null)
                m_Dorsaren.SetActive(true);

            StartCoroutine(ShowLogo());

            yield return null;
        }

        //=========================================================
        public override void OnKeyEscape()
        {
        }

        //=========================================================
        IEnumerator ShowLogo()
        {
            yield return new WaitForSeconds(m_ShowTime);

            // The fade of this UI's own opening may still hold the main UI lock.
            while (false == UIManager.Instance.OpenMainUI(eMainUI.MU_DOWNLOAD))
            {
                yield return null;
            }
        }
    }
}
