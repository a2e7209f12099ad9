/*
 * Wraps a pointer to an unmanaged device object and exposes its status queries, flash read, write
 * and erase operations, and a set of helper objects that are all built from the same pointer.
 * SetUnmanagedDevice is the single place where the pointer is stored, and it rebuilds every
 * helper, resets the reconfiguration setting and marks the device as new. The flash operations
 * share one pattern: they show the wait cursor and keep re-issuing their Module1 call while it
 * reports BritetorDevTooManyThreads. Between attempts they pump the message queue and pause 100
 * ms. The chosen ReconfigurationControl value reaches callers only as a bit that
 * AddReconfigurationFlag ORs into a flags word.
 */
using System;
using BeldeFen.Das.Registers;
using BeldeFen.Das.DeviceAccess;
using BeldeFen.Das.DeviceConfiguration;
using BeldeFen.Das.RegisterAccess;
using BeldeFen.Das.DeviceManagement;
using Logger = BeldeFen.Das.DeviceManagement.Logger;
using System.Windows.Forms;
using System.Threading;
using AccessDevice = BeldeFen.Das.DeviceManagement.Access.Device;
using BeldeFen.Das.DeviceManagement.Access;
using BeldeFen.Das.Flash.Chip;
using BeldeFen.Das.Config.StoredConfig;
using BeldeFen.Das.Storage.Flash;

namespace BeldeFen.Das.DotNetApi
{
    public partial class BritetorDevice : IDisposable
    {
        /// <summary>
        /// Values are separate bits so they can be combined: all is 0x07 (xts, ecb and cbc
        /// together) and none is 0, which has no bit set.
        /// </summary>
        public enum ASICEncryptionSupport
        {
            xts = 0x01,
            ecb = 0x02,
            cbc = 0x04,
            none = 0x00,
            all = 0x01 | 0x02 | 0x04
        };

        /// <summary>
        /// Only three distinct values exist (0, 1 and 2), and every other name is an alias of one
        /// of them. For example, Reset and ChangeEncryptionSettings both equal Force, so no
        /// comparison or switch can tell the aliases apart.
        /// </summary>
        public enum ReconfigurationControlSettings
        {
            Force = 2,
            Disable = 1,
            Automatic = 0,
            Default = Automatic, AutoConfigMode = Automatic, WaitForDevice = Automatic, RescanWhenComplete = Automatic,
            FullWait = Automatic, NoWait = Automatic, NoWaitNoAuth = Automatic, NoChange = Automatic,
            NO_ACTION = Disable,
            Reconfigure = Force, Reset = Force, RECONFIG_ONLY = Force, REMOUNT_DAS = Force, ResetPexAndUsb = Force,
            ChangeEncryptionSettings = Force
        };

        /// <summary>
        /// Put back to Automatic by every SetUnmanagedDevice call, so a value set for one device
        /// does not carry over to the next.
        /// </summary>
        ReconfigurationControlSettings reconfigurationControlSettings = ReconfigurationControlSettings.Automatic;

        /// <summary>
        /// Shared by all the helper objects created in SetUnmanagedDevice and passed to every
        /// Module1 call in this class.
        /// </summary>
        unsafe BeldeFen.Das.DeviceManagement.BritetorDevice* m_pDevice;

        unsafe public BritetorDevice(BeldeFen.Das.DeviceManagement.BritetorDevice* pDevice)
        {
            SetUnmanagedDevice(pDevice);
        }

        private void DestroyUnmanagedDevice()
        {
        }

        /// <summary>
        /// The pointer must be stored first because each helper constructor below is given
        /// m_pDevice. Any helpers built for an earlier pointer are replaced rather than updated.
        /// </summary>
        unsafe public void SetUnmanagedDevice(BeldeFen.Das.DeviceManagement.BritetorDevice* unmanagedDevice)
        {
            m_pDevice = unmanagedDevice;
            identifier = new DeviceIdentifier(m_pDevice);
            attributes = new DeviceAttributes(m_pDevice);
            flashDevice = new AttachedFlashDevice(m_pDevice);
            virtualCd = new VirtualCd(m_pDevice);
            authentication = new Authentication(m_pDevice);
            reconfigurationControlSettings = ReconfigurationControlSettings.Automatic;
            newDevice = true;
        }

        unsafe public BeldeFen.Das.DeviceManagement.BritetorDevice* UnmanagedDevice
        {
            get
            {
                return m_pDevice;
            }
        }

        /// <summary>
        /// Exposes the pointer's address, so two wrappers around the same unmanaged object give
        /// equal IntPtr values.
        /// </summary>
        unsafe public System.IntPtr UnmanagedDeviceId
        {
            get
            {
                return new System.IntPtr(m_pDevice);
            }
        }

        public ReconfigurationControlSettings ReconfigurationControl
        {
            get
            {
                return reconfigurationControlSettings;
            }
            set
            {
                reconfigurationControlSettings = value;
            }

        }

        /// <summary>
        /// ORs one bit into the caller's word and leaves its other bits unchanged: Disable adds 4,
        /// Force adds 8, and Automatic (with all its aliases) adds 2. For example, flags of 0x10
        /// with Force become 0x18. The pointer must refer to writable memory.
        /// </summary>
        public unsafe void AddReconfigurationFlag(uint* flags)
        {
            switch (reconfigurationControlSettings)
            {
                case ReconfigurationControlSettings.Disable:
                    *flags |= 4;
                    break;

                case ReconfigurationControlSettings.Force:
                    *flags |= 8;
                    break;

                default:
                    *flags |= 2;
                    break;
            }
        }

        /// <summary>
        /// The status is queried again on every read and never cached, so successive reads can
        /// differ while the device changes mode.
        /// </summary>
        unsafe public bool IsOffline
        {
            get
            {
                return (Module1.BritetorDevice_StatusGet(m_pDevice) == DeviceMode.Offline);
            }
        }

        unsafe public bool IsRunningFirmware
        {
            get
            {
                return (Module1.BritetorDevice_StatusGet(m_pDevice) == DeviceMode.Normal);
            }
        }
        
        unsafe public bool RunningDualFirmwareA
        {
            get
            {
                return Module1.BritetorDevice_RunningDualFirmwareA(m_pDevice);
            }
            set
            {
                Module1.BritetorDevice_RunningDualFirmwareA(m_pDevice,value);
            }
        }
        
        /// <summary>
        /// True for every mode except NoDriver, so an offline device also counts as initialised.
        /// </summary>
        unsafe public bool IsFlashInitialised
        {
            get
            {
                return (Module1.BritetorDevice_StatusGet(m_pDevice) != DeviceMode.NoDriver);
            }
        }

        unsafe public bool IsOfflineDevice
        {
            get
            {
                return Module1.BritetorDevice_IsOfflineDevice(m_pDevice);
            }
        }

        /// <summary>
        /// Set to true by SetUnmanagedDevice; otherwise it changes only when a caller assigns it.
        /// </summary>
        bool newDevice = false;
        
        public bool NewDevice
        {
            get
            {
                return newDevice;
            }
            set
            {
                newDevice = value;
            }
        }

        unsafe public bool CheckFirmwareChipId()
        {
            // A zero result from the check means the ID is valid, so zero maps to true.
            return (Module1.BritetorDevice_Firmware_ChipIdIsValid(m_pDevice) == 0);
        }
  
        AttachedFlashDevice flashDevice = null;
        public AttachedFlashDevice FlashDevice
        {
            get
            {
                return flashDevice;
            }
        }

        /// <summary>
        /// Packs both IDs into one word, with the manufacturer in the upper 16 bits and the device
        /// in the lower 16 bits. For example, 0xEF and 0x4018 give 0x00EF4018. A deviceId wider
        /// than 16 bits would OR into the manufacturer bits.
        /// </summary>
        unsafe public BritetorErrorCode SetFlashDevice(int manufacturerId, int deviceId)
        {
            return (BritetorErrorCode)Module1.AttachedFlashDevice_SetDeviceId(Module1.FlashDevice_Get(m_pDevice),
                                                          (uint)((manufacturerId << 16) | deviceId));
        }
  
        /// <summary>
        /// Blocks the caller until the read request returns anything other than
        /// BritetorDevTooManyThreads, then returns that code. DoEvents keeps the window responsive
        /// while it waits.
        /// </summary>
        unsafe public BritetorErrorCode ReadConfigFromFlashAsync()
        {
            // Starting with the busy code makes the while loop issue the request at least once.
            BritetorErrorCode rc = BritetorErrorCode.BritetorDevTooManyThreads;

            Cursor oldCursor = Cursor.Current; // Preserve old cursor
            Cursor.Current = Cursors.WaitCursor; // Set new cursor

            while (rc == BritetorErrorCode.BritetorDevTooManyThreads)
            {
                rc = (BritetorErrorCode)Module1.ConfigurationFlash_ReadAsync(m_pDevice);
                if (rc == BritetorErrorCode.BritetorDevTooManyThreads)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            };

            Cursor.Current = oldCursor; // Restore old cursor

            return rc;
        }

        public BritetorErrorCode WriteConfigToFlashAsync()
        {
            return WriteConfigToFlashAsync(true);
        }

        /// <summary>
        /// Returns the Module1 result code directly, with no retry loop and no cursor change.
        /// </summary>
        unsafe public BritetorErrorCode CopyDeviceConfigToWorking()
        {
            return (BritetorErrorCode)Module1.ConfigurationFlash_CopyDeviceToWorking(m_pDevice);
        }

        unsafe public BritetorErrorCode EnterSataPhyTestMode(int port, int speedLimit, int pattern)
        {
            return (BritetorErrorCode)Module1.BritetorSataDevice_PhyTestMode_Enter(m_pDevice,port,speedLimit,pattern);
        }

        /// <summary>
        /// Follows the same retry-and-cursor pattern as ReadConfigFromFlashAsync, but issues the
        /// device flash read instead.
        /// </summary>
        unsafe public BritetorErrorCode ReadFirmwareFromFlashAsync()
        {
            BritetorErrorCode rc = BritetorErrorCode.BritetorDevTooManyThreads;

            Cursor oldCursor = Cursor.Current; // Preserve old cursor
            Cursor.Current = Cursors.WaitCursor; // Set new cursor

            while (rc == BritetorErrorCode.BritetorDevTooManyThreads)
            {
                rc = (BritetorErrorCode)Module1.DeviceFlash_ReadAsync(m_pDevice);
                if (rc == BritetorErrorCode.BritetorDevTooManyThreads)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            };

            Cursor.Current = oldCursor; // Restore old cursor

            return rc;
        }

        /// <summary>
        /// A do-while loop makes at least one attempt, so the starting value of 0 is always
        /// overwritten. resetOnCompletion chooses WriteAndReset or WriteOnly, and that value is
        /// passed as the flags word.
        /// </summary>
        unsafe public BritetorErrorCode WriteFirmwareToFlashAsync(bool resetOnCompletion)
        {
            BritetorErrorCode rc = 0;

            Cursor oldCursor = Cursor.Current; // Preserve old cursor
            Cursor.Current = Cursors.WaitCursor; // Set new cursor

            BeldeFen.Das.Storage.StorageDevice.eWriteFlags flags;

            do
            {
                if (resetOnCompletion)
                    flags = BeldeFen.Das.Storage.StorageDevice.eWriteFlags.WriteAndReset;
                else
                    flags = BeldeFen.Das.Storage.StorageDevice.eWriteFlags.WriteOnly;

                rc = (BritetorErrorCode)Module1.DeviceFlash_WriteAsync(m_pDevice, (uint)flags);
                if (rc == BritetorErrorCode.BritetorDevTooManyThreads)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            } while (rc == BritetorErrorCode.BritetorDevTooManyThreads);

            Cursor.Current = oldCursor; // Restore old cursor

            return rc;
        }

        /// <summary>
        /// The parameterless form asks for a reset once writing completes.
        /// </summary>
        public BritetorErrorCode WriteFirmwareToFlashAsync()
        {
            return WriteFirmwareToFlashAsync(true);
        }

        unsafe public BritetorErrorCode ReadAllFlashAsync()
        {
            BritetorErrorCode rc = BritetorErrorCode.BritetorDevTooManyThreads;

            Cursor oldCursor = Cursor.Current; // Preserve old cursor
            Cursor.Current = Cursors.WaitCursor; // Set new cursor

            while (rc == BritetorErrorCode.BritetorDevTooManyThreads)
            {
                rc = (BritetorErrorCode)Module1.DeviceFlash_AllReadAsync(m_pDevice);
                if (rc == BritetorErrorCode.BritetorDevTooManyThreads)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            };

            Cursor.Current = oldCursor; // Restore old cursor

            return rc;
        }

        public BritetorErrorCode WriteAllAsync()
        {
            return WriteAllAsync(true);
        }
        
        /// <summary>
        /// Has the same busy-retry loop as the other flash operations. The erase call is given
        /// false on every attempt.
        /// </summary>
        unsafe public BritetorErrorCode EraseFlashAsync()
        {
            BritetorErrorCode rc;

            Cursor oldCursor = Cursor.Current; // Preserve old cursor
            Cursor.Current = Cursors.WaitCursor; // Set new cursor

            do
            {
                rc = (BritetorErrorCode)Module1.DeviceFlash_EraseAsync(m_pDevice, false);
                if (rc == BritetorErrorCode.BritetorDevTooManyThreads)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            } while (rc == BritetorErrorCode.BritetorDevTooManyThreads);

            Cursor.Current = oldCursor; // Restore old cursor

            return rc;
        }

        VirtualCd virtualCd = null;
        public VirtualCd VirtualCD
        {
            get
            {
                return virtualCd;
            }
        }

        Authentication authentication = null;
        public Authentication AuthenticationControl
        {
            get
            {
                return authentication;
            }
        }

        DeviceIdentifier identifier = null;
        public DeviceIdentifier Identifier
        {
            get
            {
                return identifier;
            }
        }

        DeviceAttributes attributes = null;
        public DeviceAttributes Attributes
        {
            get
            {
                return attributes;
            }
        }

        /// <summary>
        /// Produces one of three labels: the fixed text for an offline placeholder device, the
        /// display name with " (Offline)" for a known device that is offline, or the plain display
        /// name. Each status property it reads makes its own Module1 call.
        /// </summary>
        public override string ToString()
        {
            if (IsOffline)
            {
                if (IsOfflineDevice)
                    return "Offline device";
                else
                    return Identifier.UniqueDisplayName + " (Offline)";
            }
            else
                return Identifier.UniqueDisplayName;
        }

        /// <summary>
        /// Does the cleanup work only when called through Dispose() with disposing true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                DestroyUnmanagedDevice();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // The object's cleanup has just run, so the runtime is told not to finalize it again.
            GC.SuppressFinalize(this);
        }
    }
}
