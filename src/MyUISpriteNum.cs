using UnityEngine;

/// <summary>
/// Shows a number with one sprite per digit: digit sprites are named prefix + digit, right-aligned,
/// and the leading unused digits are hidden.
/// </summary>
public class MyUISpriteNum : MonoBehaviour
{
	[SerializeField] UISprite[] m_Digits = null;
	[SerializeField] string m_Prefix = "";

	int m_Number = 0;

	public int Number
	{
		get { return m_Number; }
		set
		{
			m_Number = value;
			if (m_Digits == null)
			{
				return;
			}

			string text = Mathf.Abs(value).ToString();
			int offset = m_Digits.Length - text.Length;
			for (int i = 0; i < m_Digits.Length; ++i)
			{
				if (m_Digits[i] == null) continue;
				bool show = i >= offset;
				m_Digits[i].gameObject.SetActive(show);
				if (show)
				{
					m_Digits[i].spriteName = m_Prefix + text[i - offset];
				}
			}
		}
	}
}
