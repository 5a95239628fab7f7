// Result code of the chat and game servers' replies (0 = success).
public enum ErrorResult
{
    Result_Ok = 0,
    Result_Success = 0,
    SUCCESS = 0,
    Result_BadState = 1,
    Result_RetryToConnectServer = 2,
}
