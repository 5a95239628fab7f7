/*
 * Ad provider whose Init and Show pass straight to AdsBase, so showing only records the callbacks
 * and the start time.
 */
using UnityEngine;


public class AdsColony : AdsBase
{	
	/// <summary>
	/// Per-platform zone IDs set in the Inspector; null until assigned.
	/// </summary>
	[SerializeField]
	private string m_AndroidZoneID						= null;
	
	[SerializeField]
	private string m_IOSZoneID							= null;
	
	
	//========================================================
	//
	//  일시 데이터
	//
	//========================================================
	
	
	

	private string m_AppID;
	
	private string m_AppZoneID;



	public override void Init()
	{
		base.Init();
	}

	public override void Show(DelegateDefault finish = null, DelegateDefault skip = null, DelegateDefault fail = null)
	{
		base.Show(finish, skip, fail);
	}
}
