/*
 * Orbits this object around the target's position about world up every frame, at angle_ degrees
 * per second. The default is one full turn per second, driven by a coroutine started in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotateCamera : MonoBehaviour {

    [SerializeField] private Transform targetTrans_ = null;

    private Transform trans_ = null;

    [SerializeField] private float angle_ = 360.0f;
    private void Awake()
    {
        trans_ = transform;
    }
    private void Start()
    {
        StartCoroutine(Update_Rotate());
    }

    public void SetTargetTrans(Transform _trans)
    {
        targetTrans_ = _trans;
    }

    private IEnumerator Update_Rotate()
    {
        while (true)
        {
            // targetTrans_ must be set, in the inspector or by SetTargetTrans, before the first
            // frame, or this throws.
            trans_.RotateAround(targetTrans_.position, Values.vector3Up_, angle_ * Time.deltaTime);
            yield return null;
        }
    }
}
