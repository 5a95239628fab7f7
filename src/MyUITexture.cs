using UnityEngine;

/// <summary>
/// The project's UITexture: the texture that BundleMgr.LoadCarIcon and the screens assign (icons, photos, map images).
/// </summary>
public class MyUITexture : UITexture
{
}
