/*
 * Trigger that acts when a player or AI car leaves it: a random roll decides whether the car's
 * CarController gets a jump with m_Power and m_Angle. Entry only runs the tag filter and does
 * nothing else.
 */
using UnityEngine;
using Revolt3.Car;
using Revolt3;

public class JumpPoint : MonoBehaviour
{
	[SerializeField]
	private float	m_Rate = 100;
	
	[SerializeField]
	private float	m_Power = 30.0f;
	
	[Range(0, 90)]
	[SerializeField]
	private float	m_Angle = 30.0f;


	void OnTriggerEnter(Collider _col)
	{
		if (  
		      (  _col.CompareTag( Constants.Tag.Player ) == false  ) 
		      && (  _col.CompareTag( Constants.Tag.AICar ) == false  ) 
		      )
		{
			return;
		}
	}

	void OnTriggerExit(Collider _col)
	{
		if (  
		      (  _col.CompareTag( Constants.Tag.Player ) == false  ) 
		      && (  _col.CompareTag( Constants.Tag.AICar ) == false  ) 
		      )
		{
			return;
		}

		//확률 계산 ( rand(0 ~ 100) <= 저장된확률 경우만 점프이벤트 ) 
		
		bool isEvent = ( m_Rate >= Constants.Random.Next( 0,100 ) );
		
		
		if ( isEvent == true )
		{
			// Searched on the collider and its parents, so the controller may sit higher in the
			// car hierarchy.
			CarController cCarController = _col.GetComponentInParent<CarController>();
			
			if ( cCarController != null )
			{
				cCarController.SetJumpInfo( true , m_Power , m_Angle );
			}
		}
	}
}
