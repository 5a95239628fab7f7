using System;
using UnityEngine;
using System.Collections;
using Revolt3;
using Revolt3.Car;

//==========================================================================================
//
//  AI를 제어하는 커서.
//  자동차가 지나간 경로를 추적하며, 예측경로를 계산하여 트랜스폼 이동을 계산
//
//==========================================================================================

public class SplinePointByCursor : AITarget
{
	//==========================================================================================
	//
	//  정의 변수 선언
	//
	//==========================================================================================

	private const float MAX_CHECKTIME_BACKMOVE					= 0.1f; //커서 지점 되돌아간 상태를 체크하기 위해 필요한 체크타임 시간

	private const float MAX_DIST_CURSOR_BY_CHASER				= 35.0f; //자동차가 계산스플라인 위치보다 경로가 짧은 경우, 가까워지도록 체크하기위한 거리값 수치

	private const float CHECK_PASS_FINISH_LINE_RATE				= 0.5f;

	private const float CHECK_RATE_RANGE						= 0.1f;

	private const float CHECK_TIME_CURSOR_POSITION				= 0.5f; //AI가 현재위치에서 이동하는지 확인하기 위한 체크 시간

	private const float CHECK_TIME_STAY_POSITION				= 1.0f; //AI가 현위치에서 움직이지 않는 상태 확인하기 위한 체크타임 시간

	private const float CHECK_TIME_FLIP							= 1.0f; //현재 전복상태를 확인하기 위한 체크타임 시간

	private const float CHECK_TIME_CHANGE_LINE					= 3.0f; //다음 커브 지점으로 이동하기 위해서 체크하는 시간. 자동차 플레이어 경로 이탈방지.

	
	private const int ITERATIN_VALUE							= 5;

	
	//==========================================================================================
	//
	//  구조체 선언
	//
	//==========================================================================================

	public struct SBACKMOVE_INFO //뒤로가기 체크
	{
		public float CheckRate;		//체크레이트
		public float CheckTime;		//체크타임
		public float BeginTime;		//뒤로가는 시간

		public bool IsBackMove;

		public void Init( float fRate = 0.0f , float fTime = 0.0f )
		{
			this.CheckRate		= fRate;
			this.CheckTime		= fTime;
			this.BeginTime		= fTime;

			this.IsBackMove		= false;
		}

		public void Set( float fRate , float fTime , bool isBack )
		{
			if ( this.IsBackMove == false && isBack == true )
			{
				this.BeginTime	= fTime;
			}

			this.CheckRate		= fRate;
			this.CheckTime		= fTime;

			this.IsBackMove		= isBack;
		}
	}

	public struct SBASE_INFO
	{
		//자동차 이동량
		public float MoveSpeed;	
		//선을 기준으로 자동차가 이동해야 되는 비율값
		public float MoveOffset;
		//트랜스 폼의 위치를 기준으로 선을 바라보는 기준이 되는 비율값
		public float LookOffset;
		//경로위에 선 움직이는 단위
		public float MeterOffset;
		//선의 길이
		public float CurveLen;
		//자동차와 커서의 거리 ( 비율단위 ) 
		public float DistanceRateCursorByChaser;
		
		
		public void Init()
		{
			this.MoveSpeed						= 1.0f;
			this.MoveOffset						= 0.001f;
			
			this.LookOffset						= 0.01f;
			this.MeterOffset					= 0.0f;
			this.CurveLen						= 0.0f;
			this.DistanceRateCursorByChaser		= 0.0f;
			
		}
	}


	//==========================================================================================
	//
	//  Unity 상 클래스 멤버 변수 선언
	//
	//==========================================================================================



	//
	//  추적경로
	//------------------------------------------

	[SerializeField]
	private MegaShape       m_SplineBase;																		//추적경로, 상위에서 얻어온다.
	
	private Transform		m_trSplineBase;

	[SerializeField]
	private Transform		m_trSplineChaser;

	[SerializeField]
	private int 	        m_CurveID;																			//계산방식이전 컬브아이디

	[SerializeField]
	private float           m_LastChaserRate;																	//AI경로 제한을 위한 최근경로값

	private float	        m_CursorCheckTime;

	private float	        m_ChangeLineCheckTime;
	
	private float	        m_CarUpdatePosTime;

	//
	//  스플라인 객체 정보.
	//------------------------------------------
	[SerializeField]
	private float			m_CursorRate;																		//커서의 위치

	[SerializeField]
	private float           m_ChaserCursorRate;																	//커서의 위치

	[SerializeField]
	private int 			m_KnotID;																			//다음에 도착할 노드의 인덱스

	
	
	//==========================================================================================
	//
	//  클래스 멤버 변수 선언
	//
	//==========================================================================================

	public SBACKMOVE_INFO	m_BackMoveInfo		= new SBACKMOVE_INFO();											//뒤로 가는지 갔는지 체크하기 위한 정보
	public SBASE_INFO		m_BaseInfo			= new SBASE_INFO();												//AI 자동차 이동 관련 변수

	
	
	private Vector3			m_SplineChaserPos	= Vector3.zero;													//계산스플라인 위치
	
	private Vector3			m_CarPrevPos		= Vector3.zero;													//자동차 이전위치

	
	[SerializeField]
	private Vector3			m_Tangent			= Vector3.zero;													//스플라인 접선방향



	
	//==========================================================================================
	//
	//  멤버 변수 Getter 프로퍼 티 함수
	//
	//==========================================================================================

	public int GetCurveIndex
	{
		get{ return m_CurveID; }
	}


	//==========================================================================================
	//
	//	멤버 함수
	//
	//==========================================================================================

	/** AI 경로 컨트롤 클래스 초기화
	  *	@param CarController cCarController	// AI 자동차에 붙어있는 컨트롤러 객체
	  *	@param int iCurveID					// 첫 경로 시작 index 
	  * @return void
	 */
	public override void Init( CarController cCarController , int iCurveID )
	{
		base.Init( cCarController , iCurveID );
		
		m_CurveID	= iCurveID;
		
		InitValue();
	}

	public override void Rel()
	{
		base.Rel ();

		m_SplineBase			= null;
		m_trSplineBase			= null;
	}

	/**	경로 값 초기화
	  *	@param void
	  * @return void
	 */
	public override void InitValue()
	{
		base.InitValue ();

		// 추적 경로 준비
		//---------------
		m_SplineBase				= MapManager.Instance.GetCurPath();
		//---------------

		m_trSplineBase				= m_SplineBase.transform;

		m_CursorRate				= 0.0f;
		m_LastChaserRate			= 0.0f;
		m_ChaserCursorRate			= 0.0f;
		m_CursorCheckTime			= 0.0f;
		m_CarUpdatePosTime			= 0.0f;
		m_CarPrevPos				= Vector3.zero;
		m_SplineChaserPos			= Vector3.zero;

		m_BaseInfo.Init();

		InitSplineInfo( m_CurveID );

		m_CursorRate				= MapManager.Instance.StartLineCursorRate;

		CalcNearestSplinePos();
		SetCursorPos();
		
		m_BackMoveInfo.Init(m_ChaserCursorRate , 0.0f );
	}

	private IEnumerator InitValue_Async()
	{


		// 추적 경로 준비

		m_SplineBase				= MapManager.Instance.GetCurPath();


		while( m_SplineBase == null )
		{
			yield return new WaitForFixedUpdate();

			m_SplineBase			= MapManager.Instance.GetCurPath();
		}


		m_trSplineBase				= m_SplineBase.transform;

		
		m_CursorRate				= 0.0f;
		m_LastChaserRate			= 0.0f;
		m_ChaserCursorRate			= 0.0f;
		m_CursorCheckTime			= 0.0f;
		m_CarUpdatePosTime			= 0.0f;
		m_CarPrevPos				= Vector3.zero;
		m_SplineChaserPos			= Vector3.zero;
		
		m_BaseInfo.Init();
		
		InitSplineInfo( m_CurveID );
		
		m_CursorRate				= MapManager.Instance.StartLineCursorRate;
		
		CalcNearestSplinePos();
		SetCursorPos();
		
		m_BackMoveInfo.Init(m_ChaserCursorRate , 0.0f );

	}

	public override void SetCursorPos(float _Rate)
	{
		m_LastChaserRate = _Rate;
		SetFlip();
	}

	

	/** AI 행동 오류에 대한 복구
	  * @return void
	 */
	public override bool CheckFlip()
	{
		if ( GameManager.Instance.RaceManager.IsRaceStart() == false )
		{
			return false;
		}

		switch ( m_CarController.ControlType )
		{
		case CarInfo.Control.AI :

			//커서의 위치를 체크. 일정 시간 이동하지 않을 경우 action by cursor
			if ( (Time.time - m_CursorCheckTime ) >= CHECK_TIME_CURSOR_POSITION )
			{
				// 다른 라인으로 이탈한 경우 복귀
				if ( ( Time.time - m_ChangeLineCheckTime ) >= CHECK_TIME_CHANGE_LINE )
				{
					int iCurveID			= 0;
					Vector3 vChaserPos		= Vector3.zero;
					float fRate				= 0.0f;
					float fMinLineRate		= Mathf.Repeat( m_LastChaserRate - CHECK_RATE_RANGE, 1.0f );
					float fMaxLineRate		= Mathf.Repeat( m_LastChaserRate + CHECK_RATE_RANGE, 1.0f );


					MapManager.Instance.FindNearestCurve( m_trCar.position, m_CarController.ControlType, ref iCurveID, ref vChaserPos, ref fRate, null, fMinLineRate, fMaxLineRate );


					if ( m_CurveID.Equals( iCurveID ) == false )
					{
						SetChangeCurve( iCurveID, vChaserPos, fRate );
						m_ChangeLineCheckTime	= Time.time;
						return false;
					}
				}


				//뒤로 돌아간 상태를 CHECK_TIME_FLIP 시간 동안 체크했는지 확인
				if ( m_BackMoveInfo.IsBackMove == true && ( Time.time - m_BackMoveInfo.BeginTime ) >= CHECK_TIME_FLIP )
				{
					SetFlip();
					return true;
				}
			}
			//자동차가 일정 시간 이상 위치에서 움직이지 않을 경우
			if ( (Time.time - m_CarUpdatePosTime ) >= CHECK_TIME_FLIP )
			{
				SetFlip();
				return true;
			}
			break;
		case CarInfo.Control.USER :
		default :
			//뒤로 돌아간 상태를 CHECK_TIME_FLIP 시간 동안 체크했는지 확인
			if ( m_BackMoveInfo.IsBackMove == true && ( Time.time - m_BackMoveInfo.BeginTime ) >= CHECK_TIME_FLIP )
			{
				SetFlip();
				return true;
			}

			//커서가 일정 시간 움직이지 않을 경우 마지막 추적 지점으로 보정해줌.
			if ( ( Time.time - m_CursorCheckTime ) >= ( CHECK_TIME_CURSOR_POSITION * 3.0f ) )
			{
				SetFlip();
				return true;
			}
			break;
		}
		return false;
	}

	public override bool IsBackMoving()
	{
		return this.m_BackMoveInfo.IsBackMove;
	}

	public override Vector3 CarSplinePos()
	{
		return this.m_SplineChaserPos;
	}
	


	/** 스플라인트랜스폼을 조작
	  * @return void
	 */
	void FixedUpdate()
	{
		if ( m_IsUpdate == false )
		{
			return;
		}

		if ( m_CarRigid == null )
		{
			return;
		}

		if ( m_SplineBase == null )
		{
			return;
		}

		if ( GameManager.Instance.RaceManager.IsRaceStart() == false )
		{
			m_CursorCheckTime = m_CarUpdatePosTime = Time.time;
		}

		// 자동차의 이동속력 업데이트.
		SetMoveSpeed( m_CarRigid.velocity.magnitude );

		// 자동차가 물에 들어간 경우가 아닐경우 모든 행동 업데이트
		if ( m_CarController != null && m_CarController.IsInWater == false )
		{
			// 자동차 위치 체크, 현재 경로를 벗어난 경우 인접한 경로로 변경
			CalcNearestSplinePos();

			//자동차행동
			//==========================================================================================

			//커서가 추적점과 지정된 거리 이내인 경우 커서를 움직이게 설정
			SetCursorMove();

			//추적경로가 뒤로 가는 지역을 판단
			CheckBackMove();

			//자동차가 한자리에서 머무르는 경우를 판단
			CheckStayPos();

			//==========================================================================================
			UpdateCarSplinePosition();
		}
	}

	

	private void InitSplineInfo( int iCurveID )
	{
		if ( m_SplineBase == null )
		{
			return;
		}
		
		this.m_BaseInfo.CurveLen						= this.m_SplineBase.GetCurveLength( iCurveID );
		this.m_BaseInfo.MoveOffset						= ( this.m_BaseInfo.MoveSpeed / this.m_BaseInfo.CurveLen ) ;
		this.m_BaseInfo.MeterOffset						= ( 1.0f / this.m_BaseInfo.CurveLen );
		this.m_BaseInfo.LookOffset						= this.m_BaseInfo.MeterOffset * ITERATIN_VALUE;
		this.m_BaseInfo.DistanceRateCursorByChaser		= ( MAX_DIST_CURSOR_BY_CHASER / this.m_BaseInfo.CurveLen );

	}

	private void SetMoveSpeed( float fMoveSpeed )
	{
		if ( this.m_BaseInfo.CurveLen.Equals( 0.0f ) )
		{
			return;
		}

		this.m_BaseInfo.MoveSpeed		= fMoveSpeed;

		if ( this.m_BaseInfo.MoveSpeed < 10.0f )
		{
			this.m_BaseInfo.MoveSpeed	= 10.0f;
		}

		this.m_BaseInfo.MoveOffset		= this.m_BaseInfo.MoveSpeed / this.m_BaseInfo.CurveLen;
	}

	

	private Vector3 CalcNearestSplinePos()
	{

		float fMinLineRate = Mathf.Repeat( m_ChaserCursorRate - CHECK_RATE_RANGE, 1.0f );
		float fMaxLineRate = Mathf.Repeat( m_ChaserCursorRate + CHECK_RATE_RANGE, 1.0f );

		Vector3 vChasePos = m_SplineBase.FindNearestPoint( m_CurveID, m_trCar.position, ITERATIN_VALUE, ref m_KnotID, ref m_Tangent, ref m_ChaserCursorRate, fMinLineRate, fMaxLineRate );

		//스플라인 추적을 벗어나는 경우

		CheckInterpolationChaserCursor( vChasePos );

		//추적점이 유효한 경우, 벗어날 경우의 계산값을 마지막 추적 지점으로 계산.
		if ( IsValidSplineRate( m_ChaserCursorRate ) )
		{
			m_LastChaserRate = m_ChaserCursorRate;
		}

		return vChasePos;
	}

	private void CheckInterpolationChaserCursor( Vector3 vPos )
	{
		bool isPassFinishLine = IsPassFinishLine( m_ChaserCursorRate, m_CursorRate );
		bool isCheck = false;
		//추적점이 커서보다 작은경우(앞으로 더 가야됨)
		if ( m_CursorRate < m_ChaserCursorRate )
		{	
			//추적점이 결승점을 지난 경우 레이트 설정 확인 필요
			if ( isPassFinishLine == false )
			{
				isCheck = true;
			}

		}
		else if ( isPassFinishLine )
		{
			isCheck = true;
		}

		//추적점 지난경우 레이트 보간
		if ( isCheck )
		{
			m_ChaserCursorRate = m_CursorRate;
			vPos = m_SplineBase.InterpCurve3D( m_CurveID, m_ChaserCursorRate, true );
			vPos = m_trSplineBase.TransformPoint( vPos );
		}

		SetChaserCursorPos( vPos );
	}

	private void SetCursorMove()
	{
		float sub = m_CursorRate - m_ChaserCursorRate;

		bool isPassFinishLine			= IsPassFinishLine( m_CursorRate, m_ChaserCursorRate );

		if ( sub < 0.0f && isPassFinishLine )
		{
			sub += 1.0f;
		}

		float fIterationInc = 0.0f;

		//커서가 추적 스플라인 값보다 지정된 값 이내에 존재하지 않는 경우
		if ( sub < m_BaseInfo.DistanceRateCursorByChaser )
		{
			//지정된 이격 거리 만큼 보정합니다.
			while ( sub < m_BaseInfo.DistanceRateCursorByChaser )
			{	
				fIterationInc = m_BaseInfo.MoveOffset * Time.deltaTime * 3.0f;
				m_CursorRate = Mathf.Repeat( m_CursorRate + fIterationInc, 1.0f );

				sub = m_CursorRate - m_ChaserCursorRate;
				
				isPassFinishLine = IsPassFinishLine( m_CursorRate, m_ChaserCursorRate );
				

				if ( sub < 0.0f && isPassFinishLine )
				{
					sub += 1.0f;
				}
			}
			
			//커서의 트랜스폼 위치를 설정
			SetCursorPos();
			
			this.m_CursorCheckTime = Time.time;
		}
	}

	/** 계산 경로 레이트 값이 벽을 통과하거나 비유효 위치 인지 체크 
	  * @param float fRate
	  * @return bool
	 */
	private bool IsValidSplineRate( float fRate )
	{
		bool IsValid = true;
		
		if ( m_trSplineBase != null && m_trCar != null )
		{
			Vector3 vSplinePoint		= m_trSplineBase.TransformPoint( m_SplineBase.InterpCurve3D( m_CurveID, fRate, true ) );
			Vector3 vCarPos				= m_trCar.position; //자동차는 하나니까. 각각 구하지 않고 제조 
			float	fRay				= Values.Distance( vSplinePoint, vCarPos );
			Vector3	vDirection			= ( vSplinePoint - vCarPos );
			Vector3 vHitPos				= Vector3.zero;
				
			//자동차와 지점 사이에 선이 있는지 체크
			if ( Values.ColliderWall( vCarPos, vDirection, fRay, out vHitPos ) )
			{
				IsValid = false;
			}
		}

		return IsValid;
	}

	/** 추적경로가 뒤로 가는 지역 체크
	  * @return void
	 */
	private void CheckBackMove()
	{
		if ( ( Time.time - m_BackMoveInfo.CheckTime ) >= MAX_CHECKTIME_BACKMOVE )
		{
			float subLength			= m_BackMoveInfo.CheckRate - m_ChaserCursorRate;
			bool  isPassFinishLine	= IsPassFinishLine( m_BackMoveInfo.CheckRate, m_ChaserCursorRate );

			bool  isCheck			= false;
			
			if ( subLength > 0.0f)
			{
				if ( isPassFinishLine == false )
				{
					isCheck		= true;
				}
			}
			else if ( subLength < 0.0f)
			{
				if ( isPassFinishLine )
				{
					isCheck		= true;
				}
			}
			
			this.m_BackMoveInfo.Set( m_ChaserCursorRate, Time.time, isCheck );
		}
	}

	/** 차량의 저장되어 있는 위치 갱신, 정지 상태인지 확인용
	  * @return void
	 */
	private void CheckStayPos()
	{
		bool isUpdate = false;
		
		if ( m_CarPrevPos.Equals( Vector3.zero ) )
		{
			isUpdate = true;
		}
		
		
		//자동차의 위치정보가 변했는지 확인
		if ( (int)m_CarPrevPos.x != (int)this.m_trCar.position.x 
		    ||	(int)m_CarPrevPos.z != (int)this.m_trCar.position.z )
		{
			isUpdate = true;
		}
		
		if ( isUpdate )
		{
			m_CarUpdatePosTime	= Time.time;
			m_CarPrevPos		= this.m_trCar.position;
		}
	}

	/** 마지막 제네레이트 결승선을 지났는지 체크
	  * @param float fVal1 기준값
	  * @param float fVal2 비교값
	  * @return bool
	 */
	private bool IsPassFinishLine( float fVal1, float fVal2 )
	{
		if ( Mathf.Abs( fVal1 - fVal2 ) > CHECK_PASS_FINISH_LINE_RATE )
		{
			return true;
		}

		return false;
	}

	private void SetCursorPos()
	{
		Vector3 vPos = Vector3.zero;

		//커서 위치 계산
		vPos		= m_SplineBase.InterpCurve3D( m_CurveID, m_CursorRate, true );

		//Rot 오류가 발생하는지 체크
		m_Tr.position	= m_trSplineBase.TransformPoint( vPos );

		//커서가 바라보는 방향 계산
		vPos		= m_SplineBase.InterpCurve3D( m_CurveID, Mathf.Repeat( m_CursorRate + ( m_BaseInfo.MeterOffset * 30.0f ), 1.0f ), true );
		vPos		= m_trSplineBase.TransformPoint( vPos );
		
		m_Tr.LookAt( vPos );
	}

	private void SetChaserCursorPos( Vector3 vPos )
	{
		m_SplineChaserPos	= vPos;

		if ( m_trSplineChaser != null )
		{
			m_trSplineChaser.position = vPos;
		}
	}

	private void SetFlip()
	{
		int		iCurveID	= this.m_CurveID;
		float	fRate		= this.m_LastChaserRate;

		//오브젝트나 기타 현상에 인하여 멈춰진 경우 처리
		Vector3	vPos		= Vector3.zero;


		vPos				= m_trSplineBase.TransformPoint( m_SplineBase.InterpCurve3D( iCurveID, fRate, true ) );


		//현재계산경로 초기화
		SetCurve( iCurveID, vPos, fRate, false );


		//값 갱신
		m_CursorCheckTime		= Time.time;
		m_CarUpdatePosTime		= Time.time;


	}

	private void SetChangeCurve( int iCurveID, Vector3 vChaserPos, float fRate )
	{
		//전환
		SetCurve( iCurveID, vChaserPos, fRate, true );

		//값갱신
		m_CursorCheckTime		= Time.time;
	}

	public void SetChangeCurve( int iCurveID )
	{
		if ( m_SplineBase == null || m_trCar == null || m_CurveID.Equals( iCurveID ) )
		{
			return;
		}

		int iKnotID				= 0;
		Vector3 vTangent		= Vector3.zero;
		float fRate				= 0.0f;
		Vector3 vChasePos		= m_SplineBase.FindNearestPoint( iCurveID, this.m_trCar.position, ITERATIN_VALUE, ref iKnotID, ref vTangent, ref fRate, 0.0f, 1.0f );

		SetChangeCurve( iCurveID, vChasePos, fRate );
	}

	/** 계산 경로 설정. 파라미터로 인하여 값 갱신
	  * @param int iCurveID 설정될 경로 아이디
	  * @param Vector3 vChaserPos 계산 경로 위치
	  * @param float fRate 계산경로의 비율
	  * @param bool IsInterpolation 레이트 값 보간
	  * @return void
	 */
	private void SetCurve( int iCurveID, Vector3 vChaserPos, float fRate, bool IsInterpolation )
	{

		this.m_CurveID			= iCurveID;

		float fInterpolationRate	= 0;

		if ( IsInterpolation )
		{
			fInterpolationRate = fRate - m_ChaserCursorRate;
			if ( IsPassFinishLine( fRate, m_ChaserCursorRate ) )
			{

				if ( fInterpolationRate > 0.0f )
				{
					fInterpolationRate -= 1.0f;
				}
				else if ( fInterpolationRate < 0.0f )
				{
					fInterpolationRate += 1.0f;
				}



			}
			
			m_CursorRate				= Mathf.Repeat( m_CursorRate + fInterpolationRate, 1.0f );
			
			m_LastChaserRate			= Mathf.Repeat( m_LastChaserRate + fInterpolationRate, 1.0f );
			
		}

		m_ChaserCursorRate		= Mathf.Repeat( fRate, 1.0f );



		//초기 커브정보
		InitSplineInfo( iCurveID );



		//계산된 위치를 갱신해준다
		SetChaserCursorPos( vChaserPos );


		//커서의 위치를 초기 계산 스플라인의 새로운 위치로 계산
		SetCursorPos();
		
		m_BackMoveInfo.Set( fRate, Time.time, false );
	}
}
