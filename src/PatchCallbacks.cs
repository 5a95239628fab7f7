// PatchManager's callbacks to the download screen (error 0 = success).
public delegate void PatchVersionCheckComplete( int _error, string _ErrorMsg );
public delegate void VersionCheckComplete( int _error, int _count, long _totalSize, string _ErrorMsg );
public delegate void DownLoadComplete( int _error, int _count, int _totalCount, long _currentSize, long _totalSize, string _ErrorMsg );
public delegate void PatchComplete();
