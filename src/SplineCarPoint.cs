/*
 * Tracks how far a target transform has travelled along the map spline, as a looping rate in
 * [0,1). Init parents this object under the map root, binds the target and starts at the start
 * line's rate. The owner must then call UpdatePosition each step; it searches near the last rate
 * only and stores the wrapped change in IncRate. Release or disabling stops updates until Init
 * runs again.
 */
using UnityEngine;


//==========================================================================================
//
//  스플라인 추적에 사용되는 트랜스폼을 관리하는 class
//
//==========================================================================================

public class SplineCarPoint : MonoBehaviour
{
	private const float CHECK_RATE_RANGE = 0.1f;

	[SerializeField]
	private Transform   m_TrTarget = null;

	[SerializeField]
	private bool        m_IsUpdate = false;



	//= Result =================================

	[SerializeField]
	private float       m_CursorRate;

	private float       m_IncRate;
	public float CursorRateAtBase
    {
		get { return m_CursorRate; }
	}

	public float IncRate
	{
		get { return m_IncRate; }
	}



	//==========================================


	private Vector3 m_TargetPos = Vector3.zero;
	
	private Transform m_Tr = null;


	void Awake()
	{
		m_Tr = transform;
	}

	public void Init( Transform trTarget )
	{
		m_Tr.parent = MapManager.Instance.GetMapRootTrans();

		m_TrTarget = trTarget;



		m_IsUpdate = true;


		m_TargetPos = Vector3.zero;

		m_CursorRate = MapManager.Instance.StartLineCursorRate;

		m_IncRate = 0.0f;

	}

	public void Release()
	{ 
		m_TrTarget = null;

		m_IsUpdate = false;
	}

	/** 업데이트 트랜스폼 처리
	  * @return true , 스플라인 rate 갱신 성공
	  * @return false , 스플라인 rate 값이 갱신 되지 않음.
	*/
	public bool UpdatePosition()
	{
		if ( m_IsUpdate == false || m_TrTarget == null )
		{
			return false;
		}

		Vector3 vMovePos = Vector3.zero;

		// Exact position match: when the target has not moved the method returns false and IncRate
		// keeps its last value.
		if ( m_TargetPos.Equals( m_TrTarget.position ) == false )
		{
			float fBackupRate = m_CursorRate;

			vMovePos = m_TargetPos = m_TrTarget.position;

			// The search window wraps. At rate 0.05 the minimum becomes 0.95 and the maximum 0.15.
			float fMinLineRate = Mathf.Repeat( m_CursorRate - CHECK_RATE_RANGE, 1.0f );
			float fMaxLineRate = Mathf.Repeat( m_CursorRate + CHECK_RATE_RANGE, 1.0f );

			MapManager.Instance.PosToCursorRate( ref vMovePos, ref m_CursorRate, fMinLineRate, fMaxLineRate, 0 );

			float fInc = m_CursorRate - fBackupRate;

			// A change over half a lap means the start line was crossed. For example, 0.98 to 0.02
			// gives -0.96, which is corrected to +0.04.
			if ( Mathf.Abs(fInc) > 0.5f )
			{
				if ( fInc < 0.0f )
				{
					fInc += 1.0f;
				}
				else
				{
					fInc -= 1.0f;
				}
			}

			m_IncRate = fInc;

			return true;
		}

		return false;
	}

	void OnDisable()
	{
		m_IsUpdate = false;
	}
}
