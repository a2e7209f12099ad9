namespace BeldeFen.Das.DotNetApi
{
    public partial class AsyncCommandStatus
    {
        /// <summary>
        /// Exit codes under the names some callers use.
        /// </summary>
        public static class StatusCodes
        {
            public const BritetorErrorCode EXIT_STILL_ACTIVE = BritetorErrorCode.InProgress;
        }

        /// <summary>
        /// 0 to 100 for the current command; 0 when none has run.
        /// </summary>
        public static int CurrentProgressPercentage
        {
            get
            {
                return Module1.AsyncCommand_ProgressGet();
            }
        }
    }
}
