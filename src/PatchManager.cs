#define NO_DEBUG
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using AssetBundles;
using MyData.Data;
using ProudNetClient;
using KWS;
#if!UNITY_WINRT || UNITY_EDITOR || (UNITY_WP_8_1 && !UNITY_WP10)
using System.Security.Cryptography;
#endif
using Revolt3;


public class PatchManager : MonoBehaviour
{
    private string PatchUrl = string.Empty;
    private string DownloadUrl;
    private int Highversion;
    private int Lowversion;

    private int m_CheckServer;
    public int CheckServer
    {
        get { return m_CheckServer; }
    }

    private List<PathInfo> _patchInfoList = new List<PathInfo>();
    private Dictionary<string, PathInfo> _localPatchInfo = new Dictionary<string, PathInfo>();
    private Dictionary<string, PathInfo> downloadedPatchInfo = new Dictionary<string, PathInfo>();		// 다운로드 끝나고 아직 묶지 않은 zip

    public string AppVersion = string.Empty;

    private List<string> _DelPatchInfo = new List<string>();

    private PatchVersionCheckComplete PatchVersionCheckCallback;
    private VersionCheckComplete VersionCheckCallback;
    private DownLoadComplete DownLoadCallback;
    private PatchComplete PatchCompleteCallback;
    private DelegateDefault PatchRetryCallback;

    string downloaded_version = string.Empty;
    long totalSize;

    private bool IsLoadedSQLData;

    private bool isLoadedSQLData
    {
        get
        {
            return IsLoadedSQLData;
        }
        set
        {
            IsLoadedSQLData = value;
        }
    }

    public class PathInfo
    {
        public long Size;
        public string Path = string.Empty;
        public string Name = string.Empty;
        public string Hash = string.Empty;
    }

    void Awake()
    {
        AssetBundleManager.SetSourceAssetBundleDirectory(AssetBundles.Utility.GetPlatformName() + "/");
        PatchUrl = AssetBundles.Utility.Combine(AssetBundles.Utility.PatchUrl, "Android");
    }

    public void SetCallback(PatchVersionCheckComplete func0, VersionCheckComplete func1, DownLoadComplete func2, PatchComplete func3, DelegateDefault patchRetryCallback)
    {
        PatchVersionCheckCallback = func0;
        VersionCheckCallback = func1;
        DownLoadCallback = func2;
        PatchCompleteCallback = func3;
        PatchRetryCallback = patchRetryCallback;
    }


    public void StartPatch()
    {
        if (PatchVersionCheckCallback == null || VersionCheckCallback == null || DownLoadCallback == null || PatchCompleteCallback == null || PatchRetryCallback == null)
        {
            Debug.LogError("PatchMgr.StartPatch() : Callback is null");
            return;
        }

        loadPatchListLocal();
    }

    // ----------- 패치리스트 로컬에서 읽기 ------------
    void loadPatchListLocal()
    {
        string filePath = AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, "version.dat");

        _localPatchInfo.Clear();

        if (File.Exists(filePath))
        {
            StreamReader sr = File.OpenText(filePath);
            while (!sr.EndOfStream)
            {
                string stringData = sr.ReadLine();
                string[] str = stringData.Split(',');

                PathInfo info = new PathInfo();
                info.Name = str[0];
                info.Hash = str[1];
                long lTemp;
                if (long.TryParse(str[2], out lTemp))
                {
                    info.Size = lTemp;
                }
                else
                {
                    Debug.LogError("=============== PatchManager::loadPatchListLocal() Format Error 1");
                    info.Size = long.Parse(str[2]);
                }

                _localPatchInfo.Add(str[0], info);
            }

            sr.Close();
        }

        if (_localPatchInfo.Count > 0)
        {
            downloaded_version = PlayerPrefs.GetString("downloaded_version", string.Empty);
            // 현재까지 완료된 버전 정보 읽기
            if (downloaded_version.Length > 0)
            {
                string[] str = downloaded_version.Split('\n');

                for (int ar = 0; ar < str.Length; ar++)
                {
                    string[] line = str[ar].Split(',');
                    if (line.Length < 3) continue;

                    PathInfo info = new PathInfo();
                    info.Name = line[0];
                    info.Hash = line[1];
                    long lTemp;
                    if (long.TryParse(line[2], out lTemp))
                    {
                        info.Size = lTemp;
                    }
                    else
                    {
                        Debug.LogError("=============== PatchManager::loadPatchListLocal() Format Error 2");
                        info.Size = long.Parse(line[2]);
                    }

                    if (_localPatchInfo.ContainsKey(line[0]))
                    {
                        _localPatchInfo[line[0]] = info;
                    }
                    else
                    {
                        _localPatchInfo.Add(line[0], info);
                    }
                }
            }
        }
        else
        {
            downloadedPatchInfo.Clear();

            // 버전 저장 확인
            downloaded_version = PlayerPrefs.GetString("downloaded_version", string.Empty);
            // 현재까지 완료된 버전 정보 읽기
            if (downloaded_version.Length > 0)
            {
                string[] str = downloaded_version.Split('\n');

                for (int ar = 0; ar < str.Length; ar++)
                {
                    string[] line = str[ar].Split(',');
                    if (line.Length < 3) continue;

                    PathInfo info = new PathInfo();
                    info.Name = line[0];
                    info.Hash = line[1];
                    long lTemp;
                    if (long.TryParse(line[2], out lTemp))
                    {
                        info.Size = lTemp;
                    }
                    else
                    {
                        Debug.LogError("=============== GF365Manager::LoadFromJsonObj() Format Error 3");
                        info.Size = long.Parse(line[2]);
                    }

                    downloadedPatchInfo.Add(line[0], info);
                }
            }
        }

        StartCoroutine(loadPatchListServer());
    }

    // Sqlite 데이터 쌓기.
    public IEnumerator loadSqliteData()
    {
        string l_PlatformName = AssetBundles.Utility.GetPlatformName();

        AssetBundleManager.SetSourceAssetBundleDirectory(l_PlatformName + "/");
        string l_SqlitePath = AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, "SqliteData.db");

        if (!File.Exists(l_SqlitePath))
        {
			DownloadUrl = Constants.PatchPathType.Equals(1) ? AssetBundles.Utility.Combine(PatchUrl, "Zip1") : AssetBundles.Utility.Combine(PatchUrl, "Zip2");

            string l_stringData = AssetBundles.Utility.Combine(DownloadUrl, "string.dat");
            WWW wwwstringData = new WWW(l_stringData);
            yield return wwwstringData;

            if (wwwstringData.error != null)
            {
                yield return new WaitForSeconds(0.5f);
                PatchRetryCallback();
                yield break;
            }

            if (wwwstringData.isDone)
            {
                string l_stringPath = AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, "string.dat");
                File.WriteAllBytes(l_stringPath, wwwstringData.bytes);
            }

            string l_PlatformNameData = AssetBundles.Utility.Combine(DownloadUrl, l_PlatformName);
            WWW wwwPlatformNameData = new WWW(l_PlatformNameData);
            yield return wwwPlatformNameData;

            if (wwwPlatformNameData.error != null)
            {
                yield return new WaitForSeconds(0.5f);
                PatchRetryCallback();
                yield break;
            }

            if (wwwPlatformNameData.isDone)
            {
                string l_stringPath = AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, l_PlatformName);
                File.WriteAllBytes(l_stringPath, wwwPlatformNameData.bytes);
            }

            yield return StartCoroutine(BundleMgr.Ins.Initialize());

            string l_SqliteData = AssetBundles.Utility.Combine(DownloadUrl, "SqliteData.db");
            WWW wwwSqliteData = new WWW(l_SqliteData);
            yield return wwwSqliteData;

            if (wwwSqliteData.error != null)
            {
                yield return new WaitForSeconds(0.5f);
                PatchRetryCallback();
                yield break;
            }

            if (wwwSqliteData.isDone)
            {
                File.WriteAllBytes(l_SqlitePath, wwwSqliteData.bytes);
                DataManager.SetMyLanguage((SystemLanguage)PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage, (int)Application.systemLanguage));
                isLoadedSQLData = true;
            }
        }
    }

    // ------------- 패치리스트 서버에서 읽기 ------------
    IEnumerator loadPatchListServer()
    {
        string l_path_version = AssetBundles.Utility.Combine(PatchUrl, "path_version.dat");
		Debug.Log("!!! Path address : " + l_path_version);
		WWW www1 = new WWW(l_path_version);
		yield return www1;

        DownloadUrl = PatchUrl;

        _DelPatchInfo.Clear();
        _patchInfoList.Clear();

        if (www1.error != null)
        {
			Debug.Log("!!! Path address : " + l_path_version + " download error !!!! " + www1.error);
            PatchVersionCheckCallback(1, www1.error);
            yield break;
        }

        if (www1.isDone)
        {
			Debug.Log("!!! Path address : " + l_path_version + " download complete !!!!");

            string fileStream = System.Text.Encoding.UTF8.GetString(www1.bytes);
            string[] linelist = fileStream.Split('\n');

            totalSize = 0;
            int ar = 0;
            for (; ar < linelist.Length; ar++)
            {
                string line = linelist[ar];

                if (string.IsNullOrEmpty(line)) continue;

                if (line.StartsWith(AssetBundles.Utility.VersionType))
                {
                    AppVersion = line.Substring(AssetBundles.Utility.VersionType.Length);
                    string[] str = AppVersion.Split('.');
                    Highversion = System.Convert.ToInt32(str[0]);
                    Lowversion = System.Convert.ToInt32(str[1]);
                }

                if (line.StartsWith(AssetBundles.Utility.APKDownloadUrl))
                {
                    Constants.APKDownloadURL = line.Substring(AssetBundles.Utility.APKDownloadUrl.Length);
                    Constants.APKDownloadURL = Constants.APKDownloadURL.Replace(" ", string.Empty);
                    Constants.APKDownloadURL = Constants.APKDownloadURL.Replace("\r", string.Empty);
                }

                if (line.StartsWith(AssetBundles.Utility.CheckServerType))
                {
                    string pathtype = line.Substring(AssetBundles.Utility.CheckServerType.Length);

                    m_CheckServer = System.Convert.ToInt32(pathtype);
                }

                if (line.StartsWith(AssetBundles.Utility.GMName))
                {
                    string gmNameStr = line.Substring(AssetBundles.Utility.GMName.Length);
                    ChattingMgr.Instance.SetGMNameList(gmNameStr);
                }

                if (line.StartsWith(AssetBundles.Utility.EventFlag))
                {
                    string eventFlagStr = line.Substring(AssetBundles.Utility.EventFlag.Length);
                    GameManager.Instance.EventFlag = System.Convert.ToInt32(eventFlagStr);
                }
            }

            if (m_CheckServer.Equals(1))
            {
                yield return StartCoroutine(loadSqliteData());
            }

            if (Highversion > Constants.LocalHighVersion)
            {
                yield return StartCoroutine(loadSqliteData());
                PatchVersionCheckCallback(2, string.Empty);
                yield break;
            }
            else if (Highversion == Constants.LocalHighVersion && Lowversion > Constants.LocalLowVersion)
            {
                yield return StartCoroutine(loadSqliteData());
                PatchVersionCheckCallback(3, string.Empty);
                yield break;
            }

            PatchVersionCheckCallback(0, string.Empty);
        }
    }

    // ---------- 다운로드 목록 설정 ------------
    private void ClearDownLoadVersion()
    {
        PlayerPrefs.SetString("downloaded_version", string.Empty);
    }

    private void SaveDownLoadVersion(string _str)
    {
        if (downloaded_version.Length > 0)
        {
            downloaded_version = downloaded_version + '\n' + _str;
        }
        else
        {
            downloaded_version = _str;
        }

        PlayerPrefs.SetString("downloaded_version", downloaded_version);
    }

    public IEnumerator CreateDownLoadList()
    {
        DataManager.CloseDB();

        downloaded_version = string.Empty;

        if (_localPatchInfo.Count == 0)
        {
			DownloadUrl = Constants.PatchPathType.Equals(1) ? AssetBundles.Utility.Combine(PatchUrl, "Zip1") : AssetBundles.Utility.Combine(PatchUrl, "Zip2");
            if (!isLoadedSQLData)
            {
                string l_StringData = AssetBundles.Utility.Combine(DownloadUrl, "string.dat");
                Debug.Log("!!! Path address : " + l_StringData);
                WWW wwwStringData = new WWW(l_StringData);
                yield return wwwStringData;

                if (wwwStringData.error != null)
                {
                    Debug.Log("!!! Path address : " + l_StringData + " download error !!!! " + wwwStringData.error);
                    VersionCheckCallback(1, 0, 0, wwwStringData.error);
                    yield break;
                }

                if (wwwStringData.isDone)
                {
                    Debug.Log("!!! Path address : " + l_StringData + " download complete !!!!");
                    File.WriteAllBytes(AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, "string.dat"), wwwStringData.bytes);
                }

                string l_PlatformName = AssetBundles.Utility.GetPlatformName();
                string l_PlatformNameData = AssetBundles.Utility.Combine(DownloadUrl, l_PlatformName);
                Debug.Log("!!! Path address : " + l_PlatformNameData);
                WWW wwwPlatformNameData = new WWW(l_PlatformNameData);
                yield return wwwPlatformNameData;

                if (wwwPlatformNameData.error != null)
                {
                    Debug.Log("!!! Path address : " + l_PlatformNameData + " download error !!!! " + wwwPlatformNameData.error);
                    PatchVersionCheckCallback(1, wwwPlatformNameData.error);
                    yield break;
                }

                if (wwwPlatformNameData.isDone)
                {
                    Debug.Log("!!! Path address : " + l_PlatformNameData + " download complete !!!!");
                    string l_stringPath = AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, l_PlatformName);
                    File.WriteAllBytes(l_stringPath, wwwPlatformNameData.bytes);
                }

                yield return StartCoroutine(BundleMgr.Ins.Initialize());

                string l_SqliteData = AssetBundles.Utility.Combine(DownloadUrl, "SqliteData.db");
                WWW wwwSqliteData = new WWW(l_SqliteData);
                Debug.Log("!!! Path address : " + l_SqliteData);
                yield return wwwSqliteData;

                if (wwwSqliteData.error != null)
                {
                    Debug.Log("!!! Path address : " + l_SqliteData + " download error !!!! " + wwwSqliteData.error);
                    VersionCheckCallback(1, 0, 0, wwwSqliteData.error);
                    yield break;
                }

                if (wwwSqliteData.isDone)
                {
                    Debug.Log("!!! Path address : " + l_SqliteData + " download complete !!!! ");
                    File.WriteAllBytes(AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, "SqliteData.db"), wwwSqliteData.bytes);
                    DataManager.SetMyLanguage((SystemLanguage)PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage, (int)Application.systemLanguage));
                    isLoadedSQLData = true;
                }
            }

            string l_version = AssetBundles.Utility.Combine(DownloadUrl, "ZipList.dat");
            Debug.Log("!!! Path address : " + l_version);
            WWW www = new WWW(l_version);
            yield return www;

            if (www.error != null)
            {
                Debug.Log("!!! Path address : " + l_version + " download error !!!! " + www.error);
                VersionCheckCallback(1, 0, 0, www.error);
                yield break;
            }

            if (www.isDone)
            {
                Debug.Log("!!! Path address : " + l_version + " download complete !!!! ");

                string fileStream = System.Text.Encoding.UTF8.GetString(www.bytes);
                string[] linelist = fileStream.Split('\n');

                char[] seperater = new char[] { ',', '\r' };

                totalSize = 0;

                // path 파일 읽기
                int ar = 0;
                for (; ar < linelist.Length; ar++)
                {
                    string line = linelist[ar];
                    if (string.IsNullOrEmpty(line)) continue;

                    string[] stringList = line.Split(seperater);

                    if (stringList.Length == 0) continue;

                    PathInfo info = new PathInfo();

                    stringList[0] = stringList[0].Trim();
                    stringList[0] = stringList[0].Replace("/", "_");

                    // 로컬 저장 경로
                    info.Path = AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, stringList[0]);
                    info.Name = stringList[0];

                    // 해쉬와 무관
                    if (stringList.Length > 2 && stringList[2].Length > 0)
                    {
                        info.Hash = stringList[1];
                        long lTemp;
                        if (long.TryParse(stringList[2], out lTemp))
                        {
                            info.Size = lTemp;
                        }
                        else
                        {
                            Debug.LogError("=============== PatchManager::CreateDownLoadList() Format Error 1");
                            info.Size = long.Parse(stringList[2]);
                        }
                    }
                    else // hash-less mode (컬럼 하나짜리)
                    {
                        info.Hash = "0";

                        long lTemp;
                        if (long.TryParse(stringList[1], out lTemp))
                        {
                            info.Size = lTemp;
                        }
                        else
                        {
                            Debug.LogError("=============== PatchManager::CreateDownLoadList() Format Error 2");
                            info.Size = long.Parse(stringList[1]);
                        }
                    }

                    // 이미 다운로드한 리스트 체크
                    if (downloadedPatchInfo.ContainsKey(info.Name))
                    {
                        PathInfo _DownloadedInfo = downloadedPatchInfo[info.Name];

                        // 압축파일 비교해서 수정되지 않았으면 넘어가기
                        if (_DownloadedInfo.Hash.Equals(info.Hash) && _DownloadedInfo.Size.Equals(info.Size))
                        {
                            SaveDownLoadVersion(info.Name + "," + info.Hash + "," + info.Size);
                            continue;
                        }
                    }

                    _patchInfoList.Add(info);
                    totalSize += info.Size;
                }

                Debug.Log("!!! VersionCheckCallback");
                VersionCheckCallback(0, _patchInfoList.Count, totalSize, string.Empty);
            }
        }
        else
        {
			DownloadUrl = Constants.PatchPathType.Equals(1) ? AssetBundles.Utility.Combine(PatchUrl, "1") : AssetBundles.Utility.Combine(PatchUrl, "2");
            // 서버에 최신버전 확인
            string l_version = AssetBundles.Utility.Combine(DownloadUrl, "version.dat");
            Debug.Log("!!! Path address2 : " + l_version);
            WWW www = new WWW(l_version);
            yield return www;

            if (www.error != null)
            {
                Debug.Log("!!! Path address2 : " + l_version + " download error !!!! " + www.error);
                VersionCheckCallback(1, 0, 0, www.error);
                yield break;
            }

            if (www.isDone)
            {
                Debug.Log("!!! Path address2 : " + l_version + " download complete !!!! ");
                string fileStream = System.Text.Encoding.UTF8.GetString(www.bytes);
                string[] linelist = fileStream.Split('\n');

                char[] seperater = new char[] { ',', '\r' };

                totalSize = 0;

                int ar = 0;
                for (; ar < linelist.Length; ar++)
                {
                    string line = linelist[ar];
                    if (string.IsNullOrEmpty(line)) continue;

                    string[] stringList = line.Split(seperater);

                    if (stringList.Length.Equals(0)) continue;

                    PathInfo info = new PathInfo();

                    stringList[0] = stringList[0].Trim();

                    // 로컬 저장 경로
                    info.Path = AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, stringList[0]);
                    info.Name = stringList[0];
                    info.Hash = stringList[1];
                    long lTemp;

                    if (stringList.Length > 2 && stringList[2].Length > 0)
                    {
                        if (long.TryParse(stringList[2], out lTemp))
                        {
                            info.Size = lTemp;
                        }
                        else
                        {
                            Debug.LogError("=============== PatchManager::CreateDownLoadList() Format Error 3");
                            info.Size = long.Parse(stringList[2]);
                        }
                    }
                    else
                    {
                        if (long.TryParse(stringList[1], out lTemp))
                        {
                            info.Size = lTemp;
                        }
                        else
                        {
                            Debug.LogError("=============== PatchManager::CreateDownLoadList() Format Error 4");
                            info.Size = long.Parse(stringList[1]);
                        }
                    }

                    _DelPatchInfo.Add(stringList[0]);

                    // 최신 ID와 현재 ID가 같지 않으면 다운로드 목록 추가
                    if (_localPatchInfo.ContainsKey(info.Name))
                    {
                        if (!_localPatchInfo[info.Name].Hash.Equals(info.Hash))
                        {
                            Debug.Log("patch1 " + info.Name + " : Hash = " + info.Hash);
                            Debug.Log("patch2 " + _localPatchInfo[info.Name].Name + " : Hash = " + _localPatchInfo[info.Name].Hash);
                            if (info.Name.Contains("SqliteData.db"))
                            {
                                // SqliteData 갱신
                                string l_StringData = AssetBundles.Utility.Combine(DownloadUrl, "string.dat");
                                Debug.Log("!!! Path address2 : " + l_StringData);
                                WWW wwwStringData = new WWW(l_StringData);
                                yield return wwwStringData;

                                if (wwwStringData.error != null)
                                {
                                    Debug.Log("!!! Path address2 : " + l_StringData + " download error !!!! " + wwwStringData.error);
                                    VersionCheckCallback(1, 0, 0, wwwStringData.error);
                                    yield break;
                                }

                                if (wwwStringData.isDone)
                                {
                                    Debug.Log("!!! Path address2 : " + l_StringData + " download complete !!!! ");
                                    File.WriteAllBytes(AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, "string.dat"), wwwStringData.bytes);
                                }

                                string l_PlatformName = AssetBundles.Utility.GetPlatformName();
                                string l_PlatformNameData = AssetBundles.Utility.Combine(DownloadUrl, l_PlatformName);
                                Debug.Log("!!! Path address2 : " + l_PlatformNameData);
                                WWW wwwPlatformNameData = new WWW(l_PlatformNameData);
                                yield return wwwPlatformNameData;

                                if (wwwPlatformNameData.error != null)
                                {
                                    Debug.Log("!!! Path address2 : " + l_PlatformNameData + " download error !!!! " + wwwPlatformNameData.error);
                                    PatchVersionCheckCallback(1, wwwPlatformNameData.error);
                                    yield break;
                                }

                                if (wwwPlatformNameData.isDone)
                                {
                                    Debug.Log("!!! Path address2 : " + l_PlatformNameData + " download complete !!!! ");
                                    string l_stringPath = AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, l_PlatformName);
                                    File.WriteAllBytes(l_stringPath, wwwPlatformNameData.bytes);
                                }

                                yield return StartCoroutine(BundleMgr.Ins.Initialize());

                                string l_SqliteData = AssetBundles.Utility.Combine(DownloadUrl, "SqliteData.db");
                                Debug.Log("!!! Path address2 : " + l_SqliteData);
                                WWW wwwSqliteData = new WWW(l_SqliteData);
                                yield return wwwSqliteData;

                                if (wwwSqliteData.error != null)
                                {
                                    Debug.Log("!!! Path address2 : " + l_SqliteData + " download error !!!! " + wwwSqliteData.error);
                                    VersionCheckCallback(1, 0, 0, wwwSqliteData.error);
                                    yield break;
                                }

                                if (wwwSqliteData.isDone)
                                {
                                    _localPatchInfo[info.Name] = info;
                                    Debug.Log("!!! Path address2 : " + l_SqliteData + " download complete !!!! ");

                                    File.WriteAllBytes(AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, "SqliteData.db"), wwwSqliteData.bytes);
                                    DataManager.SetMyLanguage((SystemLanguage)PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage, (int)Application.systemLanguage));

                                    SaveDownLoadVersion(info.Name + "," + info.Hash + "," + info.Size);
                                    isLoadedSQLData = true;
                                }
                            }
                            else
                            {
                                _patchInfoList.Add(info);
                                totalSize += info.Size;
                            }
                        }
                    }
                    else
                    {
                        _patchInfoList.Add(info);
                        totalSize += info.Size;
                    }
                } // for

                //  최신ID에 맞추어서 지워지지 않은 파일 삭제
                var _pair = _localPatchInfo.GetEnumerator();
                while (_pair.MoveNext())
                {
                    bool l_Check = false;
                    for (int i = 0; i < _DelPatchInfo.Count; i++)
                    {
                        if (_DelPatchInfo[i].Equals(_pair.Current.Value.Name))
                        {
                            l_Check = true;
                            break;
                        }
                    }

                    if (!l_Check)
                    {
                        string path = AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, _pair.Current.Value.Name);
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                }

                Debug.Log("!!!2 VersionCheckCallback");
                VersionCheckCallback(0, _patchInfoList.Count, totalSize, string.Empty);
            }
        }
    }
    
    #region 다운로드

    public void StartDownload()
    {
        DownLoadCallback(0, 0, _patchInfoList.Count, 0, totalSize, string.Empty);
        StartCoroutine("downloadGameData");
    }

    private IEnumerator downloadGameData()
    {
        int count = 0;
        long currentSize = 0;
        isLoadedSQLData = true;

        for (int ar = 0; ar < _patchInfoList.Count; ar++)
        {
            PathInfo patchInfo = _patchInfoList[ar];

            string l_name = patchInfo.Name.Trim();
            string path = AssetBundles.Utility.Combine(DownloadUrl, l_name);

            WWW www = new WWW(path);

            while (!www.isDone && www.error == null)
            {
                long l_currentSize = currentSize + (long)((float)patchInfo.Size * www.progress);
                DownLoadCallback(0, count, _patchInfoList.Count, l_currentSize, totalSize, string.Empty);
                yield return new WaitForSeconds(0.5f);
            }

            yield return www;

            if (www.error != null)
            {
                Debug.Log("Download ERROR : " + path);
                DownLoadCallback(1, count, _patchInfoList.Count, currentSize, totalSize, www.error);
                yield break;
            }

            if (www.isDone == true)
            {
                count++;
                string l_PatchDirectory = GetDirectory(patchInfo.Path);
                if (!Directory.Exists(l_PatchDirectory))
                {
                    Directory.CreateDirectory(l_PatchDirectory);
                }

                File.WriteAllBytes(patchInfo.Path, www.bytes);

                if (_localPatchInfo.Count > 0)
                {
                    _localPatchInfo[patchInfo.Name] = patchInfo;
                }
                else
                {
                    Zip.DeCompression(patchInfo.Path, l_PatchDirectory);
                    File.Delete(patchInfo.Path);
                }

                SaveDownLoadVersion(patchInfo.Name + "," + patchInfo.Hash + "," + patchInfo.Size); // 버전 기록
                currentSize += patchInfo.Size;

                DownLoadCallback(0, count, _patchInfoList.Count, currentSize, totalSize, string.Empty);
            }
        } // for

        CheckWriteVersionFile();
        ClearDownLoadVersion();

        PatchCompleteCallback();
    }

    public void CheckWriteVersionFile()
    {
        if (_localPatchInfo.Count > 0 && isLoadedSQLData)
        {
            FileStream fs = File.Create(AssetBundles.Utility.Combine(AssetBundleManager.BaseDownloadingURL, "version.dat"));
            StreamWriter sw = new StreamWriter(fs);
            var _it = _localPatchInfo.GetEnumerator();
            while (_it.MoveNext())
            {
                sw.WriteLine(_it.Current.Value.Name + "," + _it.Current.Value.Hash + "," + _it.Current.Value.Size);
            }

            sw.Close();
            fs.Close();
        }
    }

    #endregion

    private string GetDirectory(string v_Path)
    {
        int a = v_Path.LastIndexOf('/');
        string directory = v_Path.Substring(0, a);
        return directory;
    }
}
