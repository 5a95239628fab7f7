// Stand-in for the floor mirror-reflection asset script (MirrorReflectionScript): render-only, reflects nothing.
using UnityEngine;

public class MirrorReflectionScript : MonoBehaviour
{
    public void SetActive(bool active) { }
}
