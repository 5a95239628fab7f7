/*
 * Trigger volume that first filters the entering or leaving collider by tag, then acts by m_Type.
 * On entry an AI point hands the local player's control to AI, passing m_OnAI, and a water point
 * sets the car's in-water flag. On exit only the water flag is cleared; the control switch is not
 * undone here.
 */
#define NO_DEBUG

using UnityEngine;
using Revolt3;
using Revolt3.Car;

//==========================================================================================
//
//  트리거 진입 시 AI 전환 및 물 웅덩이 처리를 하는 class
//
//==========================================================================================

public class ActionPoint : MonoBehaviour
{
	enum eACTION_TYPE
	{
		AI = 0,
		WATER, //물 웅덩이
	}

	enum eTARGET_TYPE
	{
		ALL = 0,
		PLAYER,
		AI,	
	}
	
	[SerializeField]
	eACTION_TYPE		m_Type;

	[SerializeField]
	bool                m_OnAI = false;

	[SerializeField]
	eTARGET_TYPE        m_Target = eTARGET_TYPE.AI;
	
	

	/// <summary>
	/// ALL has no case in either tag switch, so with that target every collider passes the filter.
	/// </summary>
	void OnTriggerEnter( Collider _col )
	{
		if ( _col == null )
		{
			return;
		}

		switch( m_Target )
		{
		case eTARGET_TYPE.PLAYER:
			if ( _col.CompareTag( Constants.Tag.Player ) == false )
			{
				return;
			}
			break;
		case eTARGET_TYPE.AI:
			if ( _col.CompareTag( Constants.Tag.AICar ) == false )
			{
				return;
			}
			break;
		}

		switch( m_Type )
		{
		case eACTION_TYPE.AI:
			// The AI action runs only when the target is PLAYER; with ALL or AI as target an AI
			// point does nothing.
			if ( m_Target.Equals( eTARGET_TYPE.PLAYER ) )	// AI 로 전환 시키는 액션 포인트는 플레이어만 도달가능
			{
				if ( GameManager.Instance.RaceManager.IsRaceFinished() == false )      // 경주 종료 상태가 아니면
				{
					PlayerManager.Instance.ChangeLocalPlayerControllerToAI( m_OnAI );
				}
			}
			break;
		case eACTION_TYPE.WATER:
			// The CarController is looked up on the collider's own GameObject, not on a parent.
			CarController cCarController = _col.GetComponent<CarController>();

			if ( cCarController != null )	cCarController.IsInWater = true;

			break;
		}
	}

	void OnTriggerExit( Collider _col )
	{
		switch( m_Target )
		{
		case eTARGET_TYPE.PLAYER:
			if ( _col.CompareTag( Constants.Tag.Player ) == false )
			{
				return;
			}
			break;
		case eTARGET_TYPE.AI:
			if ( _col.CompareTag( Constants.Tag.AICar ) == false )
			{
				return;
			}
			break;
		}
		switch( m_Type )
		{
		case eACTION_TYPE.WATER:
			CarController cCarController = _col.GetComponent<CarController>();
			
			if ( cCarController != null )	cCarController.IsInWater = false;	
				
			break;


		}
	}
}
