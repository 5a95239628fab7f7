using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using Revolt3;
using Revolt3.Car;
using Revolt3.Race.Item;

/// <summary>
/// The track of the race: loads its pieces (terrain, paths, start line, boxes, camera paths) from the
/// track table, answers where things are along the paths, and removes it all after the race.
/// </summary>
public class MapManager
{
    private const string TerrainPath = "Map/Terrain/";
    private const int PathSearchIterations = 5;

    private static MapManager instance_;
    public static MapManager Instance
    {
        get
        {
            if( instance_ == null )
            {
                instance_ = new MapManager();
            }
            return instance_;
        }
    }

    private RV3_TrackTable track_;
    private GameObject root_;
    private BaseTerrain baseTerrain_;
    private MegaShape path_;
    private StartLine startLine_;
    private List<MegaShapeArc> camPaths_ = new List<MegaShapeArc>();
    private ItemBoxZone[] itemBoxes_ = new ItemBoxZone[0];
    private ItemBoxZone[] rewardBoxes_ = new ItemBoxZone[0];

    /// <summary>Path (curve) the players follow.</summary>
    public int PlayerShortPath { get; private set; }
    /// <summary>Path (curve) the boss follows.</summary>
    public int AIShortPath { get; private set; }
    /// <summary>Where the start line is along the paths (0..1).</summary>
    public float StartLineCursorRate { get; private set; }

    /// <summary>Track share ahead of the local player within which cars, their shadows and item boxes are drawn.</summary>
    public float CullingRateOfCarModel { get { return 0.1f; } }
    public float CullingRateOfCarShadow { get { return 0.05f; } }
    public float CullingRateOfItemModel { get { return 0.08f; } }

    /// <summary>The first camera path of the intro scene (null if the track has none).</summary>
    public MegaShapeArc GetCamShape { get { return camPaths_.Count > 0 ? camPaths_[0] : null; } }

    #region load / remove
    public IEnumerator LoadTerrain( int _trackID, ePlayType _playType, eGameMode _gameMode, int _stageID, bool _isTutorial = false )
    {
        RemoveAll();

        track_ = DataManager.GetRV3_TrackTable( _trackID );
        if( track_ == null )
        {
            yield break;
        }

        root_ = new GameObject( "Map" );
        string name = track_.MapName.ToString();
        eDirectionType direction = track_.Direction;

        GameObject terrain = BundleMgr.Ins.LoadAsset( TerrainPath + name ) as GameObject;
        terrain = BundleMgr.Ins.Instantiate( terrain, TerrainPath + name );
        Attach( terrain );
        yield return null;

        path_ = ResourceManager.Instance.LoadMapPath( name, direction );
        if( path_ != null )
        {
            Attach( path_.transform.root.gameObject );
        }
        PlayerShortPath = 0;
        AIShortPath = path_ != null && path_.GetSplineCount() > 1 ? 1 : 0;

        startLine_ = ResourceManager.Instance.LoadStartLine( name, direction );
        if( startLine_ != null )
        {
            Attach( startLine_.transform.root.gameObject );
            Vector3 pos = startLine_.RootPosition;
            float rate = 0f;
            StartLineCursorRate = PosToCursorRate( ref pos, ref rate ) ? rate : 0f;
        }
        yield return null;

        Attach( ResourceManager.Instance.LoadTrackSign( name, direction ) );
        Attach( ResourceManager.Instance.LoadDriftPoint( name, direction ) );
        Attach( ResourceManager.Instance.LoadNitroArea( name, direction ) );
        Attach( ResourceManager.Instance.LoadPerfectRaceArea( name, direction ) );
        Attach( ResourceManager.Instance.LoadActionArea( name, direction ) );
        Attach( ResourceManager.Instance.LoadJumpArea( name, direction ) );

        if( _playType == ePlayType.Item )
        {
            GameObject items = ResourceManager.Instance.LoadItemObj( name, direction );
            Attach( items );
            itemBoxes_ = items != null ? items.GetComponentsInChildren<ItemBoxZone>( true ) : new ItemBoxZone[0];
        }
        if( _gameMode == eGameMode.CAMPAIGN && _isTutorial == false )
        {
            GameObject rewards = ResourceManager.Instance.LoadRewardItemObj( name, direction );
            Attach( rewards );
            rewardBoxes_ = rewards != null ? rewards.GetComponentsInChildren<ItemBoxZone>( true ) : new ItemBoxZone[0];
        }
        yield return null;

        MegaShapeArc camPath = ResourceManager.Instance.LoadMapCamPath( name, direction );
        if( camPath != null )
        {
            camPaths_.AddRange( camPath.transform.root.GetComponentsInChildren<MegaShapeArc>( true ) );
            Attach( camPath.transform.root.gameObject );
        }

        if( baseTerrain_ != null )
        {
            baseTerrain_.SetTerrainObject( track_.TrackLength );
        }
        ShowGoalLineObject( false );
    }

    private void Attach( GameObject _go )
    {
        if( _go != null && root_ != null && _go != root_ )
        {
            _go.transform.parent = root_.transform;
        }
    }

    public void SetBaseTerrain( BaseTerrain _terrain )
    {
        baseTerrain_ = _terrain;
        if( track_ != null )
        {
            baseTerrain_.SetTerrainObject( track_.TrackLength );
        }
    }

    public void DisableTerrainObject()
    {
        if( baseTerrain_ != null )
        {
            baseTerrain_.gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// Puts the map objects back as at the start (before a restart or a replay).
    /// </summary>
    public void InitMapObject()
    {
        for( int i = 0; i < itemBoxes_.Length; ++i )
        {
            if( itemBoxes_[i] != null )
            {
                itemBoxes_[i].Reset();
            }
        }
        for( int i = 0; i < rewardBoxes_.Length; ++i )
        {
            if( rewardBoxes_[i] != null )
            {
                rewardBoxes_[i].Reset();
            }
        }
        ShowGoalLineObject( false );
    }

    public void RemoveAll()
    {
        if( root_ != null )
        {
            Object.Destroy( root_ );
        }
        root_ = null;
        track_ = null;
        baseTerrain_ = null;
        path_ = null;
        startLine_ = null;
        camPaths_.Clear();
        itemBoxes_ = new ItemBoxZone[0];
        rewardBoxes_ = new ItemBoxZone[0];
        PlayerShortPath = 0;
        AIShortPath = 0;
        StartLineCursorRate = 0f;
    }
    #endregion

    #region track queries
    public RV3_TrackTable GetCurTrackTable()
    {
        return track_;
    }

    public Transform GetMapRootTrans()
    {
        return root_ != null ? root_.transform : null;
    }

    public ItemBoxZone[] GetItemBox()
    {
        return itemBoxes_;
    }

    public ItemBoxZone[] GetRewardItemBox()
    {
        return rewardBoxes_;
    }

    public StartLine GetStartLine()
    {
        return startLine_;
    }

    public Transform GetStartLineTrans( int _line )
    {
        return startLine_ != null ? startLine_.StartTrans( _line ) : null;
    }

    public bool GetIsShowGoalLine()
    {
        return startLine_ != null && startLine_.GetIsShowGoalLine();
    }

    public void ShowGoalLineObject( bool _show )
    {
        if( startLine_ != null )
        {
            startLine_.ShowGoalLineObject( _show );
        }
    }

    /// <summary>
    /// Length of one lap (the players' path).
    /// </summary>
    public float GetTrackLength()
    {
        return GetMapLineLength( PlayerShortPath );
    }
    #endregion

    #region paths
    public MegaShape GetCurPath()
    {
        return path_;
    }

    public float GetMapLineLength( int _line )
    {
        if( path_ == null || _line < 0 || _line >= path_.GetSplineCount() )
        {
            return 0f;
        }
        return path_.GetCurveLength( _line );
    }

    /// <summary>
    /// Moves _pos onto the path _line (searching between _from and _to) and gives its rate there.
    /// </summary>
    public bool PosToCursorRate( ref Vector3 _pos, ref float _rate, float _from = 0f, float _to = 1f, int _line = 0 )
    {
        if( path_ == null || _line < 0 || _line >= path_.GetSplineCount() )
        {
            return false;
        }
        int knot = 0;
        Vector3 tangent = Vector3.zero;
        _pos = path_.FindNearestPoint( _line, _pos, PathSearchIterations, ref knot, ref tangent, ref _rate, _from, _to );
        return true;
    }

    public void CursorToPos( ref float _rate, ref Vector3 _pos, int _line )
    {
        if( path_ == null || _line < 0 || _line >= path_.GetSplineCount() )
        {
            return;
        }
        _rate = Mathf.Repeat( _rate, 1f );
        _pos = path_.transform.TransformPoint( path_.InterpCurve3D( _line, _rate, true ) );
    }

    /// <summary>
    /// The path nearest to _pos for an AI car (the players' path excluded when there are others).
    /// </summary>
    public int GetNearPathIndex_AI( Vector3 _pos )
    {
        int curve = AIShortPath;
        Vector3 chaser = Vector3.zero;
        float rate = 0f;
        FindNearestCurve( _pos, CarInfo.Control.AI, ref curve, ref chaser, ref rate, null, 0f, 1f );
        return curve;
    }

    /// <summary>
    /// The path (curve) nearest to _pos within [_min, _max], skipping _except; players only use theirs.
    /// </summary>
    public void FindNearestCurve( Vector3 _pos, CarInfo.Control _control, ref int _curve, ref Vector3 _chaserPos, ref float _rate, int[] _except, float _min, float _max )
    {
        if( path_ == null )
        {
            return;
        }
        int count = path_.GetSplineCount();
        float best = float.MaxValue;
        for( int i = 0; i < count; ++i )
        {
            if( _control != CarInfo.Control.AI && i != PlayerShortPath )
            {
                continue;
            }
            if( _control == CarInfo.Control.AI && i == PlayerShortPath && count > 1 )
            {
                continue;
            }
            if( _except != null && System.Array.IndexOf( _except, i ) >= 0 )
            {
                continue;
            }
            int knot = 0;
            Vector3 tangent = Vector3.zero;
            float rate = 0f;
            Vector3 point = path_.FindNearestPoint( i, _pos, PathSearchIterations, ref knot, ref tangent, ref rate, _min, _max );
            float dist = ( point - _pos ).sqrMagnitude;
            if( dist < best )
            {
                best = dist;
                _curve = i;
                _chaserPos = point;
                _rate = rate;
            }
        }
    }
    #endregion

    #region camera paths
    public int GetCamPathCount()
    {
        return camPaths_.Count;
    }

    public MegaShapeArc GetCamPathMegaShape( int _index )
    {
        return _index >= 0 && _index < camPaths_.Count ? camPaths_[_index] : null;
    }

    public void SetActiveCamPathChild( bool _active )
    {
        for( int i = 0; i < camPaths_.Count; ++i )
        {
            if( camPaths_[i] != null )
            {
                camPaths_[i].gameObject.SetActive( _active );
            }
        }
    }
    #endregion
}
