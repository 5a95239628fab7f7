/*
 * Resets this object's local position and rotation to zero every time it is enabled.
 */
using UnityEngine;

public class InitMapObj : MonoBehaviour
{
	private Transform m_Tr;


	void Awake()
	{
		m_Tr = transform;
	}
	
	void OnEnable()
	{
		InitObject();
	}

	public void InitObject()
	{
		if ( m_Tr == null )
		{
			return;
		}

		m_Tr.localPosition = Values.vector3Zero_;
		m_Tr.localRotation = Values.rotateZero_;	
	}
}
