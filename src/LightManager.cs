/*
 * Shows one light GameObject per eLightType, loading each type on first request and caching it
 * under this object. Awake stores the instance behind a static accessor, which stays null until
 * this component has awoken. Cached lights are never removed.
 */
using UnityEngine;
using System.Collections.Generic;

using Revolt3.Library;

public class LightManager : MonoBehaviour
{
    eLightType curLight_;
    GameObject curLightObj_;
    Dictionary<eLightType, GameObject> lightDic_ = new Dictionary<eLightType, GameObject>();

    #region Awake
    private static LightManager instance_ = null;
    public static LightManager Intance
    {
        get
        {
            return LightManager.instance_;
        }
    }

    void Awake()
    {
        LightManager.instance_ = this;
    }
    #endregion

    public void ChangeLight(eLightType _type)
    {
        // Asking for the current type only re-activates its object and skips the dictionary.
        if (curLight_.Equals(_type))
        {
            if (curLightObj_ != null)
                curLightObj_.SetActive(true);
            return;
        }

        switch (_type)
        {
            // Daytime hides every cached light but leaves curLight_ and curLightObj_ as they were.
            // A later request for the previous type then only re-activates that one object.
            case eLightType.Daytime:
                {
                    foreach (var obj in lightDic_)
                    {
                        obj.Value.SetActive(false);
                    }
                }
                break;
            default:
                {
                    if (!lightDic_.ContainsKey(_type))
                    {
                        GameObject obj = ResourceManager.Instance.LoadLight(_type);
                        obj.transform.parent = this.transform;
                        lightDic_.Add(_type, obj);
                    }

                    foreach (var obj in lightDic_)
                    {
                        obj.Value.SetActive(obj.Key == _type);
                    }

                    curLightObj_ = lightDic_[_type];
                    curLight_ = _type;
                }
                break;
        }
    }
}
