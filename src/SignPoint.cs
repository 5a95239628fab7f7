/*
 * Shows the serialized track sign while a player collider is inside this trigger and hides it on
 * exit. Both steps are skipped when no TrackSign instance exists.
 */
using UnityEngine;
using Revolt3;

public class SignPoint : MonoBehaviour {

	[SerializeField]
	private eSignType singType_;

	[SerializeField]
	private eSignOnOffType onOffType_;

	void OnTriggerEnter( Collider _col )
	{
		if (  
		      (  _col.CompareTag( Constants.Tag.Player ) == false  ) 
		)
		{
			return;
		}

		if(TrackSign.Instance)
		{
			TrackSign.Instance.ShowTrackSign(singType_, onOffType_);
		}
	}

	void OnTriggerExit( Collider _col )
	{
		if (  
		      (  _col.CompareTag( Constants.Tag.Player ) == false  ) 
		)
		{
			return;
		}

		if(TrackSign.Instance)
		{
			TrackSign.Instance.HideTrackSign();
		}
	}
}
