/*
 * Trigger that marks an entering player or AI car as inside a nitro area with weight rate_ on its
 * AIUnityVer, and clears it with 0 on exit.
 */
using UnityEngine;
using Revolt3;
using Revolt3.AI;

public class NitroArea : MonoBehaviour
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

		// AIUnityVer must be on the collider's own GameObject.
		AIUnityVer cAIUnityVer = _col.GetComponent<AIUnityVer>();

		// 확률에 따라 나이트로 지역에 진입한 경우에만~^^ 가중치를 줍니다.

		cAIUnityVer.EnterNitroArea(true , this.rate_);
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
		
		cAIUnityVer.EnterNitroArea(false , 0.0f);
	}
}
