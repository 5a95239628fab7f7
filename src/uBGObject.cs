/*
 * Toggles seasonal scenery once at start from the game manager's event flag: the default effect
 * shows outside events, while the snow effect and tree show during them; unassigned objects are
 * skipped.
 */
using UnityEngine;

public class uBGObject : MonoBehaviour
{
    [SerializeField] private GameObject m_DefaultEffect;
    [SerializeField] private GameObject m_SnowEffect;
    [SerializeField] private GameObject m_XMasTree;

	void Start()
    {
        bool isEvent = Revolt3.GameManager.Instance.IsEventFlag;

        if (m_DefaultEffect != null)
        {
            m_DefaultEffect.SetActive(!isEvent);
        }

        if (m_SnowEffect != null)
        {
            m_SnowEffect.SetActive(isEvent);
        }

        if (m_XMasTree != null)
        {
            m_XMasTree.SetActive(isEvent);
        }
    }
}
