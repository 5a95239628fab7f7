using System.IO;
using UnityEngine;

/// <summary>
/// Where the patch files (version list, string data, SqliteData.db, bundles) are kept on the device: persistentDataPath,
/// where MyData.Common.DbFilePath opens SqliteData.db (the platform folder is the patch server's, not the device's).
/// </summary>
public class AssetBundleManager
{
    public static string BaseDownloadingURL { get; private set; }

    public static void SetSourceAssetBundleDirectory( string _relativePath )
    {
        BaseDownloadingURL = Application.persistentDataPath;
        Directory.CreateDirectory( BaseDownloadingURL );
        // DataManager opens the SqliteData.db that PatchManager downloads here.
        MyData.Common.DbFilePath = AssetBundles.Utility.Combine( BaseDownloadingURL, "SqliteData.db" );
    }
}
