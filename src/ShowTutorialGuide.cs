/*
 * One-shot trigger that opens the stage tutorial the first time a player collider enters.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;
using UISystem;

public class ShowTutorialGuide : MonoBehaviour {

	[SerializeField]
	private eTutorialPopupType popupType;
	[SerializeField]
	private int index_ = 0;

	void OnTriggerEnter( Collider _col )
	{
		if (  
		      (  _col.CompareTag( Constants.Tag.Player ) == false  ) 
		)
		{
			return;
		}
		
		// Disabling this object's own collider stops later entries from reopening the tutorial.
		Collider col = GetComponent<Collider>();
		col.enabled = false;
		
		if(uStage.Instance != null)
		{
			uStage.Instance.OpenTutorial();
		}

	}
}
