/*
 * Exposes the power management settings of one device's native configuration as three bool
 * properties. They work through a pointer to the device's power management block, which is taken
 * once at construction. Two of them copy native bool fields, and EnableIpm folds the interface
 * power mode enum into a bool. Each setter writes the field and sets DataEdited to true only when
 * the new value differs from what the getter returns.
 */
using System.Runtime.InteropServices;

using BeldeFen.Das.Common;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Content;

namespace BeldeFen.Das.DotNetApi
{
    public class PowerManagementBlock : DataChangedHandler
    {
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;
        unsafe PowerManagementConfigBlock* m_pConfigBlock;

        //*****************************************************************************
        // PowerManagementBlock
        //
        // pDevice -- Pointer to a BritetorDevice object that all of these wrapper objects share
        //*****************************************************************************
        public unsafe PowerManagementBlock(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            bool initialized = false;
            try
            {
                m_pDevice = pDevice;
                // The power management block pointer is read once here, and later changes go
                // straight into this native block.
                m_pConfigBlock = m_pDevice->devConfigInfo->powerManagementBlock;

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
        // ~PowerManagementBlock
        //
        // This destructor is a private method so that it cannot be called outside of
        // some other method in this wrapper. Rather, you must call Dispose() to free
        // the object.
        //*****************************************************************************
        private void destructor()
        {
        }

        //*****************************************************************************
        // EnableBusPower
        //
        // Read/Write EnableBusPower
        //*****************************************************************************
        public unsafe bool EnableBusPower
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // EnableBusPower reads and writes the native PcieSlotBusPowerEnable field.
                return m_pConfigBlock->PcieSlotBusPowerEnable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.EnableBusPower)
                {
                    m_pConfigBlock->PcieSlotBusPowerEnable = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // EnableAutoPower
        //
        // Read/Write EnableAutoPower
        //*****************************************************************************
        public unsafe bool EnableAutoPower
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // EnableAutoPower reads and writes the native AutomaticPowerOnHddEnable field.
                return m_pConfigBlock->AutomaticPowerOnHddEnable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.EnableAutoPower)
                {
                    m_pConfigBlock->AutomaticPowerOnHddEnable = value;
                    this.DataEdited = true;
                }
            }
        }

        //*****************************************************************************
        // EnableIpm
        //
        // Read/Write EnableIpm
        //*****************************************************************************
        public unsafe bool EnableIpm
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any mode other than LSTATE_OFF reads as true, so a block holding a mode other
                // than LSTATE_METHOD3 also counts as enabled.
                return (m_pConfigBlock->InterfacePowerMode != PowerManagementConfigBlock.IPMValue.LSTATE_OFF);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Setting true while the mode is already a non-off value is not a change, so that
                // mode is kept. Only a change from off writes LSTATE_METHOD3, and a change to
                // false writes LSTATE_OFF.
                if (value != this.EnableIpm)
                {
                    m_pConfigBlock->InterfacePowerMode = (value == true) ? PowerManagementConfigBlock.IPMValue.LSTATE_METHOD3 : PowerManagementConfigBlock.IPMValue.LSTATE_OFF;
                    this.DataEdited = true;
                }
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
                    this.destructor();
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
