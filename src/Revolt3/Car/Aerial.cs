using UnityEngine;

namespace Revolt3.Car
{
    /// <summary>
    /// The car's aerial: it leans back against the car's speed (off in the showroom).
    /// </summary>
    public class Aerial : MonoBehaviour
    {
        [SerializeField]
        private float maxAngle_ = 30f;

        private Rigidbody rigidbody_;
        private Quaternion baseRotation_;

        void Awake()
        {
            rigidbody_ = GetComponentInParent<Rigidbody>();
            baseRotation_ = transform.localRotation;
        }

        void LateUpdate()
        {
            if( rigidbody_ == null )
            {
                return;
            }
            Vector3 local = transform.parent != null ? transform.parent.InverseTransformDirection( rigidbody_.velocity ) : rigidbody_.velocity;
            float lean = Mathf.Clamp( local.z, -maxAngle_, maxAngle_ );
            transform.localRotation = baseRotation_ * Quaternion.Euler( -lean, 0f, 0f );
        }
    }
}
