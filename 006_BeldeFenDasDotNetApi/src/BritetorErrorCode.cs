namespace BeldeFen.Das.DotNetApi
{
    /// <summary>
    /// Result of a device call. Success is 0, errors are above 0, warnings below 0 (the call did
    /// its work), and InProgress (259) is the exit code of an asynchronous command still running.
    /// Several names share a value because callers spell them differently.
    /// </summary>
    public enum BritetorErrorCode
    {
        OK = 0,
        Ok = OK,
        Success = OK,
        NoError = OK,
        BritetorStatusSuccess = OK,
        Failed = 1,
        Failure = Failed,
        BritetorErrorUnknown = 2,
        InvalidParameter = 3,
        DeauthenticateFailed = 4,
        TooManyRequests = 5,
        NoPortActivity = 6,
        BritetorDevTooManyThreads = 7,
        AuthenticationFailed = 8,
        NoDevice = 9,
        FileError = 10,
        InProgress = 259,
        OperationInProgress = InProgress,
        Warn_RequestedReconfigurationRequired = -1
    }
}
