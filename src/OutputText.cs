/*
 * Component for log text on a UILabel, holding a string list, a 30-entry limit constant and a
 * newline-based delimiter.
 */
using System.Collections.Generic;
using UnityEngine;

public class OutputText : MonoBehaviour
{
    #region #. Protected Value.

    //! 최대 저장 로그 수.
    private const int MAX_LOG_COUNT = 30;

    //! 로그를 출력할 오브젝트.
    [SerializeField]
    private UILabel label_ = null;

    //! 출력할 로그 리스트.
    private List<string> m_LogList = new List<string>();

    #endregion

    #region #. Private Value.

    //! 구분자.
    private readonly string m_Delimiter = "\n! ";

    #endregion

    #region #. Mono Behaviour.

    /// <summary>
    /// Ensures the list exists even though its field initializer already creates one.
    /// </summary>
    private void Awake()
    {
        if (m_LogList == null)
        {
            m_LogList = new List<string>();
        }
    }

    #endregion

    #region #. Mehtods.

    /// <summary>로그 텍스트를 설정.</summary>
    public void SetText(string msg)
    {
    }

    #endregion
}
