/*
 * Base for ad providers. Show stores the three callbacks and the real-time start, and Hide resets
 * the start to zero, which subclasses can check through IsValidRewardTime.
 */
using UnityEngine;
using System.Collections;

public class AdsBase : MonoBehaviour {

	protected bool  m_IsLoaded			= false;

	protected float m_StartShowTime		= 0.0f;

	/// <summary>
	/// Seconds of real time, so it is not affected by Time.timeScale.
	/// </summary>
	protected float	MIN_VALID_SHOW_TIME = 3.0f;

	public DelegateDefault DelegateViewFinish;
	public DelegateDefault DelegateViewSkip;
	public DelegateDefault DelegateViewFail;

	[SerializeField]
	public string m_AndroidID			= string.Empty;
	
	[SerializeField]
	public string m_iOSID				= string.Empty;

	public bool IsLoaded
	{
		get { return this.m_IsLoaded; }	
	}
	
	public virtual void Init()
	{

	}

	public virtual void Show( DelegateDefault finish = null, DelegateDefault skip = null, DelegateDefault fail = null )
	{
		this.DelegateViewFinish		= finish;
		this.DelegateViewSkip		= skip;
		this.DelegateViewFail		= fail;
		
		m_StartShowTime				= Time.realtimeSinceStartup;
	}

	public virtual void Hide()
	{
		m_StartShowTime = 0.0f;
	}

	public virtual IEnumerator CorPreLoad()
	{
		yield return null;
	}

	/// <summary>
	/// False while no show is running (start is zero). Example: shown at 10.0 s and checked at 12.5
	/// s gives 2.5 &lt; 3, so false.
	/// </summary>
	protected bool IsValidRewardTime()
	{
		bool bValid = false;

		if ( m_StartShowTime.Equals( 0.0f ) )
		{
			return bValid;
		}

		if ( ( Time.realtimeSinceStartup - m_StartShowTime ) >= MIN_VALID_SHOW_TIME )
		{
			bValid = true;
		}

		return bValid;
	}
}
