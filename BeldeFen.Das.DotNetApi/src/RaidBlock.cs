/*
 * Exposes the RAID settings of one device's native configuration through a pointer to its RAID
 * block, which is taken once at construction. RaidMode and RebuildPriority are plain ints that are
 * cast to the native types when written, and no range is checked here. EnablePlr always reads
 * false and ignores writes. Setters mark DataEdited only when the value changes.
 */
using System.Runtime.InteropServices;

using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Content;

namespace BeldeFen.Das.DotNetApi
{
    public class RaidBlock : DataChangedHandler
    {
        /// <summary>
        /// RaidMode takes and returns int rather than this enum, so callers convert; for example,
        /// (int)RaidModes.Jbod is 255. UNDEF is an alias of Jbod, and RAID_0 is 0.
        /// </summary>
        public enum RaidModes
        {
            RAID_1  = 1,
            RAID_0  = 0,
            Jbod    = 0xFF,
            UNDEF   = Jbod
        }

        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;
        unsafe RaidConfigBlock* m_pConfigBlock;

        //*****************************************************************************
        // RaidBlock
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe RaidBlock(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            bool initialized = false;
            try
            {
                m_pDevice = pDevice;
                // The RAID block pointer is read once here, and later reads and writes go straight
                // to this native block.
                m_pConfigBlock = m_pDevice->devConfigInfo->RaidBlock;

                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    this.Dispose(true);
                }
            }
        }
        //*****************************************************************************
        // ~RaidBlock
        //
        // This destructor is a private method so that it cannot be called outside of
        // some other method in this wrapper. Rather, you must call Dispose() to free
        // the object.
        //*****************************************************************************
        private void destructor()
        {
        }

        //*****************************************************************************
        // RaidMode
        //
        // Read/Write RaidMode
        //*****************************************************************************
        public unsafe int RaidMode
        {
            get
            {
                return (int)m_pConfigBlock->RaidMode;
            }
            set
            {
                if (value != RaidMode)
                {
                    // The int is cast by number to eRaidMode, and no range check is made here, so
                    // a value outside RaidModes is not rejected.
                    m_pConfigBlock->RaidMode = (RaidConfigBlock.eRaidMode)value;
                    this.DataEdited = true;
                }
            }
        }
        
        //*****************************************************************************
        // RebuildPriority
        //
        // Read/Write RebuildPriority
        //*****************************************************************************
        public unsafe int RebuildPriority
        {
            get
            {
                return m_pConfigBlock->RebuildPriority;
            }
            set
            {
                if (value != RebuildPriority)
                {
                    // The cast to byte keeps only the low 8 bits: 300 is stored as 44 and -1 as
                    // 255. Because the comparison uses the int, assigning 300 again while 44 is
                    // stored still rewrites 44 and sets DataEdited.
                    m_pConfigBlock->RebuildPriority = (byte)value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // EnablePlr
        //
        // Read only EnablePlr
        //*****************************************************************************
        public bool EnablePlr
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The getter always returns false; the setter below drops the value and leaves
                // DataEdited unchanged.
                return false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Intentionally left empty
            }
        }

        //*****************************************************************************
        // Dispose
        //
        // Dispose of resources
        //*****************************************************************************
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Clean up resources
                try
                {
                    destructor();
                }
                finally
                {
                    // Call Dispose of base class
                    base.Dispose(true);
                }
            }
            else
            {
                // Call Dispose of base class
                base.Dispose(false);
            }
        }
    }
}
