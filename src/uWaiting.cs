/*
 * Global waiting ring driven by a static count kept per owner object. Each Show(true) for an owner
 * adds one, and Show(false) takes one away, removing the owner when it reaches zero. Close and
 * CloseAll drop counts outright. The ring shows on any true call but hides only when no owner is
 * left; otherwise the remaining owners are logged.
 */
using UnityEngine;
using System.Collections.Generic;

using UISystem;
using Revolt3;

public class uWaiting : MonoBehaviour
{
    public static uWaiting Instance;    
    [SerializeField] private GameObject ring_;     

    public void Awake()
    {
        Instance = this;       
    }    

    void OnDestroy()
    {
        Instance = null;
    }
    
    /// <summary>
    /// Static, so counts outlive the instance; Instance is still needed for every call that shows
    /// or hides the ring.
    /// </summary>
    static Dictionary<object, int> Count_ = new Dictionary<object, int>();
            

    public void SetActive(bool _active)
    {
        ring_.SetActive(_active);
    }

    static public bool activeSelf
    {
        get
        {
            return Instance.ring_.activeSelf;
        }
    }

    public static void Show_Network(bool _active, bool isImmediate=true)
    {
        if ( null != NetworkManager.Instance )
        {
            // Does nothing when there is no NetworkManager instance; isImmediate is not read.
            Show(_active, NetworkManager.Instance);
        }
    }

    public static void Show(bool _active)
    {
        // Uses the current sub UI as the owner, so the matching false call must come while the
        // same sub UI is current.
        SubUIBase subUI = UIManager.Instance.GetCurSubUI();

        Show(_active, subUI);
        
    }

    /// <summary>
    /// For a known owner, true adds one and false takes one away, removing the owner once the count
    /// is below 1. An unknown owner is added with 1 on true, while false leaves the counts as they
    /// are. For example, two true calls and one false call for the same owner leave 1, so the ring
    /// stays up.
    /// </summary>
    public static void Show(bool _active, object _obj)
    {
        if ( _obj != null && Count_.ContainsKey( _obj ) )
        {
            int count = Count_[_obj];

            Count_[_obj] = _active == true ? ++count : --count;

            Debug.Log(Values.MakeString("uWaiting Show ", _active.ToString(), " : ", _obj.ToString(), ", ", Count_[_obj].ToString()));

            if ( Count_[_obj] < 1 )
            {
                Count_.Remove( _obj );
            }
        }
        else if (_active)
        {
            Count_.Add(_obj, 1);

            Debug.Log(Values.MakeString("uWaiting Show true : ", _obj.ToString(), ", ", Count_[_obj].ToString()));
        }

        Instance.CheckActive( _active );
    }

    public static void Close(object _obj)
    {
        if ( Count_.ContainsKey( _obj ) )
        {
            // Removes the owner whatever its count, then hides the ring only if no other owner
            // remains.
            Count_.Remove( _obj );
        }

        Debug.Log(Values.MakeString("uWaiting Close : ", _obj.ToString()));

        Instance.CheckActive( false );
    }

    public static void CloseAll()
    {
        Count_.Clear();

        Instance.CheckActive(false);
    }

    /// <summary>
    /// A true request always shows the ring. A false request hides it only when the count table is
    /// empty; otherwise each remaining owner is logged.
    /// </summary>
    void CheckActive(bool _active)
    {
        if( _active )
        {
            SetActive(true);
        }
        else if ( Count_.Count == 0 )
        {
            SetActive(false);
        }
        else
        {
            Debug.Log(Values.MakeString("uWaiting Off RemainCount : ", Count_.Count.ToString()));
            foreach(KeyValuePair<object, int> pair in Count_ )
            {
                Debug.Log(Values.MakeString("uWaitingOff RemainObject ", pair.Key.ToString()));
            }
        }
    }
}
