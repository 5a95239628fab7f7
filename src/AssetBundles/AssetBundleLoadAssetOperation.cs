using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// The finished load of one asset, handed to the LoadAssetAsync callbacks.
    /// </summary>
    public class AssetBundleLoadAssetOperation
    {
        private Object m_Asset;

        public AssetBundleLoadAssetOperation( Object _asset )
        {
            m_Asset = _asset;
        }

        public T GetAsset<T>() where T : Object
        {
            return m_Asset as T;
        }
    }
}
