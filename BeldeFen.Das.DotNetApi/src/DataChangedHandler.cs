/*
 * Tracks a single edited flag and tells subscribers when it changes. Writing DataEdited raises
 * DataEditedChanged only on a real change of value. Handlers are added and removed under the
 * instance lock, and raising reads the delegate once so that a removal made at the same time
 * cannot break the call. Dispose(true) routes to DisposeManaged, whose body is empty.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BeldeFen.Das.DotNetApi
{
    public class DataChangedHandler : IDisposable
    {
        public delegate void DataEditedChangedHandler();

        private DataEditedChangedHandler dataEditedChanged;

        /// <summary>
        /// Starts false, so writing false to a new instance raises no event.
        /// </summary>
        private bool dataEdited = false;

        public DataChangedHandler()
        {
        }

        private void DisposeManaged()
        {
        }

        public bool DataEdited
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return dataEdited;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Only real transitions notify. Writing true twice raises the event once, and
                // writing false afterwards raises it again.
                if (dataEdited != value)
                {
                    // The field is set before raising, so handlers that read DataEdited see the
                    // new value.
                    dataEdited = value;
                    raise_DataEditedChanged();
                }
            }
        }

        public event DataEditedChangedHandler DataEditedChanged
        {
            // Synchronized locks the instance for each add and remove, so two subscriptions made
            // at the same time cannot overwrite each other's Combine result.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dataEditedChanged = (DataEditedChangedHandler)Delegate.Combine(dataEditedChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dataEditedChanged = (DataEditedChangedHandler)Delegate.Remove(dataEditedChanged, value);
            }
        }

        [SpecialName]
        protected void raise_DataEditedChanged()
        {
            // The delegate is copied to a local first, so a removal between the null check and the
            // call cannot leave a null to invoke.
            DataEditedChangedHandler handler = dataEditedChanged;
            if (handler != null)
            {
                handler();
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
