/*
 * Shows one debug entry per multiplayer player whenever the panel is enabled, pairing m_User
 * entries with PlayerList players by index; every entry is hidden first so only slots holding a
 * player reappear.
 */
using UnityEngine;

//using Revolt3.Category;
using Revolt3.Mode;
//using Revolt3.Data.External;
using Revolt3.Library;

public class MultiDebugPanel : MonoBehaviour
{
    [SerializeField] private MultiDebugUser[] m_User = null;

    #region #. MonoBehaviour
    private void OnEnable()
    {
        for (int i = 0; i < m_User.Length; ++i)
        {
            if (m_User[i] == null)
                continue;

            m_User[i].gameObject.SetActive(false);
        }

        if (Revolt3.Library.Singleton<MultiMgr>.Instance != null)
        {
            int iMySlotID = Revolt3.Library.Singleton<MultiMgr>.Instance.MySlotID;

            for (int i = 0; i < Revolt3.Library.Singleton<MultiMgr>.Instance.PlayerList.Count; ++i)
            {
                Multi.PlayerInfo info = Revolt3.Library.Singleton<MultiMgr>.Instance.PlayerList[i];
                if (info == null)
                    continue;

                if (m_User[i] == null)
                    continue;

                m_User[i].gameObject.SetActive(true);

                bool isActive = false;
                // The text field is switched off for the local player's own slot or for a player
                // whose handler is the local AI, and left on for everyone else.
                if (i.Equals(iMySlotID))
                    isActive = true;
                else if (info.Handler != null && info.Handler.IsMyAI)
                    isActive = true;

                m_User[i].SetTextFieldActive(!isActive);
            }
        }
    }

    private void FixedUpdate()
    {
        // Returns early unless the game is in multiplayer mode and the manager exists.
        if (!Revolt3.GameManager.Instance.CurrentGameMode.Equals(eGameMode.MULTIPLAY))
            return;

        if (Revolt3.Library.Singleton<MultiMgr>.Instance == null)
            return;
    }

    #endregion
}
