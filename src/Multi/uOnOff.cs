/*
 * Shows exactly one of two child objects, one for the on state and one for the off state. On and
 * Off also activate this object, while Set only swaps the children. Hide hides the whole object
 * and leaves the children's state as it was.
 */
using UnityEngine;

namespace Multi
{
    public class uOnOff : MonoBehaviour
    {
        [SerializeField]
        private GameObject goOn;
        [SerializeField]
        private GameObject goOff;

        /// <summary>
        /// This object's own active state is left unchanged, so calling Set after Hide keeps the
        /// whole object hidden.
        /// </summary>
        public void Set( bool _IsOn )
        {
            if ( _IsOn )
            {
                goOn.SetActive( true );
                goOff.SetActive( false );
            }
            else
            {
                goOn.SetActive( false );
                goOff.SetActive( true );
            }
        }
        public void On()
        {
            gameObject.SetActive( true );
            goOn.SetActive( true );
            goOff.SetActive( false );
        }
        public void Off()
        {
            gameObject.SetActive( true );
            goOn.SetActive( false );
            goOff.SetActive( true );
        }

        public void Hide()
        {
            gameObject.SetActive( false );
        }
    }
}
