/*
 * Central loader, reached through the static Instance, for UI, map, car, character, light, camera,
 * texture, material and audio assets. Assets under Resources go through LoadRes, which caches each
 * successfully loaded asset by path until UnLoadRes clears the cache. Most map and car assets
 * instead come from asset bundles through Revolt3.BundleMgr, with paths built from a folder
 * prefix, a name and often a direction. Three kinds of spline marker are pooled in queues: Get
 * methods reuse a deactivated instance or instantiate a new one, and Release methods reset,
 * deactivate and enqueue it. Texture, material and audio loaders unload their bundle right after
 * loading the asset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyData.Data;
using System.Runtime.InteropServices;

public class ResourceManager : MonoBehaviour
{
	private static ResourceManager instance_ = null;
	/// <summary>
	/// Set in Awake with no duplicate check, so the last ResourceManager to wake is the one
	/// returned; it is null before any Awake.
	/// </summary>
	public static ResourceManager Instance { get { return instance_; } }

    private Transform m_Tr;
    /// <summary>
    /// Maps a Resources path to the loaded asset itself, never to an instance; only successful
    /// loads are stored, so a failed path is retried on every call.
    /// </summary>
    private Dictionary<string,Object> m_ResDic = new Dictionary<string, Object>();

    void Awake()
    {
        instance_ = this;

        m_Tr = transform;
        m_ResDic.Clear();

        //< Clear Queue
        m_SingleSplineQue.Clear();
        m_MultiSplineQue.Clear();
        m_CarPointSplineQue.Clear();
    }

    /// <summary>
    /// Bundle이 아닌 Object를 사용할 때 Load
    /// </summary>
    public Object LoadRes(string Path)
    {
		// A cache hit skips Resources.Load entirely; a miss loads and stores the asset, and a null
		// result from either branch is logged as an error and returned as null.
		Object obj = null;

		if( m_ResDic.ContainsKey( Path ) )
		{
			obj = m_ResDic[Path];
		}
		else
		{
			obj = Resources.Load( Path );

			//< if Load process is success.
			if( obj != null )
			{
				m_ResDic.Add( Path, obj );
			}
		}

		//< if the result of LoadRes is fail
		if( obj == null)
		{
			Debug.LogError("Resource Load Fail :: " + Path);
			return null;
		}

        return obj;
    }

    public IEnumerator UnLoadRes()
    {
        // The cache is emptied before UnloadUnusedAssets so its entries no longer keep the assets
        // referenced; later LoadRes calls load them again from Resources.
        m_ResDic.Clear();

        Resources.UnloadUnusedAssets();
        // Callers running this as a coroutine resume half a second after the unload request.
        yield return new WaitForSeconds(0.5f);
    }



    #region UIResource

    /// <summary>
    /// Load Main UI
    /// </summary>
    public UISystem.MainUIBase LoadMainUI(eMainUI _ui)
    {
        // The enum value's name picks the prefab under UI/MainUI; the cached prefab is cloned, and
        // the result is null if the prefab is missing or lacks a MainUIBase.
        GameObject obj = LoadRes(Values.MakeString("UI/MainUI/", _ui.ToString())) as GameObject;

        if (obj != null)
        {
            obj = Instantiate(obj);
		    return obj.GetComponent<UISystem.MainUIBase>();
        }
        return null;
    }

    public Transform LoadSubUIRoot()
    {
        GameObject obj = LoadRes("UI/SubUIRoot") as GameObject;

        if (obj != null)
        {
            // Every call makes a new root instance; the prefab itself stays cached in LoadRes.
            obj = Instantiate(obj);
            return obj.transform;
        }
        return null;
    }

    /// <summary>
    /// Load Sub UI
    /// </summary>
    public UISystem.SubUIBase LoadSubUI(eSubUI _ui)
    {
        GameObject obj = LoadRes(Values.MakeString("UI/SubUI/", _ui.ToString())) as GameObject;

        if (obj != null)
        {
            obj = Instantiate(obj);
            return obj.GetComponent<UISystem.SubUIBase>();
        }
        return null;
    }
    #endregion

	#region Map
	public MegaShape LoadMapPath( string _pathName, eDirectionType _direction = eDirectionType.Normal )
	{
        // The bundle path is built from "Map/Path/", the path name, "_" and the direction's name,
        // in that order, and the same string is passed to Instantiate.
        string pathName = Values.MakeString("Map/Path/", _pathName, "_", _direction.ToString());
        
		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset( pathName ) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, pathName );

		if( obj != null )
		{
			//< set position and rotation.
			obj.transform.position = Values.vector3Zero_;
			// Map objects are placed at the origin with zero rotation, whatever transform the
			// prefab was saved with.
			obj.transform.rotation = Values.rotateZero_;

			return obj.GetComponentInChildren<MegaShape>();
		}

		return null;
	}
	public MegaShapeArc LoadMapCamPath( string _pathName, eDirectionType _direction = eDirectionType.Normal, int iCarCount = 0)
	{
        string pathName = string.Empty;
        if (iCarCount.Equals(0))
        {
            // With no car count the plain scene path is used; with a count such as 4, the count
            // and an extra "_" go between the path name and the direction.
            pathName = Values.MakeString("Map/CamScene/CamScene_", _pathName, "_", _direction.ToString());
        }
        else
        {
            pathName = Values.MakeString("Map/CamScene/CamScene_", _pathName, "_", iCarCount.ToString(),"_", _direction.ToString());
        }

		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset ( pathName ) as GameObject;

        // A missing count-specific scene falls back to the plain path; with a count of zero that
        // path was already tried, so no retry is made.
        if (obj == null && !iCarCount.Equals(0))
        {
            pathName = Values.MakeString("Map/CamScene/CamScene_", _pathName, "_", _direction.ToString());
            obj = Revolt3.BundleMgr.Ins.LoadAsset(pathName) as GameObject;
        }

		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, pathName );

		if( obj != null )
		{
			//< set position and rotation.
			obj.transform.position = Values.vector3Zero_;
			obj.transform.rotation = Values.rotateZero_;

			return obj.GetComponentInChildren<MegaShapeArc>();
		}

		return null;
	}

    public StartLine LoadStartLine(string _pathName, eDirectionType _direction = eDirectionType.Normal)
    {
		string pathName = Values.MakeString("Map/StartLine/StartLine_", _pathName, "_", _direction.ToString());

		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset( pathName ) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, pathName );
		
		if( obj != null )
		{
			//< set position and rotation.
			obj.transform.position = Values.vector3Zero_;
			obj.transform.rotation = Values.rotateZero_;
			
			return obj.GetComponentInChildren<StartLine>();
		}
		return null;
    }

    /// <Singlespline> ///
    private Queue<SplinePointByCursor> m_SingleSplineQue = new Queue<SplinePointByCursor>();

    /// <summary>
    /// Get SplinePoint from the Queue
    /// </summary>
    public SplinePointByCursor GetSplinePointByCursor()
    {
        //< Que Empty!
        if (m_SingleSplineQue.Count.Equals(0))
        {
            return LoadSplinePoint();
        }

        // A pooled instance is reused in queue order and reactivated, since Release deactivated
        // it; with an empty queue a new one is instantiated, which is null if the prefab fails to
        // load.
        SplinePointByCursor Temp =  m_SingleSplineQue.Dequeue();
        Temp.gameObject.SetActive(true);

        return Temp;
    }

    SplinePointByCursor LoadSplinePoint()
    {
		// LoadRes caches the prefab, so only the first new instance reads from Resources; the pool
		// has no size limit and grows only when it is empty.
		GameObject obj = LoadRes(Values.MakeString("Map/SplinePoint")) as GameObject;

        if (obj != null)
        {
			obj = Instantiate ( obj );
            return obj.GetComponent<SplinePointByCursor>();
        }
		return null;
    }

    /// <summary>
    /// MultiSpline, SplineControl 클래스에서 객체 반환
    /// </summary>
    public void ReleaseSplinePointByCursor(SplinePointByCursor cSpline)
    {
        // Rel runs before the object is deactivated and queued; releasing the same instance twice
        // queues it twice, so two later Get calls would return one object.
        cSpline.Rel();

        cSpline.gameObject.SetActive(false);
        m_SingleSplineQue.Enqueue(cSpline);

        return ;
    }


    /// <MultiSpline> ///
    private Queue<MultiPointByCursor> m_MultiSplineQue = new Queue<MultiPointByCursor>();

    public MultiPointByCursor GetMultiPointByCursor()
    {
        if (m_MultiSplineQue.Count.Equals(0))
        {
            return LoadMultiPoint();
        }

        // Same pooling as the single spline points, with its own queue and prefab.
        MultiPointByCursor Temp =  m_MultiSplineQue.Dequeue();
        Temp.gameObject.SetActive(true);

        return Temp;
    }

    MultiPointByCursor LoadMultiPoint()
    {
        GameObject obj = LoadRes(Values.MakeString("Map/MultiPoint")) as GameObject;

        if (obj != null)
        {
			obj = Instantiate (obj);
            return obj.GetComponent<MultiPointByCursor>();
        }
        return null;
    }


    public void ReleaseMultiPointByCursor(MultiPointByCursor cSpline)
    {
        cSpline.Rel();

        cSpline.gameObject.SetActive(false);
        m_MultiSplineQue.Enqueue(cSpline);

        return;
    }


    /// <CarPoint> ///
    private Queue<SplineCarPoint> m_CarPointSplineQue = new Queue<SplineCarPoint>();


    public SplineCarPoint GetSplineCarPoint()
    {
        if (m_CarPointSplineQue.Count.Equals(0))
        {
            return LoadSplineCarPoint();
        }

        // Same pooling as the spline points, with its own queue and the prefab at
        // Map/SplineCarPoint.
        SplineCarPoint Temp = m_CarPointSplineQue.Dequeue();
        Temp.gameObject.SetActive(true);

        return Temp;
    }

    SplineCarPoint LoadSplineCarPoint()
    {
		GameObject obj = LoadRes(Values.MakeString("Map/SplineCarPoint")) as GameObject;

        if (obj != null)
        {
			obj = Instantiate ( obj );
            return obj.GetComponent<SplineCarPoint>();
        }
        return null;
    }

    public void ReleaseSplineCarPoint(SplineCarPoint cSpline)
    {
        // Car points are reset through Release rather than Rel before being deactivated and
        // queued.
        cSpline.Release();
        
        cSpline.gameObject.SetActive(false);
        m_CarPointSplineQue.Enqueue(cSpline);

        return;
    }



	public GameObject LoadTrackSign( string _name, eDirectionType _direction = eDirectionType.Normal )
	{
		// Like the other track object loaders below, the path is built from the folder prefix, the
		// name, "_" and the direction's name, and the instance is returned without resetting its
		// position or rotation, unlike the map path loaders above.
		string path = Values.MakeString( "Map/Sign/Sign_", _name, "_", _direction.ToString() );
		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset(path) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, path );

		return obj;
	}

	public GameObject LoadDriftPoint( string _name, eDirectionType _direction = eDirectionType.Normal )
	{
		string path = Values.MakeString( "Map/Drift/Drift_", _name, "_", _direction.ToString() );
		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset(path) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, path );

		return obj;
	}

	public GameObject LoadNitroArea( string _name, eDirectionType _direction = eDirectionType.Normal )
	{
		string path = Values.MakeString( "Map/Nitro/Nitro_", _name, "_", _direction.ToString() );
		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset(path) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, path );
		
		return obj;
	}

	public GameObject LoadPerfectRaceArea( string _name, eDirectionType _direction = eDirectionType.Normal )
	{
		string path = Values.MakeString( "Map/PerfectRace/PR_", _name, "_", _direction.ToString() );
		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset(path) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, path );

		return obj;
	}

	public GameObject LoadItemObj( string _name, eDirectionType _direction = eDirectionType.Normal )
	{
		string path = Values.MakeString( "Map/Item/Item_", _name, "_", _direction.ToString() );
		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset(path) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, path );
		
		return obj;
	}

    public GameObject LoadRewardItemObj(string _name, eDirectionType _direction = eDirectionType.Normal)
    {
        string path = Values.MakeString("Map/RewardItem/RewardItem_", _name, "_", _direction.ToString());
        GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset(path) as GameObject;
        obj = Revolt3.BundleMgr.Ins.Instantiate(obj, path);

        return obj;
    }

	public GameObject LoadActionArea( string _name, eDirectionType _direction = eDirectionType.Normal )
	{
		string path = Values.MakeString( "Map/Action/Action_", _name, "_", _direction.ToString() );
		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset(path) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, path );
		
		return obj;
	}

	public GameObject LoadJumpArea( string _name, eDirectionType _direction = eDirectionType.Normal )
	{
		string path = Values.MakeString( "Map/Jump/Jump_", _name, "_", _direction.ToString() );
		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset(path) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, path );
		
		return obj;
	}
	#endregion //< Map

	#region MiniMap
	public void LoadMinimapTexture( string _name, DelegateCallback<Texture> _callback )
	{
        string bundleName = Values.MakeString("UI/Minimap/minimap_", _name);
        // The texture is loaded synchronously and its bundle unloaded before the callback runs, so
        // the callback is invoked within this call, with null if nothing was loaded.
        Texture tex = Revolt3.BundleMgr.Ins.LoadAsset(bundleName, typeof(Texture)) as Texture;
        Revolt3.BundleMgr.UnloadAssetBundle(bundleName, true);
        if (_callback != null)
        {
            _callback(tex);
        }
	}
	#endregion

	#region Light
	public GameObject LoadLight(eLightType _type)
	{
		// The light type's enum name selects the prefab under the Light folder of Resources; a
		// missing prefab returns null without instantiating.
		GameObject obj = LoadRes(Values.MakeString("Light/", _type.ToString())) as GameObject;

        if (obj != null)
        {
            obj = Instantiate(obj);
        }

		return obj;
	}
	#endregion

	#region Camera
	public GameObject LoadCamera(eCameraType _type)
	{
		// Same as LoadLight, using the Camera folder.
		GameObject obj = LoadRes(Values.MakeString("Camera/", _type.ToString())) as GameObject;

        if (obj != null)
        {
            obj = Instantiate(obj);
        }

		return obj;
	}
	#endregion

	#region Car Resource
	#region CarBody

	//< for Create every CarBody
	/// <summary>
	/// Loading a proper CarBody using _name
	/// Name of prefab must has "Set" in the head of word
	/// Ex) "Set001_M_Normal" When you call this function, it'll be loaded.
	/// link Loader::Set001_M_Normal::info
	/// </summary>
	/// <returns>
	/// Instantiated CarBody prefab.
	/// </returns>
	GameObject LoadCarBody(string _name)
	{
		string strPath = Values.MakeString("Car/Body/", _name);
		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset ( strPath ) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate ( obj, strPath );
		return obj;
	}
	public GameObject GetCarBody(string _name)
	{
		GameObject obj = LoadCarBody ( _name );
		if( obj != null )
		{
			// The instance is renamed to the requested body name, so its name does not depend on
			// how BundleMgr names instances.
			obj.name = _name;
		}

		return obj;
	}

    public IEnumerator LoadCarBodyAsync(string _name, DelegateCallback<GameObject> _callback)
    {
        string strPath = Values.MakeString("Car/Body/", _name);
        GameObject go = null;

        // Waits on BundleMgr's loading coroutine; the callback is invoked only when an asset was
        // found, so on failure it is never called and the caller gets no signal.
        yield return StartCoroutine( Revolt3.BundleMgr.Ins.LoadAssetAsync(strPath, _request =>
        {
            Object obj = _request.GetAsset<Object>();
            if (obj != null)
            {
                go = Revolt3.BundleMgr.Ins.Instantiate(obj as GameObject, strPath);
                if (_callback != null)
                {
                    _callback(go);
                }
            }
        }));
    }

    public void ReleaseCarBody(GameObject go)
    {
        // A body with a CarController is released through it before the object is destroyed; a
        // body without one is just destroyed.
        Revolt3.Car.CarController cTemp = null;
        if (go != null)
        {
            cTemp = go.GetComponent<Revolt3.Car.CarController>();
        }

        if (cTemp != null)
        {
            cTemp.Release();
        }

		Destroy( go );
    }

	#endregion

	#region Common Resource
    /// <summary>
    /// Create resource in AssetBundle using assetbundle-name.
    /// </summary>
    /// <param name="_name">Part Name</param>
	public GameObject GetCarResource( string _name, string _assetName )
	{
		GameObject obj = Revolt3.BundleMgr.Ins.LoadAsset( _name, _assetName ) as GameObject;
		obj = Revolt3.BundleMgr.Ins.Instantiate( obj, _name );
        if (obj != null)
        {
            // Names the instance from the bundle name followed by the asset name, the same scheme
            // coLoadResource uses.
            obj.name = Values.MakeString(_name, _assetName);
        }

        return obj;
	}

    public IEnumerator coLoadResource(string _assetBundleName, string _assetName, DelegateCallback<GameObject> _callback)
    {
        GameObject go = null;

        // The asynchronous counterpart of GetCarResource; the callback fires only when the asset
        // was found.
        yield return StartCoroutine(Revolt3.BundleMgr.Ins.LoadAssetAsync(_assetBundleName, _assetName, _request =>
        {
            Object obj = _request.GetAsset<Object>();
            if (obj != null)
            {
                go = Revolt3.BundleMgr.Ins.Instantiate(obj as GameObject, _assetBundleName);
                go.name = Values.MakeString(_assetBundleName, _assetName);
                if (_callback != null)
                {
                    _callback(go);
                }
            }
        }));
    }

	//< for carResource
    public void ReleaseCarResource(GameObject go)
    {
        // Unlike ReleaseCarBody, no CarController release is attempted before destroying.
        Destroy(go);
    }


    /// <summary>
    /// Create a texture asset using Assetbundlename
    /// </summary>
    /// <param name="_name">just assetbundle name</param>
    /// <param name="_assetName">if you need it</param>
    /// <param name="finish">no using</param>
    /// <returns></returns>
    Texture LoadTextureIcon(string _name, string _assetName = null, DelegateCallback<Texture> finish = null)
    {
        Texture texture = null;


        // With no asset name, the asset is looked up by bundle name and type alone; otherwise it
        // is looked up by the given asset name within the bundle.
        if (string.IsNullOrEmpty(_assetName))
        {
            texture = Revolt3.BundleMgr.Ins.LoadAsset(_name, typeof(Texture)) as Texture;
        }
        else
        {
            texture = Revolt3.BundleMgr.Ins.LoadAsset(_name, _assetName, typeof(Texture)) as Texture;
        }

        //< Unload bundle
        Revolt3.BundleMgr.UnloadAssetBundle(_name, true);

        return texture;
    }

	public Texture LoadShopMonthlyIcon(string _name, DelegateCallback<Texture> finish = null)
    {
        return LoadTextureIcon(Values.MakeString("UI/Shop/Monthly/", _name), null, finish);
    }

	public Texture LoadShopPackageIcon(string _name, DelegateCallback<Texture> finish = null)
	{
		return LoadTextureIcon(Values.MakeString("UI/Shop/Package/", _name), null, finish);
	}

    public Texture LoadLimitIcon(string _name, DelegateCallback<Texture> finish = null)
    {
        return LoadTextureIcon(Values.MakeString("Car/LimitIcon/", _name), null, finish);
    }

    public Texture LoadLimitStepBg(string _mapName, int _stepIndex)
    {
        // Every step background lives in the one bundle UI/LimitedRace.dat; the asset is picked by
        // map name, "_" and step index, so map "M1" at step 2 uses the parts "M1", "_" and "2".
        return LoadTextureIcon("UI/LimitedRace.dat", Values.MakeString(_mapName, "_", _stepIndex.ToString()));
    }

    /// <summary>
    /// Load Procedural material
    /// Not by Prefab but by Material asset.
    /// warning : _name will be changed by "
    ///         ex)LoadMaterial(name001).dat)
    ///         input a actual name whom you call
    /// </summary>
	public ProceduralMaterial LoadMaterial(string _name, DelegateCallback<ProceduralMaterial> finish = null)
	{
        // The bundle name drops the last three characters of _name: "name001" gives a bundle built
        // from "Car/Materials/", "name" and ".dat", while the asset inside is still looked up as
        // "name001"; a name shorter than three characters makes Substring throw.
        string bundleName = Values.MakeString("Car/Materials/", _name.Substring(0, _name.Length - 3), ".dat");

        //< try convert.
        ProceduralMaterial proc = Revolt3.BundleMgr.Ins.LoadAsset(bundleName, _name, typeof(ProceduralMaterial)) as ProceduralMaterial;

        //< Because of inner-cache. We do not need bundle, so unload.
        Revolt3.BundleMgr.UnloadAssetBundle(bundleName, true);
        //< There is no callback in sync method.
        return proc;
	}

	public ProceduralMaterial LoadTireMaterial(string _name)
	{
		// All tire materials share the single bundle Car/Materials/Tire.dat, each selected by
		// _name inside it.
		string bundleName = Values.MakeString( "Car/Materials/Tire.dat" );
		
		//< try convert.
		ProceduralMaterial proc = Revolt3.BundleMgr.Ins.LoadAsset( bundleName, _name, typeof(ProceduralMaterial) ) as ProceduralMaterial;
		
		//< Because of inner-cache. We do not need bundle, so unload.
		Revolt3.BundleMgr.UnloadAssetBundle( bundleName, true );
		//< There is no callback in sync method.
		return proc;
	}
	#endregion
	#endregion

    #region CharResources
	public Texture LoadCharImg(eCharName _name)
	{
        // Goes through the LoadRes cache; the cast yields null if the asset at that path is not a
        // Texture.
        return LoadRes( Values.MakeString("UI/CharImg/", _name.ToString()) ) as Texture;
	}

	public Texture LoadBigCharImg(eCharName _name)
	{
        return LoadRes( Values.MakeString("UI/CharImg/img_big_", _name.ToString()) ) as Texture;
	}

    public Texture LoadCharIcon(eCharName _name)
	{
        return LoadRes( Values.MakeString("UI/CharIcon/Icon_", _name.ToString()) ) as Texture;
	}
    #endregion

    #region SoundEffect

    public delegate void DelegateAudioClip( AudioClip _go );

    public AudioClip LoadBGM(string _name, DelegateAudioClip finish = null)
    {
        // All music comes from the one bundle sound/bgm.dat, chosen by _name, and the bundle is
        // unloaded again after each load.
        AudioClip bgm = Revolt3.BundleMgr.Ins.LoadAsset("sound/bgm.dat", _name, typeof(AudioClip)) as AudioClip;
        Revolt3.BundleMgr.UnloadAssetBundle("sound/bgm.dat", true);
        return bgm;
    }
    #endregion

    #region Tutorial

    public GameObject LoadTutorialObj()
    {
        // Each call instantiates a new guide object from the cached prefab, or returns null if the
        // prefab is missing.
        GameObject obj = LoadRes(Values.MakeString("Map/Tutorial/Tutorial_Guide_Obj")) as GameObject;

        if (obj != null)
        {
            obj = Instantiate(obj);
        }

        return obj;
    }
    #endregion
}
