/*
 * Trigger that puts an entering player or AI car into drift-area mode with chance rate_ on its
 * AIUnityVer, and takes it out with rate 0 on exit.
 */
using UnityEngine;
using Revolt3;
using Revolt3.AI;

public class DritfPoint : MonoBehaviour
{
	[SerializeField]
	private float rate_ = 100f;

	void OnTriggerEnter( Collider _col )
	{
		if ( 
			(  _col.CompareTag( Constants.Tag.Player ) == false  ) 
			&& (  _col.CompareTag( Constants.Tag.AICar ) == false  ) 			
			)
		{
			return;
		}

		// AIUnityVer is taken from the collider's own GameObject.
		AIUnityVer cAIUnityVer = _col.GetComponent<AIUnityVer>();

		cAIUnityVer.EnterDriftArea(true , this.rate_);
	}

	void OnTriggerExit( Collider _col )
	{
		if ( 
			(  _col.CompareTag( Constants.Tag.Player ) == false  ) 
			&& (  _col.CompareTag( Constants.Tag.AICar ) == false  ) 			
			)
		{
			return;
		}

		AIUnityVer cAIUnityVer = _col.GetComponent<AIUnityVer>();
		
		cAIUnityVer.EnterDriftArea(false , 0.0f);
	}
}
