using System.IO;
using UnityEngine;

/// <summary>
/// Where the patch files (version list, string data, SqliteData.db, bundles) are kept on the device.
/// </summary>
public class AssetBundleManager
{
    public static string BaseDownloadingURL { get; private set; }

    public static void SetSourceAssetBundleDirectory( string _relativePath )
    {
        BaseDownloadingURL = AssetBundles.Utility.Combine( Application.persistentDataPath, _relativePath );
        Directory.CreateDirectory( BaseDownloadingURL );
        // DataManager opens the SqliteData.db that PatchManager downloads here.
        MyData.Common.DbFilePath = AssetBundles.Utility.Combine( BaseDownloadingURL, "SqliteData.db" );
    }
}
