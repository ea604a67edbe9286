// Stand-in for the device side of the native camera library (not the real one; the real one is
// not here): the native types the CLR layer holds by pointer and the static calls on them that it
// makes. They work on the simulated cameras of Network.cs.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using melvomex.CameraAPI.CLR;

namespace melvomex.CameraAPI
{
    /// <summary>Only the members the stand-in raises; the numbers are the CLR enum's.</summary>
    public enum SeverityLevel
    {
        SL_WARNING = 536870912
    }

    public enum DeviceEvent
    {
        NVT_DEVICE_DISCONNECTED = 1073741825
    }

    /// <summary>The stand-in names no format: it reads the bits per pixel from the code.</summary>
    public enum PixelFormat
    {
    }

    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
    [System.Runtime.CompilerServices.NativeCppClassAttribute()]
    public struct Handle
    {
        private long nativeData;	// off:0 len:8

        internal static unsafe void Destroy(Handle* handle)
        {
            NativeBlock.Detach(handle);
        }

        /// <summary>The descriptor a handle was found by: the camera's address.</summary>
        internal static unsafe void* GetDescriptor(Handle* handle)
        {
            return NativeBlock.Str(SimNetwork.Ip(SimCamera.Of(handle).Ip));
        }

        internal static unsafe int GetInterfaceType(Handle* handle)
        {
            return (int)(SimCamera.Of(handle).Interface == "TTA" ? InterfaceType.TTA : InterfaceType.GEV);
        }

        /// <summary>The interface a handle's camera is reached through, named by its text.</summary>
        internal static unsafe void* GetInterfaceHandle(Handle* handle)
        {
            return NativeBlock.Str(SimCamera.Of(handle).Interface);
        }
    }

    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClassAttribute()]
    public struct CameraInfo
    {
        private long nativeData;	// off:0 len:8

        internal static unsafe void Destroy(CameraInfo* cameraInfo)
        {
            NativeBlock.Detach(cameraInfo);
        }

        /// <summary>A GigE Vision camera is identified by its MAC address.</summary>
        internal static unsafe sbyte* GetID(CameraInfo* cameraInfo)
        {
            return NativeBlock.Str(SimCamera.Of(cameraInfo).Mac);
        }

        internal static unsafe sbyte* GetManufacturer(CameraInfo* cameraInfo)
        {
            SimCamera.Of(cameraInfo);
            return NativeBlock.Str(GEVCameraInfo.Manufacturer);
        }

        internal static unsafe sbyte* GetModelName(CameraInfo* cameraInfo)
        {
            return NativeBlock.Str(SimCamera.Of(cameraInfo).Model);
        }

        internal static unsafe sbyte* GetTransportLayer(CameraInfo* cameraInfo)
        {
            return NativeBlock.Str(SimCamera.Of(cameraInfo).Interface);
        }

        internal static unsafe sbyte* GetDisplayName(CameraInfo* cameraInfo)
        {
            SimCamera device = SimCamera.Of(cameraInfo);
            return NativeBlock.Str(device.Model + " (" + device.Serial + ")");
        }

        /// <summary>1 while the camera is free, 4 (busy) while a Camera is connected to it.</summary>
        internal static unsafe int GetAccessStatus(CameraInfo* cameraInfo)
        {
            return SimCamera.Of(cameraInfo).Link == null ? 1 : 4;
        }

        /// <summary>The cameras file gives no user-defined names.</summary>
        internal static unsafe sbyte* GetUserDefinedName(CameraInfo* cameraInfo)
        {
            SimCamera.Of(cameraInfo);
            return NativeBlock.Str("");
        }

        internal static unsafe sbyte* GetSerialNumber(CameraInfo* cameraInfo)
        {
            return NativeBlock.Str(SimCamera.Of(cameraInfo).Serial);
        }

        internal static unsafe sbyte* GetDeviceVersion(CameraInfo* cameraInfo)
        {
            return NativeBlock.Str(SimCamera.Of(cameraInfo).Version);
        }

        /// <summary>GigE Vision timestamps count nanoseconds.</summary>
        internal static unsafe ulong GetTimestampFrequency(CameraInfo* cameraInfo)
        {
            SimCamera.Of(cameraInfo);
            return 1000000000uL;
        }
    }

    /// <summary>
    /// A GigE Vision discovery acknowledge, multi-byte fields in network byte order: spec version
    /// 0/2, device mode 4, MAC 10/12, IP config options/current 16/20, reserved 24-35 (a TTA camera
    /// marks the byte at 32 with 0xFF), current IP 36, subnet mask 52, gateway 68, then the strings
    /// manufacturer 72 (32), model 104 (32), device version 136 (32), manufacturer info 168 (48),
    /// serial 216 (16), user-defined name 232 (16).
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 248)]
    [System.Runtime.CompilerServices.NativeCppClassAttribute()]
    [System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    public struct GEVCameraInfo
    {
        private int nativeData;	// off:0 len:4

        internal const string Manufacturer = "Simulated camera";

        internal static unsafe void Fill(GEVCameraInfo* info, SimCamera device)
        {
            byte* p = (byte*)info;
            for (int i = 0; i < 248; i++)
            {
                p[i] = 0;
            }
            Put(p, 0, 0x00020000u);
            Put(p, 4, 0x80000001u);
            string[] mac = device.Mac.Split(':');
            for (int i = 0; i < 6; i++)
            {
                p[10 + i] = Convert.ToByte(mac[i], 16);
            }
            Put(p, 16, 7u);
            Put(p, 20, device.Config == "static" ? 1u : device.Config == "dhcp" ? 2u : 4u);
            if (device.Interface == "TTA")
            {
                p[32] = 0xFF;
            }
            Put(p, 36, device.Ip);
            Put(p, 52, device.Mask);
            Put(p, 68, device.Gateway);
            Put(p, 72, 32, Manufacturer);
            Put(p, 104, 32, device.Model);
            Put(p, 136, 32, device.Version);
            Put(p, 168, 48, device.Interface);
            Put(p, 216, 16, device.Serial);
        }

        private static unsafe void Put(byte* p, int offset, uint value)
        {
            p[offset] = (byte)(value >> 24);
            p[offset + 1] = (byte)(value >> 16);
            p[offset + 2] = (byte)(value >> 8);
            p[offset + 3] = (byte)value;
        }

        private static unsafe void Put(byte* p, int offset, int length, string text)
        {
            for (int i = 0; i < text.Length && i < length - 1; i++)
            {
                p[offset + i] = (byte)text[i];
            }
        }
    }

    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClassAttribute()]
    public struct DeviceManager
    {
        private long nativeData;	// off:0 len:8

        /// <summary>Reads the network again; the manager keeps what it found until the next Update.</summary>
        internal static unsafe int Update(DeviceManager* deviceManager)
        {
            NativeBlock.Attach(deviceManager, SimNetwork.Read());
            return (int)ErrorType.NVT_OK;
        }

        internal static unsafe void Destroy(DeviceManager* deviceManager)
        {
            NativeBlock.Detach(deviceManager);
        }

        internal static unsafe int GetNumberOfCameras(DeviceManager* deviceManager, uint* number)
        {
            Scan scan = NativeBlock.Get<Scan>(deviceManager);
            if (scan == null)
            {
                return (int)ErrorType.NVT_ERROR_INVALID_OPERATION;
            }
            *number = (uint)scan.Cameras.Count;
            return (int)ErrorType.NVT_OK;
        }

        internal static unsafe int GetCameraInfo(DeviceManager* deviceManager, uint index, GEVCameraInfo* info, NetworkAdapterInfo* adapterInfo)
        {
            SimCamera device;
            int error = Find(deviceManager, index, out device);
            if (error == (int)ErrorType.NVT_OK)
            {
                GEVCameraInfo.Fill(info, device);
                NativeBlock.Attach(adapterInfo, NativeBlock.Get<Scan>(deviceManager).Adapter);
            }
            return error;
        }

        internal static unsafe int GetCameraInfo(DeviceManager* deviceManager, uint index, CameraInfo* info)
        {
            SimCamera device;
            int error = Find(deviceManager, index, out device);
            if (error == (int)ErrorType.NVT_OK)
            {
                NativeBlock.Attach(info, device);
            }
            return error;
        }

        internal static unsafe int GetCameraHandleByIPAddress(DeviceManager* deviceManager, sbyte* ipAddress, Handle* handle)
        {
            Scan scan = NativeBlock.Get<Scan>(deviceManager);
            if (scan == null)
            {
                return (int)ErrorType.NVT_ERROR_INVALID_OPERATION;
            }
            foreach (SimCamera device in scan.Cameras)
            {
                if (SimNetwork.Ip(device.Ip) == new string(ipAddress))
                {
                    NativeBlock.Attach(handle, device);
                    return (int)ErrorType.NVT_OK;
                }
            }
            return (int)ErrorType.NVT_ERROR_FAILED_TO_GET_HANDLE;
        }

        internal static unsafe int SendForceIP(DeviceManager* deviceManager, uint index, sbyte* ipAddress, sbyte* subnetMask, sbyte* gateway)
        {
            SimCamera device;
            int error = Find(deviceManager, index, out device);
            if (error == (int)ErrorType.NVT_OK)
            {
                try
                {
                    device.ForceIP(SimNetwork.Ip(new string(ipAddress)), SimNetwork.Ip(new string(subnetMask)), SimNetwork.Ip(new string(gateway)));
                }
                catch (FormatException)
                {
                    error = (int)ErrorType.NVT_ERROR_INVALID_ARGUMENT;
                }
            }
            return error;
        }

        private static unsafe int Find(DeviceManager* deviceManager, uint index, out SimCamera device)
        {
            Scan scan = NativeBlock.Get<Scan>(deviceManager);
            device = scan != null && index < scan.Cameras.Count ? scan.Cameras[(int)index] : null;
            if (scan == null)
            {
                return (int)ErrorType.NVT_ERROR_INVALID_OPERATION;
            }
            return device == null ? (int)ErrorType.NVT_ERROR_INVALID_ARGUMENT : (int)ErrorType.NVT_OK;
        }
    }

    public partial struct NetworkAdapterInfo
    {
        internal static unsafe Adapter Of(NetworkAdapterInfo* networkAdapterInfo)
        {
            Adapter adapter = NativeBlock.Get<Adapter>(networkAdapterInfo);
            if (adapter == null)
            {
                throw new MelvomexException(ErrorType.NVT_ERROR_INVALID_HANDLE);
            }
            return adapter;
        }

        internal static unsafe int GetSubnet(NetworkAdapterInfo* networkAdapterInfo, int index, byte* address, byte* mask)
        {
            Adapter adapter = Of(networkAdapterInfo);
            if (index != 0)
            {
                return (int)ErrorType.NVT_ERROR_INVALID_ARGUMENT;
            }
            for (int i = 0; i < 4; i++)
            {
                address[i] = (byte)(adapter.Address >> (24 - 8 * i));
                mask[i] = (byte)(adapter.Mask >> (24 - 8 * i));
            }
            return (int)ErrorType.NVT_OK;
        }

        internal static unsafe sbyte* GetAdapterName(NetworkAdapterInfo* networkAdapterInfo)
        {
            return NativeBlock.Str(Of(networkAdapterInfo).Name);
        }

        internal static unsafe sbyte* GetFriendlyName(NetworkAdapterInfo* networkAdapterInfo)
        {
            return NativeBlock.Str(Of(networkAdapterInfo).Name);
        }

        internal static unsafe sbyte* GetDescription(NetworkAdapterInfo* networkAdapterInfo)
        {
            Adapter adapter = Of(networkAdapterInfo);
            return NativeBlock.Str(adapter.Name + " " + SimNetwork.Ip(adapter.Address) + "/" + SimNetwork.Ip(adapter.Mask));
        }

        /// <summary>The adapter line holds one subnet and no gateway.</summary>
        internal static unsafe int GetNumberOfSubnets(NetworkAdapterInfo* networkAdapterInfo)
        {
            Of(networkAdapterInfo);
            return 1;
        }

        internal static unsafe int GetNumberOfGateways(NetworkAdapterInfo* networkAdapterInfo)
        {
            Of(networkAdapterInfo);
            return 0;
        }
    }

    public partial struct HostControllerInfo
    {
        internal static unsafe void Destroy(HostControllerInfo* hostControllerInfo)
        {
            NativeBlock.Detach(hostControllerInfo);
        }
    }

    /// <summary>The stand-in's layout of the 64-byte image block; the width comes first.</summary>
    internal unsafe struct ImageBlock
    {
        public int Width;
        public int Height;
        public PixelFormat PixelFormat;
        public byte* Data;
        public ulong Size;
    }

    public partial struct Image
    {
        internal static unsafe void Destroy(Image* image)
        {
            Release(image);
        }

        /// <summary>A buffer of width × height × the format's bits per pixel (bits 16-23 of its code), plus the chunk.</summary>
        internal static unsafe void Create(Image* image, int width, int height, PixelFormat pixelFormat, uint chunkSize)
        {
            ulong size = (ulong)width * (ulong)height * (((uint)pixelFormat >> 16) & 0xFF) / 8 + chunkSize;
            Allocate(image, width, height, pixelFormat, size);
        }

        internal static unsafe void CreateJPEG(Image* image, int width, int height, PixelFormat pixelFormat, uint dataSize, uint chunkSize)
        {
            Allocate(image, width, height, pixelFormat, (ulong)dataSize + chunkSize);
        }

        internal static unsafe void Release(Image* image)
        {
            ImageBlock* block = (ImageBlock*)image;
            if (block->Data != null)
            {
                Module1.delete(block->Data, block->Size);
            }
            *block = default(ImageBlock);
        }

        private static unsafe void Allocate(Image* image, int width, int height, PixelFormat pixelFormat, ulong size)
        {
            Release(image);
            ImageBlock* block = (ImageBlock*)image;
            block->Width = width;
            block->Height = height;
            block->PixelFormat = pixelFormat;
            block->Data = (byte*)Module1.@new(size);
            block->Size = size;
        }

        internal static unsafe void Copy(Image* image, Image* source)
        {
            ImageBlock* from = (ImageBlock*)source;
            Allocate(image, from->Width, from->Height, from->PixelFormat, from->Size);
            Buffer.MemoryCopy(from->Data, ((ImageBlock*)image)->Data, from->Size, from->Size);
        }

        /// <summary>One frame of the camera's Width × Height × PixelFormat; frame n's bytes count up from n.</summary>
        internal static unsafe void Frame(Image* image, SimCamera device, int n)
        {
            PixelFormat pixelFormat = (PixelFormat)(int)Enum.Parse(typeof(melvomex.CameraAPI.CLR.PixelFormat), device.Store.Values["PixelFormat"]);
            Create(image, int.Parse(device.Store.Values["Width"]), int.Parse(device.Store.Values["Height"]), pixelFormat, 0u);
            ImageBlock* block = (ImageBlock*)image;
            for (ulong i = 0; i < block->Size; i++)
            {
                block->Data[i] = (byte)(i + (ulong)n);
            }
        }
    }

    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClassAttribute()]
    public struct Camera
    {
        private long nativeData;	// off:0 len:8

        /// <summary>The connected camera's feature values, or null when this Camera is not connected.</summary>
        internal static unsafe FeatureStore GetFeatureStore(Camera* camera)
        {
            SimCamera device = Link.Of(camera).Camera;
            return device == null ? null : device.Store;
        }

        internal static unsafe sbyte* GetXML(Camera* camera, bool forceUpdate)
        {
            SimCamera device = Link.Of(camera).Camera;
            if (device == null)
            {
                throw new MelvomexException(ErrorType.NVT_ERROR_NOT_OPENED);
            }
            if (forceUpdate)
            {
                device.Xml = SimNetwork.Description();
            }
            return NativeBlock.Str(device.Xml);
        }

        /// <summary>Every access mode takes control here; a camera another Camera holds denies access.</summary>
        internal static unsafe int Connect(Camera* camera, Handle* handle, int accessMode)
        {
            Link link = Link.Of(camera);
            SimCamera device = NativeBlock.Get<SimCamera>(handle);
            lock (SimNetwork.Sync)
            {
                if (device == null)
                {
                    return (int)ErrorType.NVT_ERROR_INVALID_HANDLE;
                }
                if (link.Camera != null)
                {
                    return (int)ErrorType.NVT_ERROR_ALREADY_OPENED;
                }
                if (device.Link != null)
                {
                    return (int)ErrorType.NVT_ERROR_GVCP_STATUS_ACCESS_DENIED;
                }
                link.Camera = device;
                device.Link = link;
            }
            return (int)ErrorType.NVT_OK;
        }

        internal static unsafe int Disconnect(Camera* camera)
        {
            Link link = Link.Of(camera);
            lock (SimNetwork.Sync)
            {
                if (link.Camera == null)
                {
                    return (int)ErrorType.NVT_ERROR_NOT_OPENED;
                }
                link.Started = false;
                link.Camera.Link = null;
                link.Camera = null;
            }
            return (int)ErrorType.NVT_OK;
        }

        internal static unsafe bool IsConnected(Camera* camera)
        {
            return Link.Of(camera).Camera != null;
        }

        /// <summary>Starts acquisition; while it runs, a registered image callback gets a frame every 40 ms.</summary>
        internal static unsafe int Start(Camera* camera)
        {
            Link link = Link.Of(camera);
            if (link.Camera == null)
            {
                return (int)ErrorType.NVT_ERROR_NOT_OPENED;
            }
            if (link.Started)
            {
                return (int)ErrorType.NVT_ERROR_ALREADY_STARTED;
            }
            link.Started = true;
            int run = ++link.Run;
            new Thread(() => Deliver(link, run)) { IsBackground = true }.Start();
            return (int)ErrorType.NVT_OK;
        }

        private static unsafe void Deliver(Link link, int run)
        {
            for (int n = 0; link.Started && link.Run == run; n++)
            {
                SimCamera device = link.Camera;
                if (device != null && link.ImageCallback != IntPtr.Zero)
                {
                    Image* image = (Image*)Module1.@new(64uL);
                    Image.Frame(image, device, n);
                    Marshal.GetDelegateForFunctionPointer<ImageCallbackHandler_impl>(link.ImageCallback)(image, link.ImageParam.ToPointer());
                    Image.Destroy(image);
                    Module1.delete(image, 64uL);
                }
                Thread.Sleep(40);
            }
        }

        internal static unsafe int Stop(Camera* camera)
        {
            Link link = Link.Of(camera);
            if (link.Camera == null)
            {
                return (int)ErrorType.NVT_ERROR_NOT_OPENED;
            }
            if (!link.Started)
            {
                return (int)ErrorType.NVT_ERROR_NOT_STARTED;
            }
            link.Started = false;
            return (int)ErrorType.NVT_OK;
        }

        internal static unsafe int GetImage(Camera* camera, Image* image, uint timeout)
        {
            Link link = Link.Of(camera);
            SimCamera device = link.Camera;
            if (device == null)
            {
                return (int)ErrorType.NVT_ERROR_NOT_OPENED;
            }
            if (!link.Started)
            {
                return (int)ErrorType.NVT_ERROR_NOT_STARTED;
            }
            Image.Frame(image, device, link.Frames++);
            return (int)ErrorType.NVT_OK;
        }

        internal static unsafe int SetImageCallback(Camera* camera, void* callback, void* param)
        {
            Link link = Link.Of(camera);
            link.ImageCallback = new IntPtr(callback);
            link.ImageParam = new IntPtr(param);
            return (int)ErrorType.NVT_OK;
        }

        internal static unsafe int SetDeviceEventCallback(Camera* camera, void* callback, void* param)
        {
            Link link = Link.Of(camera);
            link.EventCallback = new IntPtr(callback);
            link.EventParam = new IntPtr(param);
            return (int)ErrorType.NVT_OK;
        }

        /// <summary>Flashes the image; its first text line is the version the camera reports after a reset.</summary>
        internal static unsafe int UpdateFirmware(Camera* camera, byte* data, int length)
        {
            SimCamera device = Link.Of(camera).Camera;
            if (device == null)
            {
                return (int)ErrorType.NVT_ERROR_NOT_OPENED;
            }
            if (length <= 0)
            {
                return (int)ErrorType.NVT_ERROR_INVALID_ARGUMENT;
            }
            device.Flashed = new string((sbyte*)data, 0, length).Split('\r', '\n')[0].Trim();
            return (int)ErrorType.NVT_OK;
        }
    }
}
