namespace BeldeFen.Das.DotNetApi
{
    /// <summary>
    /// Result of a device call. Success is 0, errors are above 0, warnings below 0 (the call did
    /// its work), and InProgress (259) is the exit code of an asynchronous command still running.
    /// Several names share a value because callers spell them differently. The values 1 to 7, 470
    /// and 471 are the ones the Gateway's error texts are keyed by.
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
        TooManyRequests = 4,
        BritetorDevTooManyThreads = TooManyRequests,
        InvalidParameter = 5,
        FileError = 6,
        NoValidFirmware = 7,
        DeauthenticateFailed = 8,
        BritetorErrorUnknown = 9,
        NoDevice = 10,
        NoPortActivity = 11,
        PasswordNotFound = 470,
        AuthenticationFailed = PasswordNotFound,
        TooManyPasswords = 471,
        InProgress = 259,
        OperationInProgress = InProgress,
        Warn_RequestedReconfigurationRequired = -1
    }
}
