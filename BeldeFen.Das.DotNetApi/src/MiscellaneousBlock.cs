/*
 * Exposes the miscellaneous settings of one device's native configuration as properties. They read
 * and write a pointer to the device's miscellaneous block, which is taken once at construction.
 * Most properties copy a native bool field directly, sometimes under a different name. A few
 * translate values: the SATA speed enum becomes a bool, the NCQ flag is inverted, and the ORB
 * split enum plus its enable flag become a number from 0 to 4 through GetOrbValue and SetOrbValue.
 * Every setter first compares with its getter, and only on a difference writes the native field
 * and sets DataEdited to true; no code here sets it back to false.
 */
using System.Runtime.InteropServices;

using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Content;

namespace BeldeFen.Das.DotNetApi
{
    public class MiscellaneousBlock : DataChangedHandler
    {
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;
        unsafe MiscellaneousConfigBlock* m_pConfigBlock;

        //*****************************************************************************
        // MiscellaneousBlock
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe MiscellaneousBlock(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            bool initialized = false;
            try
            {
                m_pDevice = pDevice;
                // The miscellaneous block pointer is read once here, and all properties below keep
                // using this native block.
                m_pConfigBlock = m_pDevice->devConfigInfo->miscBlock;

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
        // ~MiscellaneousBlock
        //
        // This destructor is a private method so that it cannot be called outside of
        // some other method in this wrapper. Rather, you must call Dispose() to free
        // the object.
        //*****************************************************************************
        private void destructor()
        {
            // NOTE: do not free m_pDevice. One of the higher level objects will clean up the BritetorDevice
        }

        //*****************************************************************************
        // Enable3G
        //
        // Read/Write Enable3G
        //*****************************************************************************
        public unsafe bool Enable3G
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any speed other than E_SATA_SPEED_1_5G reads as true, not only E_SATA_SPEED_3G.
                return (m_pConfigBlock->SataPhySpeed != MiscellaneousConfigBlock.eSataSpeed.E_SATA_SPEED_1_5G);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The comparison uses the getter, so setting true while the field holds some other
                // speed that is not 1.5G changes nothing and keeps that speed. Only two values are
                // ever written: a change to false stores E_SATA_SPEED_1_5G, and a change to true
                // stores E_SATA_SPEED_3G.
                if (value != this.Enable3G)
                {
                    m_pConfigBlock->SataPhySpeed = (value == false) ? MiscellaneousConfigBlock.eSataSpeed.E_SATA_SPEED_1_5G : MiscellaneousConfigBlock.eSataSpeed.E_SATA_SPEED_3G;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // EnableLargeDisks
        //
        // Read/Write EnableLargeDisks
        //*****************************************************************************
        public unsafe bool EnableLargeDisks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_pConfigBlock->LargeHddSupport;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.EnableLargeDisks)
                {
                    m_pConfigBlock->LargeHddSupport = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // DisableNCQ
        //
        // Read/Write DisableNCQ
        //*****************************************************************************
        public unsafe bool DisableNCQ
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The native field holds the enabled sense, so both the getter and the setter
                // invert it.
                return (!m_pConfigBlock->EnableNCQ);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.DisableNCQ)
                {
                    // The inverse is stored: DisableNCQ = true writes EnableNCQ = false, and
                    // DisableNCQ = false writes EnableNCQ = true.
                    m_pConfigBlock->EnableNCQ = (value == false) ? true : false;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // DisableCacheFlush
        //
        // Read/Write DisableCacheFlush
        //*****************************************************************************
        public unsafe bool DisableCacheFlush
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_pConfigBlock->DisableCacheFlush;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.DisableCacheFlush)
                {
                    m_pConfigBlock->DisableCacheFlush = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // DisableU2
        //
        // Read/Write DisableU2
        //*****************************************************************************
        public unsafe bool DisableU2
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // DisableU2 reads and writes the native DisableLinkIdle field.
                return m_pConfigBlock->DisableLinkIdle;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.DisableU2)
                {
                    m_pConfigBlock->DisableLinkIdle = value;
                    this.DataEdited = true;
                }
            }
        }
        
        //*****************************************************************************
        // EnableU1
        //
        // Read/Write EnableU1
        //*****************************************************************************
        public unsafe bool EnableU1
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // EnableU1 reads and writes the native EnableMediumSleep field.
                return m_pConfigBlock->EnableMediumSleep;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.EnableU1)
                {
                    m_pConfigBlock->EnableMediumSleep = value;
                    this.DataEdited = true;
                }
            }
        }
        
        //*****************************************************************************
        // Force4KSupport
        //
        // Read/Write Force4KSupport
        //*****************************************************************************
        public unsafe bool Force4KSupport
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_pConfigBlock->Force4kSupport;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.Force4KSupport)
                {
                    m_pConfigBlock->Force4kSupport = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // ReadOrbSplitting
        //
        // Read/Write ReadOrbSplitting
        //*****************************************************************************
        public unsafe int ReadOrbSplitting
        {
            get
            {
                // A disabled split reads as 0 whatever split value is stored; GetOrbValue gives
                // the numbers for enabled splits.
                return GetOrbValue(m_pConfigBlock->ReadOrbSplit, m_pConfigBlock->ReadOrbSplitEnable);
            }
            set
            {
                // The setter compares numbers, not the native fields. Example: the stored split
                // reads as 4 and 7 is assigned. Because 7 differs from 4, SetOrbValue writes
                // E_OB_SPLIT_2COMMANDS with enable true, which still reads as 4, and DataEdited is
                // set anyway.
                if (value != this.ReadOrbSplitting)
                {
                    // SetOrbValue writes the enable flag through its address and returns the split
                    // value, so both native fields change in this one statement.
                    m_pConfigBlock->ReadOrbSplit = SetOrbValue(value, &m_pConfigBlock->ReadOrbSplitEnable);
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // WriteOrbSplitting
        //
        // Read/Write WriteOrbSplitting
        //*****************************************************************************
        public unsafe int WriteOrbSplitting
        {
            get
            {
                return GetOrbValue(m_pConfigBlock->WriteOrbSplit, m_pConfigBlock->WriteOrbSplitEnable);
            }
            set
            {
                if (value != this.WriteOrbSplitting)
                {
                    // The same mapping as ReadOrbSplitting is applied here to the write split and
                    // its own enable flag.
                    m_pConfigBlock->WriteOrbSplit = SetOrbValue(value, &m_pConfigBlock->WriteOrbSplitEnable);
                    this.DataEdited = true;
                }
            }
        }
        //*****************************************************************************
        // SmartHealthMonitoring
        //
        // Read/Write SmartHealthMonitoring
        //*****************************************************************************
        public unsafe bool SmartHealthMonitoring
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_pConfigBlock->EnableSmart;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.SmartHealthMonitoring)
                {
                    m_pConfigBlock->EnableSmart = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // SmartTemperatureMonitoring
        //
        // Read/Write SmartTemperatureMonitoring
        //*****************************************************************************
        public unsafe bool SmartTemperatureMonitoring
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_pConfigBlock->EnableSmartTemp;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.SmartTemperatureMonitoring)
                {
                    m_pConfigBlock->EnableSmartTemp = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // UseHddSerialNumber
        //
        // Read/Write UseHddSerialNumber
        //*****************************************************************************
        public unsafe bool UseHddSerialNumber
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // UseHddSerialNumber reads and writes the native UseLocalHddChipSn field.
                return m_pConfigBlock->UseLocalHddChipSn;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.UseHddSerialNumber)
                {
                    m_pConfigBlock->UseLocalHddChipSn = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // VirtualCdEnabled
        //
        // Read/Write VirtualCdEnabled
        //*****************************************************************************
        public unsafe bool VirtualCdEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_pConfigBlock->EnableVirtualCd;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.VirtualCdEnabled)
                {
                    m_pConfigBlock->EnableVirtualCd = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // VirtualCdShown
        //
        // Read/Write VirtualCdShown
        //*****************************************************************************
        public unsafe bool VirtualCdShown
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // VirtualCdShown reads and writes the native EnableVirtualCdSalt field.
                return m_pConfigBlock->EnableVirtualCdSalt;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.VirtualCdShown)
                {
                    m_pConfigBlock->EnableVirtualCdSalt = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // EnableConfigOnDisk
        //
        // Read/Write EnableConfigOnDisk
        //*****************************************************************************
        public unsafe bool EnableConfigOnDisk
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // EnableConfigOnDisk reads and writes the native EnableSwitchUtilOnDisk field.
                return m_pConfigBlock->EnableSwitchUtilOnDisk;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.EnableConfigOnDisk)
                {
                    m_pConfigBlock->EnableSwitchUtilOnDisk = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // UniqueInterfaceSerialNum
        //
        // Read/Write UniqueInterfaceSerialNum
        //*****************************************************************************
        public unsafe bool UniqueInterfaceSerialNum
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_pConfigBlock->UniqueInterfaceSn;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.UniqueInterfaceSerialNum)
                {
                    m_pConfigBlock->UniqueInterfaceSn = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // GetOrbValue
        //
        // Helper function to convert from value from within the class to a value
        // for the DotNetApp
        //*****************************************************************************
        private int GetOrbValue(MiscellaneousConfigBlock.eOrbSplit orbSplit, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            // The enable flag is checked first: when it is false the result is 0, even if orbSplit
            // holds a valid split.
            if (enable == false)
            {
                return 0;
            }
            else
            {
                // Larger split counts give smaller numbers: 2 commands gives 4, 4 gives 3, 8 gives
                // 2 and 16 gives 1. Any other enum value falls to the default and reads as 0, the
                // same as disabled.
                switch (orbSplit)
                {
                    case MiscellaneousConfigBlock.eOrbSplit.E_OB_SPLIT_2COMMANDS:
                        return 4;
                    case MiscellaneousConfigBlock.eOrbSplit.E_OB_SPLIT_4COMMANDS:
                        return 3;
                    case MiscellaneousConfigBlock.eOrbSplit.E_OB_SPLIT_8COMMANDS:
                        return 2;
                    case MiscellaneousConfigBlock.eOrbSplit.E_OB_SPLIT_16COMMANDS:
                        return 1;
                    default:
                        return 0;
                }
            }
        }

        //*****************************************************************************
        // SetOrbValue
        //
        // Helper function to convert from value from within the class to a value
        // for the DotNetApp
        //*****************************************************************************
        private unsafe MiscellaneousConfigBlock.eOrbSplit SetOrbValue(int value, bool* enable)
        {
            *enable = (value != 0);
            // The enable flag is written before the switch and is true for any nonzero value. Only
            // 1, 2 and 3 have their own cases; 4 and every other number, including 0 and
            // negatives, fall to E_OB_SPLIT_2COMMANDS. Example: 0 stores 2 commands with enable
            // false and reads back as 0, while -1 stores 2 commands with enable true and reads
            // back as 4.
            switch (value)
            {
                case 1:
                    return MiscellaneousConfigBlock.eOrbSplit.E_OB_SPLIT_16COMMANDS;
                case 2:
                    return MiscellaneousConfigBlock.eOrbSplit.E_OB_SPLIT_8COMMANDS;
                case 3:
                    return MiscellaneousConfigBlock.eOrbSplit.E_OB_SPLIT_4COMMANDS;
                default:
                    return MiscellaneousConfigBlock.eOrbSplit.E_OB_SPLIT_2COMMANDS;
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
                    // destructor holds no cleanup here, and the finally still disposes the base
                    // class if it throws.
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
