// Callback of an asset loaded by name (BundleMgr, RV3Tools).
public delegate void DelegateObject(UnityEngine.Object _obj);
