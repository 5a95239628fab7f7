/*
 * On start, sets every material instance of this object's renderer to the configured render queue.
 */
using UnityEngine;
public class MeterialRenderQueue : MonoBehaviour
{
	public int renderQueue;
	public Material[] materials;
	private void Start()
	{
		materials = GetComponent< Renderer >().materials;
		for( int i = 0; i < materials.Length; i++ )
		{
			materials[ i ].renderQueue = renderQueue;
		}
	}
}
