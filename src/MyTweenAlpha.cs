using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TweenAlpha that can restart every enabled instance at once, so blinking marks ("new", upgradable) blink in step.
/// </summary>
public class MyTweenAlpha : TweenAlpha
{
	static readonly List<MyTweenAlpha> m_Instances = new List<MyTweenAlpha>();

	public static void TotalReset()
	{
		foreach (MyTweenAlpha tw in m_Instances.ToArray())
		{
			if (tw == null) continue;
			tw.ResetToBeginning();
			tw.PlayForward();
		}
	}

	void OnEnable()
	{
		if (!m_Instances.Contains(this))
		{
			m_Instances.Add(this);
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		m_Instances.Remove(this);
	}
}
