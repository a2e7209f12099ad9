/*
 * Event data holding two public, writable flags, Reconfigure and Aborted, both set by its
 * constructor.
 */
using System;

namespace BeldeFen.Das.Gateway
{
    public class ReconfigureEventArgs : EventArgs
    {
        public bool Reconfigure;
        public bool Aborted;

        public ReconfigureEventArgs(bool reconfigure, bool aborted)
        {
            Reconfigure = reconfigure;
            Aborted = aborted;
        }
    }
}
