/*
 * Shared Unity constants (UI tints, grade palettes, common vectors) plus static helpers for string
 * building, vector math, terrain, wall and track raycasts, and UI sizing. Many helpers write into
 * one static scratch field (vector3Set_, distanceVector_, hit_, go_), so the returned Vector3 is a
 * struct copy while the field keeps only the latest call's value. Layer masks are looked up on
 * first use and cached in static ints. Physics and GameObject calls here must run on Unity's main
 * thread.
 */
using System.IO;
using System.Text;
using UnityEngine;

public static class Values
{
    public static readonly Color gray_ = Color.gray;
    public static readonly Color white_ = Color.white;
    public static readonly Color black_ = Color.black;

    #region UI Color
    //!< StatusMenu
    public static readonly Color defaultStatusColor_ = new Color(236f / 255f, 192f / 255f, 62f / 255f);
    //!< increaseStatusColor
    public static readonly Color increaseStatusColor_ = new Color(85f / 255f, 171f / 255f, 34f / 255f);
    //!< decreaseStatusColor
    public static readonly Color decreaseStatusColor_ = new Color(199f / 255f, 49f / 255f, 31f / 255f);
    //!< User Card Normal Color_
    public static readonly Color normalCardColor_ = Color.white;
    //!< User Card Premium Color_
    public static readonly Color premiumCardColor_ = new Color32(255, 191, 41, 255);
    //!< User Card VIP Color_
    public static readonly Color vipCardColor_ = new Color32(255, 72, 195, 255);

    /**
        * MenuBG Tap
    */
    //!< menuBgOff color_
    public static readonly Color menuBgOffColor_ = new Color32(68, 67, 67, 255);
    //!< menuBgOn color_
    public static readonly Color menuBgOnColor_ = new Color32(169, 169, 169, 255);

    /**
        * MenuInBG Tap
    */
    //!< menuBgOff color_
    public static readonly Color menuInOffColor_ = new Color32(175, 173, 173, 255);
    //!< menuBgOn color_
    public static readonly Color menuInOnColor_ = new Color32(33, 33, 33, 255);

    /**
        * Prologue Chapter Path Color_
    */
    public static readonly Color chapterPathClear = new Color32(255, 131, 0, 200);
    public static readonly Color chapterPathNotClear = new Color32(255, 255, 255, 128);
    //!< ClearButton
    public static readonly Color chapterBtnClear = new Color32(129, 129, 129, 255);
    //!< UnlockButton
    public static readonly Color chapterBtnUnlock = white_;
    //!< NotClearButton
    public static readonly Color chapterBtnNotClear = new Color32(61, 136, 143, 255);

    /**
        * UI Icon Efx Tint Color_
    */
    //!< Upgrade
    public static readonly Color statHighColor_ = new Color32(22, 169, 253, 255);
    //!< UpgradeDown
    public static readonly Color statLowColor_ = new Color32(255, 23, 23, 255);
    //!< UpgradeBtn or UpgradePanelIcon
    public static readonly Color iconUpgradeColor = new Color32(255, 133, 0, 255);

    /// <summary>
    /// Six entries, indexed 0 to 5, with index 0 black. Any other index throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static readonly Color[] CarGradeBgColor =
     {
        Color.black,
        new Color32(108, 108, 108, 255),
        new Color32(142, 170, 48, 255),
        new Color32(65, 138, 190, 255),
        new Color32(125, 84, 158, 255),
        new Color32(225, 112, 10, 255),
    };

    /// <summary>
    /// Five entries, indexed 0 to 4.
    /// </summary>
    public static readonly Color[] LimitStepBgColor_ =
    {
        new Color32(108, 108, 108, 255),
        new Color32(210, 255, 58, 255),
        new Color32(75, 180, 255, 255),
        new Color32(187, 103, 255, 255),
        new Color32(255, 144, 43, 255),
    };

    #endregion

    /// <summary>
    /// Color converts implicitly to Color32, so each of these is (255, 255, 255, 255).
    /// </summary>
    public static readonly Color32 assetCoinColor_ = Color.white;
    public static readonly Color32 assetBpColor_ = Color.white;
    public static readonly Color32 assetGemColor_ = Color.white;

    /// <summary>
    /// Typed Vector3, so Vector2.zero is widened to (0, 0, 0).
    /// </summary>
    public static readonly Vector3 vector2Zero_ = Vector2.zero;
    public static readonly Vector3 vector3Zero_ = Vector3.zero;
    public static readonly Vector3 vector3One_ = Vector3.one;
    public static readonly Vector3 vector3Up_ = Vector3.up;
    public static readonly Vector3 vector3Down_ = Vector3.down;
    public static readonly Vector3 vector3Foward_ = Vector3.forward;

    /// <summary>
    /// Maximum length of the terrain rays and the front-wall ray.
    /// </summary>
    public static readonly float rayDistance_ = 100f;
    public static readonly Quaternion rotateZero_ = Quaternion.identity;


    static string min_ = string.Empty;
    static string sec_ = string.Empty;

    static Vector2 vector2Set_ = Vector2.zero;
    static Vector3 vector3Set_ = Vector3.zero;
    static Vector3 distanceVector_ = Vector3.zero;
    static Vector3 tmpVector3_ = Vector3.zero;
    static Vector3 crossVector3_ = Vector3.zero;
    static float angle_ = 0;

    /// <summary>
    /// The direction stays straight down, and only the origin is reassigned per call.
    /// </summary>
    static Ray terrainRay_ = new Ray(vector3Zero_, vector3Down_);
    static RaycastHit hit_;
    /// <summary>
    /// 0 means not yet looked up. GetMask returns 0 when the layer is missing, and then the lookup
    /// repeats on every call.
    /// </summary>
    static int terrainLayerOnly_ = 0;

    static Ray wallRay_ = new Ray(vector3Zero_, Vector3.forward);
    static int wallLayerOnly_ = 0;

    static int trackLayerOnly_ = 0;

    // Tool Go One
    static GameObject go_ = null;
    /// <summary>
    /// Scratch value returned by GetCenterPos.
    /// </summary>
    static Vector3 centerPos_ = Vector3.zero;

    // DamageLabel Depth
    static int depth_ = 0;

    // UIConstantWidth
    static int uiWidth_ = 1280;
    /// <summary>
    /// Holds the last result of GetUIHeight.
    /// </summary>
    static int uiHeight_ = 0;

    public static void DeleteFile(string _path)
    {
        // A missing path does nothing. Otherwise "a/b.png" deletes that file and then
        // "a/b.png.meta". The recursion stops because the meta path contains ".meta".
        if (File.Exists(_path))
        {
            File.Delete(_path);

            if (!_path.Contains(".meta"))
                DeleteFile(MakeString(_path, ".meta"));
        }
    }
    public static string MakeString(params string[] _stringArray)
    {
        // An empty array returns null, not an empty string.
        if (_stringArray.Length < 1) return null;
        System.Text.StringBuilder strBuilder_ = new System.Text.StringBuilder(_stringArray[0]);

        for (int i = 1; i < _stringArray.Length; ++i)
            strBuilder_.Append(_stringArray[i]);

        return strBuilder_.ToString();
    }
    public static string MakeStringQueryFormat(string _queryBase, string _value)
    {
        // The last five characters of _queryBase are cut before appending _value and ");".
        // "X(12345" becomes "X(" + _value + ");". A base shorter than five characters throws
        // ArgumentOutOfRangeException.
        return MakeString(_queryBase.Remove(_queryBase.Length - 5, 5), _value, ");");
    }
    public static string MakeStringMinSec(float _time)
    {
        // 125.7 gives "02:05". Minutes are not capped at 60, so 3725 gives "62:05".
        min_ = ((int)(_time / 60)).ToString("00");
        sec_ = ((int)(_time % 60)).ToString("00");
        return MakeString(min_, ":", sec_);
    }
    public static Vector2 Vector2Set(float _x, float _y)
    {
        // Returns a copy of the shared scratch vector, so later calls do not change what the
        // caller holds.
        vector2Set_.Set(_x, _y);
        return vector2Set_;
    }
    public static Vector3 Vector3Set(float _x, float _y, float _z)
    {
        vector3Set_.Set(_x, _y, _z);
        return vector3Set_;
    }

    public static Vector3 Vector3Cross(Vector3 _lhs, Vector3 _rhs)
    {
        // Cross product written into vector3Set_, the same field Vector3Set and Vector3Lerp use.
        vector3Set_.Set((_lhs.y * _rhs.z - _lhs.z * _rhs.y),
                        (_lhs.z * _rhs.x - _lhs.x * _rhs.z),
                        (_lhs.x * _rhs.y - _lhs.y * _rhs.x));
        return vector3Set_;
    }
    public static Vector3 Vector3Lerp(Vector3 _from, Vector3 _to, float _t)
    {
        // _t outside 0 to 1 is clamped, so 1.5 returns _to.
        _t = Mathf.Clamp01(_t);
        return
        Vector3Set(
            _from.x + (_to.x - _from.x) * _t,
            _from.y + (_to.y - _from.y) * _t,
            _from.z + (_to.z - _from.z) * _t
            );
    }
    public static float Distance(Vector3 _from, Vector3 _to)
    {
        // Copying the y value removes height, so this is the XZ distance: (0,5,0) to (3,0,4) gives
        // 5.
        _from.y = _to.y;

        distanceVector_.Set(_from.x - _to.x, _from.y - _to.y, _from.z - _to.z);
        return Mathf.Sqrt(distanceVector_.x * distanceVector_.x + distanceVector_.y * distanceVector_.y + distanceVector_.z * distanceVector_.z);
    }
    public static float Distance3D(Vector3 _from, Vector3 _to)
    {
        distanceVector_.Set(_from.x - _to.x, _from.y - _to.y, _from.z - _to.z);
        return Mathf.Sqrt(distanceVector_.x * distanceVector_.x + distanceVector_.y * distanceVector_.y + distanceVector_.z * distanceVector_.z);
    }

    public static float Angle_InPos(Vector3 _from, Vector3 _to, Vector3 _transForward)
    {
        // Levels the target to _from's height and returns a signed angle in degrees. With forward
        // +Z, a target at +X gives +90, directly behind gives -180, and the same spot gives -90
        // because its zero vector yields a dot of 0.
        _to.y = _from.y;
        tmpVector3_ = _to - _from;
        crossVector3_ = Vector3Cross(tmpVector3_.normalized, _transForward.normalized);
        // Clamping keeps Acos from returning NaN when rounding pushes the dot product just outside
        // -1 to 1.
        angle_ = Mathf.Acos(Mathf.Clamp(Vector3.Dot(tmpVector3_.normalized, _transForward.normalized),
                                                      -1f, 1f)) * Mathf.Rad2Deg;
        angle_ *= Mathf.Sign(crossVector3_.y) * -1f;

        return angle_;
    }
    public static float Angle_InDir(Quaternion _from, Quaternion _to)
    {
        // Unsigned, 0 to 180.
        angle_ = Quaternion.Angle(_from, _to);
        return angle_;
    }
    public static float HeightFromTerrain(Vector3 _actorPos)
    {
        if (terrainLayerOnly_ == 0)
        {
            terrainLayerOnly_ = LayerMask.GetMask("Terrain");
        }

        terrainRay_.origin = _actorPos;
        // A miss returns 0, the same value as an actor resting on the terrain.
        if (Physics.Raycast(terrainRay_, out hit_, rayDistance_, terrainLayerOnly_))
        {
            return hit_.distance;
        }

        return 0f;
    }

    public static Vector3 UnderTerrainPosition(Vector3 _actorPos)
    {
        if (terrainLayerOnly_ == 0)
        {
            terrainLayerOnly_ = LayerMask.GetMask("Terrain");
        }

        terrainRay_.origin = _actorPos;
        // A miss returns Vector3.zero, which cannot be told apart from a hit at the world origin.
        if (Physics.Raycast(terrainRay_, out hit_, rayDistance_, terrainLayerOnly_))
        {
            return hit_.point;
        }

        return Vector3.zero;
    }
    public static float DistanceFrontWall(Vector3 _actorPos, Vector3 _dir)
    {
        if (wallLayerOnly_ == 0)
        {
            wallLayerOnly_ = LayerMask.GetMask("Wall");
        }

        // Casts from _actorPos along _dir directly, not through wallRay_. A miss returns 0.
        if (Physics.Raycast(_actorPos, _dir, out hit_, rayDistance_, wallLayerOnly_))
        {
            return hit_.distance;
        }

        return 0;
    }

    // _distance > 0
    public static bool ColliderWall(Vector3 _pos, Vector3 _dir, float _distance, out Vector3 _colPos)
    {
        if (wallLayerOnly_ == 0)
        {
            wallLayerOnly_ = LayerMask.GetMask("Wall");
        }

        wallRay_.origin = _pos;
        wallRay_.direction = _dir;
        _colPos = Vector3.zero;

        // _colPos stays zero unless the ray hits within _distance.
        if (Physics.Raycast(wallRay_, out hit_, _distance, wallLayerOnly_))
        {
            _colPos = hit_.point;
            if (hit_.collider != null)
                return true;
        }

        return false;
    }

    public static Vector3 ColliderTrack(Vector3 _pos, Vector3 _dir, float _distance)
    {
        if (trackLayerOnly_.Equals(0))
        {
            trackLayerOnly_ = LayerMask.GetMask("Track");
        }

        Vector3 pos_ = _pos;
        // The origin is lifted by a fifth of _distance, so 10 starts the ray 2 units higher. The
        // ray still spans only _distance from there.
        pos_.y += _distance * 0.2f;
        if (Physics.Raycast(pos_, _dir, out hit_, _distance, trackLayerOnly_))
        {
            if (hit_.collider != null)
                return hit_.point;
        }

        return Vector3.zero;
    }

    public static Vector3 RotateHitForce(Vector3 _from, Vector3 _to, Vector3 _force)
    {
        // One hidden helper object is created on demand and reused. Unity's null check also
        // recreates it after it is destroyed.
        if (go_ == null)
        {
            go_ = new GameObject("Vector3Go");
        }

        _to.y = _from.y;
        go_.transform.position = _from;
        // Turns the helper to face _to horizontally, so TransformDirection maps _force's local Z
        // onto the from-to direction: (0,0,5) becomes 5 units toward _to.
        go_.transform.LookAt(_to);

        return go_.transform.TransformDirection(_force);
    }

    public static Vector3 GetCenterPos(Vector3 _root, float _height)
    {
        centerPos_ = _root;
        centerPos_.y += _height;

        return centerPos_;
    }

    public static int GetDamageLabelDepth()
    {
        // The first call returns 1. After int.MaxValue it wraps to 0 instead of overflowing.
        if (depth_ < int.MaxValue)
            ++depth_;
        else
            depth_ = 0;

        return depth_;
    }

    /**
     * UIConstanstHeight
    */

    public static int GetUIWidth()
    {
        return uiWidth_;
    }

    public static int GetUIHeight(float _height = 0)
    {
        // 0 means use the current screen height.
        if (_height == 0f)
            _height = Screen.height;

        // Reduces to 1280 * _height / Screen.width, so a 1920x1080 screen gives 720.
        uiHeight_ = (int)((uiWidth_) / ((float)Screen.width / uiWidth_) * (_height / uiWidth_));

        return uiHeight_;
    }
    public static int MakeCampaignModeIndex(int _chapter, int _stage)
    {
        // Chapter 2, stage 5 gives 20105. Chapters stay distinct only while _stage + 100 stays
        // below 10000.
        return _chapter * 10000 + _stage + 100;
    }
}
