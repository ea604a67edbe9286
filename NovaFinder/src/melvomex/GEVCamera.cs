/*
 * Wraps one camera reached through a shared device manager by IP address, reporting outcomes as
 * ErrorType codes. Connect must succeed first: it builds the handle, the camera object and
 * m_camIf, the feature interface that the getters and setters read and write by GenICam feature
 * name. Those feature methods, DeviceReset and UpdateFirmware return NVT_ERROR_NOT_OPENED while
 * the camera is not connected, while Start, Stop and Disconnect call the camera directly. Dispose
 * closes the interface and releases the three objects, but not the device manager.
 */
using melvomex.CameraAPI.CLR;
using melvomex.CameraAPI.CLR.GenICam;
using System;

namespace melvomex
{
  public class GEVCamera
  {
    /// <summary>
    /// Supplied by the caller and only borrowed; Dispose leaves it alone.
    /// </summary>
    private DeviceManager m_deviceManager;
    /// <summary>
    /// Created up front so IsConnected, Dispose and the connection checks have an object to call
    /// before any Connect.
    /// </summary>
    private Camera m_camera = new Camera();
    private Handle m_deviceHandle = new Handle();
    /// <summary>
    /// Null until the first fully successful Connect, so code touching it must run only after the
    /// connected check.
    /// </summary>
    private CameraInterface m_camIf;

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="deviceManager"></param>
    public GEVCamera(DeviceManager deviceManager)
    {
      m_deviceManager = deviceManager;
    }

    /// <summary>
    /// Each call releases the earlier handle and camera object and builds fresh ones. On failure
    /// the error from the device manager or the camera is returned as is, and m_camIf keeps its
    /// earlier value.
    /// </summary>
    public ErrorType Connect(string ipAddress)
    {
      try
      {
        // The old handle is released before the lookup, so if the lookup fails the field holds the
        // new, unfilled handle.
        m_deviceHandle.Dispose();
        m_deviceHandle = new Handle();

        // DeviceManagerからカメラのハンドルを取得
        Error err = m_deviceManager.GetCameraHandleByIPAddress(ipAddress, m_deviceHandle);

        if (err.GetType() != ErrorType.NVT_OK) return err.GetType();

        // The camera object is replaced only once a handle was found, so a failed lookup leaves
        // the earlier camera untouched; the old camera is disposed here without a Disconnect call.
        m_camera.Dispose();
        m_camera = new Camera();

        // カメラに接続する
        err = m_camera.Connect(m_deviceHandle);

        if (err.GetType() != ErrorType.NVT_OK) return err.GetType();

        // The null-conditional call covers the first Connect, when no interface exists yet.
        m_camIf?.Dispose();
        m_camIf = new CameraInterface(m_camera);
      }
      catch (Exception)
      {
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }
    /// <summary>
    /// Ends the connection but keeps all objects, so Connect can be called again and Dispose is
    /// still needed to release them.
    /// </summary>
    public ErrorType Disconnect()
    {
      try
      {
        // カメラを切断する
        Error err = m_camera.Disconnect();

        if (err.GetType() != ErrorType.NVT_OK) return err.GetType();
      }
      catch (Exception)
      {
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }

    /// <summary>
    /// Destroyed.
    /// </summary>
    public ErrorType Dispose()
    {
      try
      {
        // The interface is closed, then disposed, and goes before m_camera, from which it was
        // built. Any exception stops the remaining releases and yields NVT_ERROR_UNDEFINED.
        if (m_camIf != null)
        {
          m_camIf.Close();
          m_camIf.Dispose();
        }

        if (m_camera != null)
        {
          m_camera.Dispose();
        }

        if (m_deviceHandle != null)
        {
          m_deviceHandle.Dispose();
        }
      }
      catch (Exception)
      {
        return ErrorType.NVT_ERROR_UNDEFINED;
      }
      
      return ErrorType.NVT_OK;
    }

    /// <summary>
    /// カメラの接続を確認する
    /// </summary>
    public bool IsConnected()
    {
      // Reports on the current m_camera object, which after a failed camera Connect is a freshly
      // built, unconnected one.
      return m_camera.IsConnected();
    }

    /// <summary>
    /// 撮影を開始する
    /// </summary>
    public ErrorType Start()
    {
      try
      {
        // Unlike the feature methods, no connected check is made here; the camera's own error code
        // is passed back.
        Error err = m_camera.Start();
        if (err.GetType() != ErrorType.NVT_OK) return err.GetType();
      }
      catch (Exception e)
      {
        Console.WriteLine("Start failed : " + e.Message);
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }
    
    /// <summary>
    /// 撮影を停止する
    /// </summary>
    public ErrorType Stop()
    {
      try
      {
        Error err = m_camera.Stop();
        if (err.GetType() != ErrorType.NVT_OK) return err.GetType();
      }
      catch (Exception e)
      {
        Console.WriteLine("Stop failed : " + e.Message);
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }

    public ErrorType DeviceReset()
    {
      // Checked first because m_camIf is null before the first successful Connect.
      if (!m_camera.IsConnected()) return ErrorType.NVT_ERROR_NOT_OPENED;

      try
      {
        ICommand cmd = m_camIf.GetFeature<ICommand>("DeviceReset");
        
        cmd.Execute();
      }
      catch (Exception)
      {
        // Every exception, including the library's own, becomes NVT_ERROR_UNDEFINED here, so its
        // specific code is lost.
        return ErrorType.NVT_ERROR_UNDEFINED;
      }
      
      return ErrorType.NVT_OK;
    }

    /// <summary>
    /// The out value is false whenever the result is not NVT_OK.
    /// </summary>
    public ErrorType GetDHCP(out bool enable)
    {
      // Set before the connected check so every return path leaves a defined value.
      enable = false;

      if (!m_camera.IsConnected()) return ErrorType.NVT_ERROR_NOT_OPENED;

      try
      {
        IBoolean dhcp = m_camIf.GetFeature<IBoolean>("GevCurrentIPConfigurationDHCP");

        enable = dhcp.GetValue();
      }
      catch (MelvomexException e)
      {
        // The library's exception carries its own ErrorType, which is returned unchanged; any
        // other exception is printed to the console and mapped to NVT_ERROR_UNDEFINED.
        return e.errorType;
      }
      catch (Exception e)
      {
        Console.WriteLine("Get DHCP failed : " + e.Message);
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }

    public ErrorType SetDHCP(bool enable)
    {
      if (!m_camera.IsConnected()) return ErrorType.NVT_ERROR_NOT_OPENED;

      try
      {
        IBoolean dhcp = m_camIf.GetFeature<IBoolean>("GevCurrentIPConfigurationDHCP");
        // The value is only written, not read back to confirm.
        dhcp.SetValue(enable);
      }
      catch (MelvomexException e)
      {
        return e.errorType;
      }
      catch (Exception e)
      {
        Console.WriteLine("Set DHCP failed : " + e.Message);
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }

    public ErrorType GetStaticIP(out bool enable)
    {
      enable = false;

      if (!m_camera.IsConnected()) return ErrorType.NVT_ERROR_NOT_OPENED;

      try
      {
        IBoolean persistentIP = m_camIf.GetFeature<IBoolean>("GevCurrentIPConfigurationPersistentIP");

        enable = persistentIP.GetValue();
      }
      catch (MelvomexException e)
      {
        return e.errorType;
      }
      catch (Exception e)
      {
        Console.WriteLine("Get persistent ip failed : " + e.Message);
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }

    public ErrorType SetStaticIP(bool enable)
    {
      if (!m_camera.IsConnected()) return ErrorType.NVT_ERROR_NOT_OPENED;

      try
      {
        IBoolean persistentIP = m_camIf.GetFeature<IBoolean>("GevCurrentIPConfigurationPersistentIP");

        persistentIP.SetValue(enable);
      }
      catch (MelvomexException e)
      {
        return e.errorType;
      }
      catch (Exception e)
      {
        Console.WriteLine("Set persistent ip failed : " + e.Message);
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }

    public ErrorType SetPersistentIPAddress(long ipAddress)
    {
      if (!m_camera.IsConnected()) return ErrorType.NVT_ERROR_NOT_OPENED;

      try
      {
        // The long is written to the integer feature as is; the caller must already encode the
        // address as the number the camera expects.
        IInteger persistent_ip = m_camIf.GetFeature<IInteger>("GevPersistentIPAddress");

        persistent_ip.SetValue(ipAddress);
      }
      catch (MelvomexException e)
      {
        return e.errorType;
      }
      catch (Exception e)
      {
        Console.WriteLine("Set persistent ip address failed : " + e.Message);
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }

    public ErrorType SetPersistentSubnetMask(long subnetMask)
    {
      if (!m_camera.IsConnected()) return ErrorType.NVT_ERROR_NOT_OPENED;

      try
      {
        // Same pattern as SetPersistentIPAddress, with the mask passed through unchanged.
        IInteger persistent_subnet_mask = m_camIf.GetFeature<IInteger>("GevPersistentSubnetMask");

        persistent_subnet_mask.SetValue(subnetMask);
      }
      catch (MelvomexException e)
      {
        return e.errorType;
      }
      catch (Exception e)
      {
        Console.WriteLine("Set persistent subnet mask failed : " + e.Message);
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }

    public ErrorType SetPersistentGateway(long gateway)
    {
      if (!m_camera.IsConnected()) return ErrorType.NVT_ERROR_NOT_OPENED;

      try
      {
        IInteger persistent_default_gateway = m_camIf.GetFeature<IInteger>("GevPersistentDefaultGateway");

        persistent_default_gateway.SetValue(gateway);
      }
      catch (MelvomexException e)
      {
        return e.errorType;
      }
      catch (Exception e)
      {
        Console.WriteLine("Set persistent default gateway failed : " + e.Message);
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }

    public ErrorType GetFirmwareVersion(out string firmwareVersion)
    {
      // Stays null on every error path.
      firmwareVersion = null;

      if (!m_camera.IsConnected()) return ErrorType.NVT_ERROR_NOT_OPENED;

      try
      {
        IString device_firmware_version = m_camIf.GetFeature<IString>("DeviceFirmwareVersion");

        firmwareVersion = device_firmware_version.GetValue();

      }
      catch (MelvomexException e)
      {
        return e.errorType;
      }
      catch (Exception e)
      {
        Console.WriteLine("Get firmware version failed : " + e.Message);
        return ErrorType.NVT_ERROR_UNDEFINED;
      }

      return ErrorType.NVT_OK;
    }

    /// <summary>
    /// Update firmware.
    /// </summary>
    /// <param name="data">firmware data</param>
    /// <param name="length">firmware data length</param>
    /// <returns>error type</returns>
    public ErrorType UpdateFirmware(byte[] data, int length)
    {
      //-----------------------------------------------------------------------
      // 接続されていない場合はエラーを返す
      //-----------------------------------------------------------------------
      if (!m_camera.IsConnected()) return ErrorType.NVT_ERROR_NOT_OPENED;

      // There is no try/catch here, so an exception from the library reaches the caller instead of
      // becoming an ErrorType.
      Error err = m_camera.UpdateFirmware(data, length);

      if (err.GetType() != ErrorType.NVT_OK) return err.GetType();

      return ErrorType.NVT_OK;
    }
  }
}
