/*
 * Exposes a native device-logic object to managed code as a single shared instance, so callers can
 * ask for each device whether a feature is available, shown or enabled, and can fetch its header
 * text. The Logic property builds the instance on first use from the pointer returned by
 * Module1.GetDeviceLogic(). Each public query turns the managed device into its native pointer
 * through UnmanagedDevice and passes the call on to the native object, returning its result
 * unchanged.
 */
using System;
using System.Windows.Forms;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.Gateway.Helpers;
using BeldeFen.Das.DotNetApi;
using System.Runtime.InteropServices;

namespace BeldeFen.Das.Gateway.Core.Helpers
{
  public class DeviceLogic : IDisposable
  {
    /// <summary>
    /// Holds the one shared instance; it stays null until Logic is first read.
    /// </summary>
    private static DeviceLogic logic = null;
    /// <summary>
    /// Private, so instances are created only through Logic; it simply keeps the native pointer it
    /// is given.
    /// </summary>
    unsafe private DeviceLogic(BeldeFen.Das.Gateway.Helpers.DeviceLogic* logic)
    {
      m_pLogic = logic;
    }

    /// <summary>
    /// Every query dereferences this pointer, so it must stay valid for as long as the instance is
    /// used.
    /// </summary>
    unsafe private BeldeFen.Das.Gateway.Helpers.DeviceLogic* m_pLogic;

    private void destructor()
    {
    }

    public static unsafe DeviceLogic Logic
    {
      get
      {
        // The first read creates the wrapper, and every later read returns that same object
        // without calling Module1 again.
        if (logic == null)
          logic = new DeviceLogic(Module1.GetDeviceLogic());
        return logic;
      }
    }


    /// <summary>
    /// Reads the device's UnmanagedDeviceId handle as a pointer to the native device. A null
    /// managed device becomes a null pointer, so the queries pass null on to the native call
    /// instead of failing here.
    /// </summary>
    unsafe private BeldeFen.Das.DeviceManagement.BritetorDevice* UnmanagedDevice(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return (device == null) ? null : ((BeldeFen.Das.DeviceManagement.BritetorDevice*) device.UnmanagedDeviceId.ToPointer());
    }

    /// <summary>
    /// U1 marshals the bool return as a single byte; the other bool queries below use the same
    /// attribute.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool DeviceAvailable(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return  m_pLogic->DeviceAvailable(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool PasswordsRequireInitialisation(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->PasswordsRequireInitialisation(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ShowInitialSetup(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->ShowInitialSetup(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ShowLockUnlock(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->ShowLockUnlock(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ShowPasswords(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->ShowPasswords(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ShowVirtualCd(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->ShowVirtualCD(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ShowSetup(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->ShowSetup(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ShowReset(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->ShowReset(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ShowRaid(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->ShowRaid(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ShowEncryption(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->ShowEncryption(UnmanagedDevice(device));
    }

    /// <summary>
    /// The three header-text methods each return one line of header text that the native logic
    /// builds for the given device.
    /// </summary>
    public unsafe string HeaderTextFirstLine(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->HeaderTextFirstLine(UnmanagedDevice(device));
    }

    public unsafe string HeaderTextSecondLine(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->HeaderTextSecondLine(UnmanagedDevice(device));
    }

    public unsafe string HeaderTextThirdLine(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->HeaderTextThirdLine(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ShowMiscellaneous(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->ShowMiscellaneous(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool LockUnlockEnabled(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->LockUnlockEnabled(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool PasswordsEnabled(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->PasswordsEnabled(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool VirtualCdEnabled(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->VirtualCDEnabled(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetupEnabled(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->SetupEnabled(UnmanagedDevice(device));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ResetEnabled(BeldeFen.Das.DotNetApi.BritetorDevice device)
    {
      return m_pLogic->ResetEnabled(UnmanagedDevice(device));
    }

    /// <summary>
    /// With disposing set to true, the call came from Dispose() and the destructor hook runs. With
    /// it false, nothing is done.
    /// </summary>
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if ((disposing))
      {
        destructor();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // After an explicit Dispose, this tells the garbage collector not to run a finalizer for
      // this object.
      GC.SuppressFinalize(this);
    }

  };
};
