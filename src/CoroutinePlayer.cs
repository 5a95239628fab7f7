/*
 * A MonoBehaviour whose only content is a public, serialized object name string.
 */
using UnityEngine;

public class CoroutinePlayer : MonoBehaviour
{
	public string objectName;
}
