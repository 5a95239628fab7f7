/*
 * One message row inside uTopMsg: sets its text and places itself and its draw depths by its
 * index.
 */
using UnityEngine;

namespace UISystem
{
    public class uTopMsgBox : MonoBehaviour
    {

        [SerializeField] UILabel labValue_;
        [SerializeField] UISprite bg_;

        void SetPos(int _index)
        {
            // Index 2 gives y = 120, a background depth of 15 and a label depth of 16, so each
            // higher row draws above the one before it.
            transform.localPosition = new Vector3(0f, 60 * _index, 0.0f);

            bg_.depth = (_index + 1) * 5;
            labValue_.depth = bg_.depth + 1;
        }

        public void SetActive(bool _active)
        {
            gameObject.SetActive(_active);
        }

        public void Set(int _index, string _value)
        {
            labValue_.text = _value;

            SetPos(_index);
        }
        
    }
}
