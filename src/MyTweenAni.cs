using UnityEngine;

/// <summary>
/// Plays the NGUI tweens of an effect (this object and its children) together from the beginning.
/// IsPlay stays true while one of them runs, so pooled effects (the "+N" nitro HUD) can be reused when done.
/// </summary>
public class MyTweenAni : MonoBehaviour
{
	UITweener[] m_Tweens = null;

	public bool IsPlay
	{
		get
		{
			foreach (UITweener tw in Tweens)
			{
				if (tw != null && tw.enabled)
				{
					return true;
				}
			}
			return false;
		}
	}

	UITweener[] Tweens
	{
		get
		{
			if (m_Tweens == null)
			{
				m_Tweens = GetComponentsInChildren<UITweener>(true);
			}
			return m_Tweens;
		}
	}

	public void Play()
	{
		foreach (UITweener tw in Tweens)
		{
			if (tw == null) continue;
			tw.tweenFactor = 0f;
			tw.Sample(0f, false);
			tw.PlayForward();
		}
	}

	public void Stop()
	{
		foreach (UITweener tw in Tweens)
		{
			if (tw == null) continue;
			tw.ResetToBeginning();
			tw.enabled = false;
		}
	}

	public void SetActive(bool _active)
	{
		gameObject.SetActive(_active);
		if (_active)
		{
			Play();
		}
		else
		{
			Stop();
		}
	}
}
