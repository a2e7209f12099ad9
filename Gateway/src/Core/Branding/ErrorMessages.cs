using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BeldeFen.Das.Gateway.Core.Branding
{
    /// <summary>
    /// Error Messages Branding Settings
    /// </summary>
    public partial class ErrorMessages
    {
        private unsafe Gateway.Branding.ErrorMessages* m_pErrorMessages;
        /// <summary>
        /// Error Lookup
        /// </summary>
        private Dictionary<Int32, String> errorLookup;

        /// <summary>
        /// Error Lookup
        /// </summary>
        public Dictionary<Int32, String> ErrorLookup
        {
            // Returns the live dictionary; callers that modify it change the messages for
            // everyone.
            get
            {
                return errorLookup;
            }
        }

        /// <summary>
        /// Whether the error is known
        /// </summary>
        /// <param name="error">error code</param>
        /// <returns>true if the error code exists</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool KnownError(int error)
        {
            // Lookup is by exact code; codes absent from the table fall through to the
            // unknown-error text.
            return errorLookup.ContainsKey(error);
        }

        /// <summary>
        /// Error message
        /// </summary>
        /// <param name="error">Error message</param>
        /// <returns>Known error text or 'Unknown error'</returns>
        public String ErrorMessage(Int32 error)
        {
            if (KnownError(error))
            {
                return errorLookup[error];
            }
            else
            {
                // Unknown codes show the generic text plus the code in hex, e.g. 255 gives "<text>
                // (FF)"; negative codes print as 32-bit two's complement.
                return String.Format("{0} ({1:X})", UnknownErrorMessage, error);
            }
        }
    }
}
