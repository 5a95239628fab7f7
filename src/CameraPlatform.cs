/*
 * Declares an empty MonoBehaviour; ChangeCamera keeps a serialized reference of this type.
 */
using UnityEngine;

public class CameraPlatform : MonoBehaviour {
}
