/*
 * Registers itself with MapManager each time it is enabled, so MapManager can later call
 * SetTerrainObject to pick which horizon object is visible for a track length type.
 */
using UnityEngine;

//==========================================================================================
//
//  지평선을 SetActive If문을 사용하지 않고 컨트롤 하기 위한 class
//
//==========================================================================================

public class BaseTerrain : MonoBehaviour {
	
	[SerializeField]
	GameObject [] mapObjArray_;

	MyData.Data.eTrackLengthType lengthType_;

	void OnEnable () {
		MapManager.Instance.SetBaseTerrain(this); 
	}

	public void SetTerrainObject(MyData.Data.eTrackLengthType _type)
	{ 
		lengthType_ = _type;
		// RANDOM hides every object. Otherwise the enum value minus one is the index to show:
		// value 2 activates element 1 and hides the rest, and an out-of-range value leaves all
		// hidden.
		if(lengthType_ == MyData.Data.eTrackLengthType.RANDOM)
		{
			for(int i = 0; i < mapObjArray_.Length; i++)
			{
				mapObjArray_[i].SetActive(false);
			}
		}
		
		else{
			for(int i = 0; i < mapObjArray_.Length; i++)
			{
				Debug.Log ("type == " + (i == (int)lengthType_-1).ToString()+ " :: " +((int)lengthType_-1).ToString());
				mapObjArray_[i].SetActive(i == (int)lengthType_-1);
			}
		}
	}
}
