/*
 * Plays a staged intro each time the popup is enabled. It first resets every animated part to its
 * start state, then waits until UIManager no longer reports a sub-UI lock. It then slides the
 * base, scales the description, shows the label and finally turns on the guide effects, one step
 * after another.
 */
using UnityEngine;
using System.Collections;
using UISystem;

public class PopupProcess : MonoBehaviour 
{
	[SerializeField]
	private Transform baseTrans_ = null;
	[SerializeField]
	private Transform descTrans_ = null;
	[SerializeField]
	private GameObject labelObj_ = null;
	[SerializeField]
	private GameObject[] guideEffect_ = null;

	[SerializeField]
	private Vector3 baseTransFrom_ = Vector3.zero;
	[SerializeField]
	private Vector3 baseTransTo_ = Vector3.zero;
	[SerializeField]
	private Vector3 descScaleFrom_ = Vector3.zero;
	[SerializeField]
	private Vector3 descScaleTo_ = Vector3.zero;

	void OnEnable()
	{
		// Unity stops a coroutine when its GameObject is deactivated, so disabling mid-animation
		// halts it, and the next enable restarts from Init.
		StartCoroutine(Update_Coroutine());
	}

	private void Init()
	{
		baseTrans_.localPosition = baseTransFrom_;
		descTrans_.localScale = descScaleFrom_;
		labelObj_.SetActive(false);
		for(int i=0; i<guideEffect_.Length; ++i)
			guideEffect_[i].SetActive(false);
	}

	private IEnumerator Update_Coroutine()
	{
		// Reset runs before the lock wait, so the popup sits in its start pose while it waits.
		Init();

		while (UIManager.Instance.IsSubUILock) yield return null;

		// Each of the two animated phases lasts 0.5 seconds.
		float endTime = 0.5f;
		// Real time ignores Time.timeScale, so the animation still plays while the game is paused.
		float startTime = Time.realtimeSinceStartup;
		float progressTime = 0;
		while(progressTime < 1.0f)
		{
			// Progress can pass 1 on the last frame, but Vector3.Lerp clamps t: at 0.6 s, 0.6 /
			// 0.5 = 1.2 is clamped, so the end value is exactly the target.
			progressTime = (Time.realtimeSinceStartup - startTime) / endTime;
			baseTrans_.localPosition = Vector3.Lerp(baseTransFrom_, baseTransTo_, progressTime);
			yield return null;
		}
		yield return null;

		startTime = Time.realtimeSinceStartup;
		progressTime = 0;
		while(progressTime < 1.0f)
		{
			progressTime = (Time.realtimeSinceStartup - startTime) / endTime;
			descTrans_.localScale = Vector3.Lerp(descScaleFrom_, descScaleTo_, progressTime);
			yield return null;
		}
		yield return null;

		labelObj_.SetActive(true);
		yield return null;

		for(int i=0; i<guideEffect_.Length; ++i)
			guideEffect_[i].SetActive(true);
		yield return null;
	}
}
