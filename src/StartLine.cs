/*
 * Holds the start line's serialized start slots and root transform, and toggles the goal-line
 * object while remembering whether it is shown.
 */
using UnityEngine;

//==========================================================================================
//
//  출발지점 오브젝트에 붙어있는 class
//
//==========================================================================================

public class StartLine : MonoBehaviour
{
	[SerializeField]
	private Transform   rootTrans_			= null;
	
	[SerializeField]
	private Transform[] startTransArray_	= null;
	
	[SerializeField]
	private GameObject  goalLineObject_		= null;
	
	private bool        isShowGoalLine_		= false;
	
	
	public Transform[] GetStartTransArray()
	{
		return startTransArray_;
	}
	
	/// <summary>
	/// No bounds check; an index outside startTransArray_ throws.
	/// </summary>
	public Transform StartTrans( int _index )
	{
		return startTransArray_[_index];
	}
	
	public Vector3 RootPosition
	{
		get { return rootTrans_.position; }
	}
	
	public void ShowGoalLineObject( bool _show )
	{
		// The assignment inside the call keeps the stored flag and the object's active state in
		// step.
		goalLineObject_.SetActive( isShowGoalLine_ = _show );
	}
	
	public bool GetIsShowGoalLine()
	{
		return isShowGoalLine_;
	}
}
