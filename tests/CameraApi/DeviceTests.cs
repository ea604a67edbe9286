/*
 * Tests DeviceManager, Camera, Image and Error against the simulated camera network, where each
 * camera is one line of the cameras file and what the program changes on a camera is written back
 * to that line. xUnit builds a new instance per test, so each test gets its own cameras file and
 * manager from the fields, and Dispose releases both afterwards. The helpers scan and fetch info,
 * connect by address, read a camera's current line back from the file, and poll for work done on
 * other threads. Assertions check both the returned error codes and the rewritten file lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using melvomex.CameraAPI.CLR;
using melvomex.CameraAPI.CLR.GenICam;
using Xunit;

namespace Tests.CameraApi
{
    /// <summary>
    /// DeviceManager, Camera and the info classes over the simulated network: each test works on a
    /// temporary copy of the cameras file beside melvomex.dll, named by MELVOMEX_CAMERAS.
    /// </summary>
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// FileName is the path of the cameras file the tests read back through Line and rewrite to
        /// add, drop or move cameras.
        /// </summary>
        private readonly CameraList cameras = new CameraList();
        private readonly DeviceManager manager = new DeviceManager();

        /// <summary>
        /// xUnit calls this after every test; the manager is disposed before the cameras file it
        /// scanned.
        /// </summary>
        public void Dispose()
        {
            manager.Dispose();
            cameras.Dispose();
        }

        /// <summary>
        /// Fails the test unless the call returns NVT_OK; the index follows the file order of
        /// camera lines, and a fresh adapter is passed when the caller doesn't need it.
        /// </summary>
        private GEVCameraInfo Info(uint index, NetworkAdapterInfo adapter = null)
        {
            GEVCameraInfo info = new GEVCameraInfo();
            Assert.Equal(ErrorType.NVT_OK, manager.GetCameraInfo(index, info, adapter ?? new NetworkAdapterInfo()).GetType());
            return info;
        }

        /// <summary>
        /// Update rescans the file first, so a camera added or readdressed since the last scan is
        /// found by its current address; the caller owns and disposes the returned Camera.
        /// </summary>
        private Camera Connect(string ip)
        {
            Assert.Equal(ErrorType.NVT_OK, manager.Update().GetType());
            Handle handle = new Handle();
            Assert.Equal(ErrorType.NVT_OK, manager.GetCameraHandleByIPAddress(ip, handle).GetType());
            Camera camera = new Camera();
            Assert.Equal(ErrorType.NVT_OK, camera.Connect(handle).GetType());
            return camera;
        }

        /// <summary>
        /// Single throws when no line or more than one line holds the serial; the surrounding
        /// spaces keep it from matching inside another field.
        /// </summary>
        private string Line(string serial)
        {
            return File.ReadAllLines(cameras.FileName).Single(l => l.Contains(" " + serial + " "));
        }

        /// <summary>
        /// Polls up to 100 times 20 ms apart, about two seconds, then checks once more so a
        /// condition met during the last sleep still passes.
        /// </summary>
        private static bool Until(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(20);
            }
            return done();
        }

        [Fact]
        public void DiscoveryReportsEachCameraAndTheAdapter()
        {
            uint number;
            // Update must run before GetNumberOfCameras, which otherwise returns
            // NVT_ERROR_INVALID_OPERATION.
            Assert.Equal(ErrorType.NVT_OK, manager.Update().GetType());
            Assert.Equal(ErrorType.NVT_OK, manager.GetNumberOfCameras(out number).GetType());
            Assert.Equal(4u, number);

            NetworkAdapterInfo adapter = new NetworkAdapterInfo();
            GEVCameraInfo info = Info(0, adapter);
            // The MAC comes as high and low byte arrays; BitConverter.ToString joins them as
            // dash-separated hex.
            Assert.Equal("iN4-GC2000|I4S0001|1.0.0|127.0.0.10|255.255.255.0|127.0.0.1|02-4E-46-00-00-01", string.Join("|", info.model_name, info.serial_number, info.device_version, string.Join(".", info.current_IP), string.Join(".", info.current_subnet_mask), string.Join(".", info.default_gateway), BitConverter.ToString(info.device_MAC_address_h.Concat(info.device_MAC_address_l).ToArray())));
            // Network byte order: the configuration bit (1 static, 2 DHCP) is in the top byte once
            // read on this little-endian machine, and a TTA camera marks reserved_3 with 0xFF.
            Assert.Equal(new uint[] { 0x01000000, 0x02000000, 0x01000000, 0x01000000 }, new uint[] { info.IP_config_current, Info(1).IP_config_current, Info(2).IP_config_current, Info(3).IP_config_current });
            Assert.Equal(new uint[] { 0, 0, 0, 0xFF }, Enumerable.Range(0, 4).Select(i => Info((uint)i).reserved_3).ToArray());
            Assert.Equal((ushort)0x0200, info.spec_version_major);

            // The adapter reports one subnet, so index 0 is the only valid one.
            Subnet subnet = adapter.GetSubnet(0);
            Assert.Equal("127.0.0.1/255.255.255.0", string.Join(".", subnet.address) + "/" + string.Join(".", subnet.mask));
            Assert.Equal("lo|1|0", adapter.GetAdapterName() + "|" + adapter.GetNumberOfSubnets() + "|" + adapter.GetNumberOfGateways());

            using (CameraInfo cameraInfo = new CameraInfo())
            {
                // This overload takes no adapter; its version and ID are text, the ID being the
                // MAC with colons rather than bytes.
                Assert.Equal(ErrorType.NVT_OK, manager.GetCameraInfo(3, cameraInfo).GetType());
                Assert.Equal("iN2-IP1000|I2S0004|1_0_0|TTA|iN2-IP1000 (I2S0004)|1", string.Join("|", cameraInfo.GetModelName(), cameraInfo.GetSerialNumber(), cameraInfo.GetDeviceVersion(), cameraInfo.GetTransportLayer(), cameraInfo.GetDisplayName(), cameraInfo.GetAccessStatus()));
                Assert.Equal("02:4E:46:00:00:04|Simulated camera", cameraInfo.GetID() + "|" + cameraInfo.GetManufacturer());
            }
        }

        [Fact]
        public void RescanPicksUpAddedRemovedAndChangedCamerasWhichKeepTheirValues()
        {
            // Width is kept in the camera's feature store, which the simulated network holds by
            // file and serial across scans.
            using (Camera camera = Connect("127.0.0.10"))
            using (CameraInterface features = new CameraInterface(camera))
            {
                features.GetFeature<IInteger>("Width").SetValue(320);
                camera.Disconnect();
            }
            // Drops I3S0002 and moves I4S0001 from .10 to .12; the trailing space keeps the
            // replace to that exact address.
            List<string> lines = File.ReadAllLines(cameras.FileName).Where(l => !l.Contains(" I3S0002 ")).Select(l => l.Replace("127.0.0.10 ", "127.0.0.12 ")).ToList();
            lines.Add("camera iN3-GC1300 I3S0009 02:4E:46:00:00:09 127.0.0.40 255.255.255.0 127.0.0.1 lla GEV 1.2.3.4");
            File.WriteAllLines(cameras.FileName, lines);

            uint number;
            // The changed line is read again, which resets the version and IP features but leaves
            // the others, Width among them.
            manager.Update();
            manager.GetNumberOfCameras(out number);
            Assert.Equal("I4S0001 127.0.0.12|I4S0003 127.0.1.20|I2S0004 127.0.0.30|I3S0009 127.0.0.40", string.Join("|", Enumerable.Range(0, (int)number).Select(i => Info((uint)i)).Select(i => i.serial_number + " " + string.Join(".", i.current_IP))));
            // The new camera's lla configuration shows as 4 in the top byte, beside 1 for static
            // and 2 for DHCP.
            Assert.Equal(0x04000000u, Info(3).IP_config_current);
            using (Camera camera = Connect("127.0.0.12"))
            using (CameraInterface features = new CameraInterface(camera))
            {
                Assert.Equal(320, features.GetFeature<IInteger>("Width").GetValue());
            }
        }

        [Fact]
        public void ConnectedCameraGrabsImagesAndHandsFramesToTheCallback()
        {
            using (Camera camera = Connect("127.0.0.30"))
            using (Image image = new Image())
            {
                Assert.True(camera.IsConnected());
                Assert.Equal(InterfaceType.TTA, camera.GetInterfaceType());
                Assert.Equal(ErrorType.NVT_OK, camera.Start().GetType());
                Assert.Equal(ErrorType.NVT_OK, camera.GetImage(image, 1000).GetType());
                Assert.Equal(1280, image.GetWidth());

                List<int> widths = new List<int>();
                unsafe
                {
                    // The pointer 7 comes back as param, so each entry is the frame width plus 7,
                    // 1280 + 7 = 1287; the callback disposes each frame, and the lock guards the
                    // list the test thread polls.
                    camera.SetImageCallback((frame, param) => { lock (widths) widths.Add(frame.GetWidth() + (int)param); frame.Dispose(); }, (void*)7);
                }
                // Two frames show the callback keeps receiving frames, not just one.
                Assert.True(Until(() => { lock (widths) return widths.Count >= 2; }));
                Assert.Equal(1287, widths[0]);
                Assert.Equal(ErrorType.NVT_OK, camera.Stop().GetType());
                Assert.Equal(ErrorType.NVT_OK, camera.Disconnect().GetType());
                Assert.False(camera.IsConnected());
            }
        }

        [Fact]
        public void ImageBuffersFollowTheirSizeAndRelease()
        {
            using (Image image = new Image())
            {
                // Each Create replaces the buffer and its width; after Release the width reads 0.
                image.Create(320, 240, PixelFormat.Mono16);
                Assert.Equal(320, image.GetWidth());
                image.CreateJPEG(64, 48, PixelFormat.RGB8, 1000);
                Assert.Equal(64, image.GetWidth());
                image.Release();
                Assert.Equal(0, image.GetWidth());
            }
        }

        [Fact]
        public void FlashedFirmwareIsReportedAfterTheResetWhichDropsTheConnection()
        {
            using (Camera camera = Connect("127.0.0.11"))
            using (CameraInterface features = new CameraInterface(camera))
            {
                List<string> events = new List<string>();
                // The param 5 is handed back with each event, so it ends the recorded text.
                camera.SetDeviceEventCallback((severity, deviceEvent, message, param) => events.Add(deviceEvent + " " + message + " " + param), (IntPtr)5);
                byte[] image = Encoding.ASCII.GetBytes("1.2.0.0\nfirmware image bytes");
                Assert.Equal(ErrorType.NVT_OK, camera.UpdateFirmware(image, image.Length).GetType());
                Assert.Equal("1.0.0.0", features.GetFeature<IString>("DeviceFirmwareVersion").GetValue());

                // DeviceReset makes the camera restart: it applies the flashed version, writes its
                // line, drops the link and raises NVT_DEVICE_DISCONNECTED before Execute returns,
                // so the event is already recorded.
                features.GetFeature<ICommand>("DeviceReset").Execute();
                Assert.Equal("NVT_DEVICE_DISCONNECTED Device restarted: I3S0002 5", string.Join(";", events));
                Assert.False(camera.IsConnected());
            }
            // The persistent settings were left alone, so the camera keeps dhcp and only the
            // version changes.
            Assert.EndsWith(" dhcp GEV 1.2.0.0", Line("I3S0002"));
            manager.Update();
            Assert.Equal("1.2.0.0", Info(1).device_version);
        }

        /// <summary>
        /// Reset takes the persistent address when PersistentIP is true, otherwise keeps the
        /// address and picks dhcp when DHCP is true and lla when not.
        /// </summary>
        [Theory]
        [InlineData(true, false, "127.0.0.21 255.255.0.0 127.0.0.2 static")]
        [InlineData(false, true, "127.0.0.10 255.255.255.0 127.0.0.1 dhcp")]
        [InlineData(false, false, "127.0.0.10 255.255.255.0 127.0.0.1 lla")]
        public void ResetAppliesThePersistentIPSettings(bool persistent, bool dhcp, string applied)
        {
            using (Camera camera = Connect("127.0.0.10"))
            using (CameraInterface features = new CameraInterface(camera))
            {
                features.GetFeature<IBoolean>("GevCurrentIPConfigurationPersistentIP").SetValue(persistent);
                features.GetFeature<IBoolean>("GevCurrentIPConfigurationDHCP").SetValue(dhcp);
                features.GetFeature<IInteger>("GevPersistentIPAddress").SetValue(0x7F000015);
                features.GetFeature<IInteger>("GevPersistentSubnetMask").SetValue(0xFFFF0000);
                features.GetFeature<IInteger>("GevPersistentDefaultGateway").SetValue(0x7F000002);
                features.GetFeature<ICommand>("DeviceReset").Execute();
            }
            Assert.Contains(" " + applied + " GEV 1.0.0", Line("I4S0001"));
        }

        [Fact]
        public void SendForceIPSetsAStaticAddressWrittenBack()
        {
            manager.Update();
            // Index 1 is I3S0002; the forced address is set as static and written to its line at
            // once, with no reset.
            Assert.Equal(ErrorType.NVT_OK, manager.SendForceIP(1, "127.0.0.20", "255.255.255.0", "127.0.0.1").GetType());
            Assert.Equal("camera iN3-GC1300 I3S0002 02:4E:46:00:00:02 127.0.0.20 255.255.255.0 127.0.0.1 static GEV 1.0.0.0", Line("I3S0002"));
            manager.Update();
            Assert.Equal(new byte[] { 127, 0, 0, 20 }, Info(1).current_IP);
            Assert.Equal(ErrorType.NVT_OK, manager.GetCameraHandleByIPAddress("127.0.0.20", new Handle()).GetType());
        }

        [Fact]
        public void TTACameraAnswersTheCommandPort()
        {
            manager.Update();
            // Sends one command line and returns the text of the first Read, with the newline
            // trimmed.
            Func<NetworkStream, string, string> send = (stream, command) =>
            {
                byte[] data = Encoding.ASCII.GetBytes(command + "\n");
                stream.Write(data, 0, data.Length);
                byte[] answer = new byte[1024];
                return Encoding.ASCII.GetString(answer, 0, stream.Read(answer, 0, answer.Length)).TrimEnd();
            };
            using (TcpClient client = new TcpClient("127.0.0.30", 1335))
            {
                Assert.Equal("OK", send(client.GetStream(), "SetNetworkConfig OFF 127.0.0.31 255.255.255.0 127.0.0.1"));
                // Without mask and gateway the command has three fields instead of five, so it is
                // refused like an unknown one.
                Assert.StartsWith("ERROR", send(client.GetStream(), "SetNetworkConfig OFF 127.0.0.31"));
                Assert.StartsWith("ERROR", send(client.GetStream(), " Firmware Update??? "));
                Assert.EndsWith(" 127.0.0.30 255.255.255.0 127.0.0.1 static TTA 1_0_0", Line("I2S0004"));
                Assert.Equal("OK", send(client.GetStream(), "ResetCamera"));
            }
            Assert.EndsWith(" 127.0.0.31 255.255.255.0 127.0.0.1 static TTA 1_0_0", Line("I2S0004"));
            using (TcpClient client = new TcpClient("127.0.0.31", 1335))
            {
                // ON sets DHCP and clears PersistentIP, so the next reset keeps the address but
                // marks it dhcp.
                Assert.Equal("OK", send(client.GetStream(), "SetNetworkConfig ON"));
                Assert.Equal("OK", send(client.GetStream(), "ResetCamera"));
            }
            Assert.EndsWith(" 127.0.0.31 255.255.255.0 127.0.0.1 dhcp TTA 1_0_0", Line("I2S0004"));
        }

        [Theory]
        [InlineData(ErrorType.NVT_ERROR_UNDEFINED, "Undefined error")]
        [InlineData(ErrorType.NVT_OK, "OK")]
        [InlineData(ErrorType.NVT_ERROR_NOT_OPENED, "Camera has not been opened")]
        [InlineData(ErrorType.NVT_ERROR_IDLE_STATE, "Unknown Error.")]
        [InlineData(ErrorType.NVT_ERROR_INVALID_CAMERA_INTERFACE, "Invalid camera interface.")]
        [InlineData(ErrorType.NVT_ERROR_FEATURE_TYPE_MISMATCH, "Feature type is mismatched.")]
        [InlineData(ErrorType.NVT_ERROR_GVCP_NOT_IMPLEMENTED, "Command is not supported by the device.")]
        [InlineData(ErrorType.NVT_ERROR_GVCP_STATUS_BUSY, "Device is busy")]
        [InlineData(ErrorType.NVT_ERROR_GVCP_STATUS_ACTION_LATE, "The requested scheduled action command was requested at a time that is already past. ")]
        [InlineData(ErrorType.NVT_ERROR_GVCP_STATUS_ERROR, "Generic GVCP error. ")]
        [InlineData((ErrorType)536907776, "Unknown Error.")]
        public void ErrorsDescribeThemselvesByBand(ErrorType code, string description)
        {
            // Error and MelvomexException give the same text for a code; a raw value outside the
            // named codes reads "Unknown Error.".
            Assert.Equal(description, new Error(code).GetDescription());
            Assert.Equal(description, new MelvomexException(code).What());
        }

        [Fact]
        public void UnconnectedCameraRefusesEveryCall()
        {
            using (Camera camera = new Camera())
            using (Image image = new Image())
            {
                Assert.False(camera.IsConnected());
                // Without a connection each call returns NVT_ERROR_NOT_OPENED, while GetXML throws
                // with that code instead.
                Assert.All(new[] { camera.Start(), camera.Stop(), camera.GetImage(image, 100), camera.Disconnect(), camera.UpdateFirmware(new byte[1], 1) }, e => Assert.Equal(ErrorType.NVT_ERROR_NOT_OPENED, e.GetType()));
                Assert.Equal(ErrorType.NVT_ERROR_NOT_OPENED, Assert.Throws<MelvomexException>(() => camera.GetXML()).errorType);
            }
            using (Camera camera = Connect("127.0.0.10"))
            {
                // Connected but not started, Stop and GetImage return NVT_ERROR_NOT_STARTED; a
                // second Start returns NVT_ERROR_ALREADY_STARTED.
                Assert.Equal(ErrorType.NVT_ERROR_NOT_STARTED, camera.Stop().GetType());
                Assert.Equal(ErrorType.NVT_ERROR_NOT_STARTED, camera.GetImage(new Image(), 100).GetType());
                camera.Start();
                Assert.Equal(ErrorType.NVT_ERROR_ALREADY_STARTED, camera.Start().GetType());
                Handle handle = new Handle();
                manager.GetCameraHandleByIPAddress("127.0.0.10", handle);
                Assert.Equal(ErrorType.NVT_ERROR_ALREADY_OPENED, camera.Connect(handle).GetType());
                // A second Camera can't connect to a camera that is already connected.
                Assert.Equal(ErrorType.NVT_ERROR_GVCP_STATUS_ACCESS_DENIED, new Camera().Connect(handle).GetType());
            }
        }

        [Fact]
        public void ManagerRejectsUnknownCamerasAndBadArguments()
        {
            uint number;
            Assert.Equal(ErrorType.NVT_ERROR_INVALID_OPERATION, manager.GetNumberOfCameras(out number).GetType());
            manager.Update();
            Assert.Equal(ErrorType.NVT_ERROR_FAILED_TO_GET_HANDLE, manager.GetCameraHandleByIPAddress("127.0.0.99", new Handle()).GetType());
            // Index 4 is one past the last of the four cameras.
            Assert.Equal(ErrorType.NVT_ERROR_INVALID_ARGUMENT, manager.GetCameraInfo(4, new GEVCameraInfo(), new NetworkAdapterInfo()).GetType());
            // 300 is not a valid octet, so the address is refused before any camera changes.
            Assert.Equal(ErrorType.NVT_ERROR_INVALID_ARGUMENT, manager.SendForceIP(0, "127.0.0.300", "255.255.255.0", "127.0.0.1").GetType());
            NetworkAdapterInfo adapter = new NetworkAdapterInfo();
            Info(0, adapter);
            Assert.Equal(ErrorType.NVT_ERROR_INVALID_ARGUMENT, Assert.Throws<MelvomexException>(() => adapter.GetSubnet(1)).errorType);
        }
    }
}
