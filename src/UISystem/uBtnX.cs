/*
 * Close button: outside the lobby, or when UIManager's scenario check is true, it closes only the
 * current sub UI; otherwise it calls OnBtnCloseAll on it.
 */
namespace UISystem
{
    using UnityEngine;

    public class uBtnX : MonoBehaviour
    {
        public void OnClick_BtnX()
        {
            if (!RV3Tools.IsInLobby() || UIManager.Instance.CheckScenario())
            {
                SubUIBase curSub = UIManager.Instance.GetCurSubUI();
                curSub.OnBtnClose();
            }
            else
            {
                SubUIBase curSub = UIManager.Instance.GetCurSubUI();
                curSub.OnBtnCloseAll();
            }
        }
    }
}
