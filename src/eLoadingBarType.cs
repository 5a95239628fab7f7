/// <summary>What a uLoadingBar shows: scene loading (percent) or patch download (percent and file count).</summary>
public enum eLoadingBarType
{
    LOAD,
    DOWNLOAD,
}
