/*
 * Debug display for one user. SetInfo writes name, distance and torque into labels. It also
 * colours the state labels: red for drive or drift, whichever is active, red when correcting and
 * green when auto-racing. Start names each state label after its enum value and resets the panel.
 * m_State is indexed by eSTATE, so its inspector order must match the enum.
 */
using UnityEngine;

using Revolt3.Library;

public class MultiDebugUser : MonoBehaviour
{
    [SerializeField] private UILabel m_UserName = null;
    [SerializeField] private UILabel m_Dist = null;
    [SerializeField] private UILabel m_Torque = null;

    [SerializeField] private UILabel[] m_State = null;

    [SerializeField] private UILabel[] m_TextField = null;

    private Color m_ColorRed = new Color(1.0f, 0.0f, 0.0f);
    private Color m_ColorWhite = new Color(1.0f, 1.0f, 1.0f);
    private Color m_ColorGray = new Color(0.5f, 0.5f, 0.5f);
    private Color m_ColorGreen = new Color(0.0f, 1.0f, 0.0f);

    public enum eSTATE
    {
        AUTO = 0x00,
        DRIVE,
        DRIFT,
        CORRECT,
        MAX
    }

    #region #. MonoBehaviour
    private void Start()
    {
        // Runs with defaults: the name goes blank, distance and torque show 0, DRIVE turns red and
        // the other states white.
        SetInfo();

        // m_State needs at least four entries; null elements are skipped, but a shorter array
        // throws.
        if (m_State[(int)eSTATE.AUTO] != null)
            m_State[(int)eSTATE.AUTO].text = eSTATE.AUTO.ToString();
        
        if (m_State[(int)eSTATE.DRIVE] != null)
            m_State[(int)eSTATE.DRIVE].text = eSTATE.DRIVE.ToString();

        if (m_State[(int)eSTATE.DRIFT] != null)
            m_State[(int)eSTATE.DRIFT].text = eSTATE.DRIFT.ToString();

        if (m_State[(int)eSTATE.CORRECT] != null)
            m_State[(int)eSTATE.CORRECT].text = eSTATE.CORRECT.ToString();
    }
    #endregion

    #region #. Normal Function
    public void SetInfo(string strName = "", int iDist = 0, int iTorque = 0, bool isDrift = false, bool isCorrect = false, bool isAutoRace = false)
    {
        if (m_UserName != null)
            m_UserName.text = strName;

        if (m_Dist != null)
            m_Dist.text = iDist.ToString();

        if (m_Torque != null)
            m_Torque.text = iTorque.ToString();

        // DRIVE and DRIFT are exclusive. isDrift true turns DRIFT red and DRIVE white, and false
        // does the reverse.
        if (m_State[(int)eSTATE.DRIVE] != null)
            m_State[(int)eSTATE.DRIVE].color = isDrift ? m_ColorWhite : m_ColorRed;
        
        if (m_State[(int)eSTATE.DRIFT] != null)
            m_State[(int)eSTATE.DRIFT].color = isDrift ? m_ColorRed : m_ColorWhite;

        if (m_State[(int)eSTATE.CORRECT] != null)
            m_State[(int)eSTATE.CORRECT].color = isCorrect ? m_ColorRed : m_ColorWhite;

        // Auto race is highlighted in green instead of red.
        if (m_State[(int)eSTATE.AUTO] != null)
            m_State[(int)eSTATE.AUTO].color = isAutoRace ? m_ColorGreen : m_ColorWhite;
    }

    public void SetTextFieldActive(bool isActive = false)
    {
        // Only null elements are skipped; the array itself must be assigned.
        for (int i = 0; i < m_TextField.Length; ++i)
        {
            if (m_TextField[i] != null)
                m_TextField[i].color = isActive ? m_ColorWhite : m_ColorGray;
        }
    }
    #endregion
}
