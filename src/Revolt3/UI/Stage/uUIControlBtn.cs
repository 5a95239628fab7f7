/*
 * Wraps one on-screen control button and gives callers its local position, its UIButton state, its
 * active flag, its collider box and a blink overlay. Each member forwards to exactly one
 * serialized reference, so every field must be assigned in the inspector before these members are
 * used.
 */
using UnityEngine;

namespace Revolt3.UI.Stage
{
    public class uUIControlBtn : MonoBehaviour
    {
        public Vector3 localPosition
        {
            get { return tr_.localPosition; }
            set
            {
                tr_.localPosition = value;
            }
        }

        public UIButtonColor.State state { get { return btn_.state; } }
        public void SetActive(bool _active)
        {
            obj_.SetActive(_active);
        }

        public bool activeSelf { get { return obj_.activeSelf; } }

        /// <summary>
        /// Size and center are in the BoxCollider's own local space, so they resize the touch area
        /// without moving the button's transform.
        /// </summary>
        public void SetCollider(Vector3 _size, Vector3 _center)
        {
            collider_.size = _size;
            collider_.center = _center;
        }

        public void SetPress(bool _press)
        {
            // Sets the pressed flag from code, so the button can show as pressed without touch
            // input.
            btn_.IsPressed = _press;
        }

        public void SetBlink(bool _active)
        {
            objBlink_.SetActive(_active);
        }

        [SerializeField]
        private Transform   tr_;
        [SerializeField]
        private GameObject  obj_;
        [SerializeField]
        private UIButton    btn_;

        [SerializeField]
        private BoxCollider collider_;

        [SerializeField]
        private GameObject  objBlink_;
    }
}
