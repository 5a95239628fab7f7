using System;
using System.Collections;
using UnityEngine;
using AssetBundles;
using Object = UnityEngine.Object;

namespace Revolt3
{
    /// <summary>
    /// Loads the game's assets by bundle path. No bundle files exist here: a bundle path (and asset name)
    /// is read as a path under the engine's Resources, without the bundle's file extension.
    /// </summary>
    public class BundleMgr
    {
        private const string CarIconPath = "Car/CarIcon";

        private static BundleMgr ins_;

        public static BundleMgr Ins
        {
            get
            {
                if( ins_ == null )
                {
                    ins_ = new BundleMgr();
                }
                return ins_;
            }
        }

        public IEnumerator Initialize()
        {
            yield break;
        }

        private static string ToResourcePath( string _bundleName, string _assetName )
        {
            string path = _bundleName.Replace( "\\", "/" );
            int dot = path.LastIndexOf( '.' );
            if( dot > path.LastIndexOf( '/' ) )
            {
                path = path.Substring( 0, dot );
            }
            if( string.IsNullOrEmpty( _assetName ) == false )
            {
                path = Utility.Combine( path, _assetName );
            }
            return path;
        }

        public Object LoadAsset( string _bundleName, string _assetName = null, Type _type = null )
        {
            string path = ToResourcePath( _bundleName, _assetName );
            return _type == null ? Resources.Load( path ) : Resources.Load( path, _type );
        }

        public Object LoadAsset( string _path, Type _type )
        {
            return LoadAsset( _path, null, _type );
        }

        public IEnumerator LoadAssetAsync( string _path, Action<AssetBundleLoadAssetOperation> _onLoaded, Type _type = null )
        {
            return LoadAssetAsync( _path, null, _onLoaded, _type );
        }

        public IEnumerator LoadAssetAsync( string _bundleName, string _assetName, Action<AssetBundleLoadAssetOperation> _onLoaded, Type _type = null )
        {
            yield return null;
            AssetBundleLoadAssetOperation request = new AssetBundleLoadAssetOperation( LoadAsset( _bundleName, _assetName, _type ) );
            if( _onLoaded != null )
            {
                _onLoaded( request );
            }
        }

        public IEnumerator LoadAssetAsync( string _path, DelegateObject _onLoaded, Type _type )
        {
            return LoadAssetAsync( _path, null, _onLoaded, _type );
        }

        public IEnumerator LoadAssetAsync( string _bundleName, string _assetName, DelegateObject _onLoaded, Type _type = null )
        {
            yield return null;
            Object asset = LoadAsset( _bundleName, _assetName, _type );
            if( _onLoaded != null )
            {
                _onLoaded( asset );
            }
        }

        public GameObject Instantiate( GameObject _prefab, string _bundleName )
        {
            if( _prefab == null )
            {
                return null;
            }
            GameObject go = Object.Instantiate<GameObject>( _prefab );
            go.name = _prefab.name;
            return go;
        }

        /// <summary>
        /// Puts the car icon on the texture (named after the icon), at once or on the next frame.
        /// </summary>
        public void LoadCarIcon( UITexture _texture, string _iconName, DelegateDefault _onLoaded = null, bool _async = false )
        {
            if( _texture == null || string.IsNullOrEmpty( _iconName ) )
            {
                return;
            }

            if( _async && GameManager.Instance != null )
            {
                GameManager.Instance.StartCoroutine( LoadAssetAsync( CarIconPath, _iconName, ( Object _asset ) => SetCarIcon( _texture, _iconName, _asset, _onLoaded ), typeof( Texture ) ) );
            }
            else
            {
                SetCarIcon( _texture, _iconName, LoadAsset( CarIconPath, _iconName, typeof( Texture ) ), _onLoaded );
            }
        }

        private static void SetCarIcon( UITexture _texture, string _iconName, Object _asset, DelegateDefault _onLoaded )
        {
            if( _texture == null )
            {
                return;
            }
            Texture tex = _asset as Texture;
            if( tex != null )
            {
                tex.name = _iconName;
                _texture.mainTexture = tex;
            }
            if( _onLoaded != null )
            {
                _onLoaded();
            }
        }

        // No bundle is ever opened, so there is none to unload.
        public static void UnloadAssetBundle( string _bundleName, bool _unloadAllLoadedObjects = false )
        {
        }

        public static void UnloadAssetBundleAll()
        {
            Resources.UnloadUnusedAssets();
        }
    }
}
