// Stand-in for the cameras on the network (not real cameras, and not the real native library).
// The network is the cameras file (stubs/cameras.txt beside melvomex.dll, or the file named by
// MELVOMEX_CAMERAS), read again at every scan; what the program changes on a camera is written
// back to its line. TTA cameras also answer the command port 1335 on their address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using melvomex.CameraAPI.CLR;

namespace melvomex.CameraAPI
{
    /// <summary>The adapter line of the cameras file.</summary>
    internal class Adapter
    {
        public string Name;
        public uint Address;
        public uint Mask;
    }

    /// <summary>What one DeviceManager.Update found: the adapter and the cameras, in file order.</summary>
    internal class Scan
    {
        public Adapter Adapter;
        public readonly List<SimCamera> Cameras = new List<SimCamera>();
    }

    internal static class SimNetwork
    {
        internal static readonly object Sync = new object();

        // Cameras by file and serial, kept across scans with their feature values.
        private static readonly Dictionary<string, SimCamera> cameras = new Dictionary<string, SimCamera>();

        // The TTA camera answering the command port at each address, and the addresses listened on.
        private static readonly Dictionary<string, SimCamera> ports = new Dictionary<string, SimCamera>();
        private static readonly HashSet<string> listening = new HashSet<string>();

        /// <summary>The folder of melvomex.dll (CodeBase: Location may be a shadow copy).</summary>
        internal static string Folder
        {
            get { return Path.GetDirectoryName(new Uri(typeof(SimNetwork).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>The GenICam description every simulated camera reports (camera.xml beside melvomex.dll).</summary>
        internal static string Description()
        {
            return File.ReadAllText(Path.Combine(Folder, "camera.xml"));
        }

        internal static Scan Read()
        {
            string path = Path.GetFullPath(Environment.GetEnvironmentVariable("MELVOMEX_CAMERAS") ?? Path.Combine(Folder, "cameras.txt"));
            Scan scan = new Scan();
            lock (Sync)
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (f.Length > 0 && f[0] == "adapter")
                    {
                        scan.Adapter = new Adapter { Name = f[1], Address = Ip(f[2]), Mask = Ip(f[3]) };
                    }
                    else if (f.Length > 0 && f[0] == "camera")
                    {
                        SimCamera camera;
                        if (!cameras.TryGetValue(path + "|" + f[2], out camera))
                        {
                            camera = cameras[path + "|" + f[2]] = new SimCamera(path);
                        }
                        if (camera.Line != line)
                        {
                            camera.Read(line, f);
                        }
                        scan.Cameras.Add(camera);
                    }
                }
                foreach (string address in new List<string>(ports.Keys))
                {
                    if (ports[address].File == path)
                    {
                        ports.Remove(address);
                    }
                }
                foreach (SimCamera camera in scan.Cameras)
                {
                    Serve(camera);
                }
            }
            return scan;
        }

        /// <summary>a.b.c.d as a&lt;&lt;24|b&lt;&lt;16|c&lt;&lt;8|d.</summary>
        internal static uint Ip(string text)
        {
            byte[] b = IPAddress.Parse(text).GetAddressBytes();
            return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
        }

        internal static string Ip(uint value)
        {
            return string.Format("{0}.{1}.{2}.{3}", value >> 24, (value >> 16) & 0xFF, (value >> 8) & 0xFF, value & 0xFF);
        }

        /// <summary>Lets a TTA camera answer the command port at its current address.</summary>
        internal static void Serve(SimCamera camera)
        {
            if (camera.Interface != "TTA")
            {
                return;
            }
            string address = Ip(camera.Ip);
            foreach (string old in new List<string>(ports.Keys))
            {
                if (ports[old] == camera)
                {
                    ports.Remove(old);
                }
            }
            ports[address] = camera;
            if (listening.Add(address))
            {
                TcpListener listener = new TcpListener(IPAddress.Parse(address), 1335);
                try
                {
                    listener.Start();
                }
                catch (SocketException)
                {
                    // Another process holds the port: this camera doesn't answer here.
                    return;
                }
                new Thread(() => Accept(listener, address)) { IsBackground = true }.Start();
            }
        }

        private static void Accept(TcpListener listener, string address)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Answer(client, address)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// One command per line: "SetNetworkConfig OFF ip mask gw" and "SetNetworkConfig ON" set the
        /// persistent IP settings, "ResetCamera" applies them; each answers "OK", anything else an
        /// error line.
        /// </summary>
        private static void Answer(TcpClient client, string address)
        {
            using (client)
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            {
                NetworkStream stream = client.GetStream();
                string command;
                while ((command = reader.ReadLine()) != null)
                {
                    string[] f = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    string answer = "OK\n";
                    lock (Sync)
                    {
                        SimCamera camera;
                        if (!ports.TryGetValue(address, out camera))
                        {
                            return;
                        }
                        IPAddress unused;
                        if (f.Length == 5 && f[0] == "SetNetworkConfig" && f[1] == "OFF" && IPAddress.TryParse(f[2], out unused) && IPAddress.TryParse(f[3], out unused) && IPAddress.TryParse(f[4], out unused))
                        {
                            camera.Store.Values["GevCurrentIPConfigurationPersistentIP"] = "true";
                            camera.Store.Values["GevCurrentIPConfigurationDHCP"] = "false";
                            camera.Store.Values["GevPersistentIPAddress"] = Ip(f[2]).ToString();
                            camera.Store.Values["GevPersistentSubnetMask"] = Ip(f[3]).ToString();
                            camera.Store.Values["GevPersistentDefaultGateway"] = Ip(f[4]).ToString();
                        }
                        else if (f.Length == 2 && f[0] == "SetNetworkConfig" && f[1] == "ON")
                        {
                            camera.Store.Values["GevCurrentIPConfigurationPersistentIP"] = "false";
                            camera.Store.Values["GevCurrentIPConfigurationDHCP"] = "true";
                        }
                        else if (f.Length == 1 && f[0] == "ResetCamera")
                        {
                            camera.Reset();
                        }
                        else
                        {
                            answer = "ERROR unknown command: " + command.Trim() + "\n";
                        }
                    }
                    byte[] data = Encoding.ASCII.GetBytes(answer);
                    stream.Write(data, 0, data.Length);
                }
            }
        }
    }

    /// <summary>One camera line of the cameras file, and the camera's own state.</summary>
    internal class SimCamera
    {
        public readonly string File;
        public string Line;
        public string Model, Serial, Mac, Config, Interface, Version;
        public uint Ip, Mask, Gateway;
        public readonly FeatureStore Store = new FeatureStore();
        public string Xml;

        // The first text line of a flashed image, reported as the version after the next reset.
        public string Flashed;

        // The Camera connected to this one, if any.
        public Link Link;

        /// <summary>The camera a handle or camera info block was filled with.</summary>
        internal static unsafe SimCamera Of(void* block)
        {
            SimCamera device = NativeBlock.Get<SimCamera>(block);
            if (device == null)
            {
                throw new MelvomexException(ErrorType.NVT_ERROR_INVALID_HANDLE);
            }
            return device;
        }

        public SimCamera(string file)
        {
            File = file;
            Xml = SimNetwork.Description();
            foreach (KeyValuePair<string, string> value in melvomex.CameraAPI.GenICam.NodeMap.Defaults(Xml))
            {
                Store.Values[value.Key] = value.Value;
            }
            Store.Executed = name =>
            {
                if (name == "DeviceReset")
                {
                    Reset();
                }
            };
        }

        /// <summary>camera model serial MAC IP mask gateway static|dhcp|lla GEV|TTA version</summary>
        public void Read(string line, string[] f)
        {
            Line = line;
            Model = f[1];
            Serial = f[2];
            Mac = f[3];
            Ip = SimNetwork.Ip(f[4]);
            Mask = SimNetwork.Ip(f[5]);
            Gateway = SimNetwork.Ip(f[6]);
            Config = f[7];
            Interface = f[8];
            Version = f[9];
            Store.Values["DeviceFirmwareVersion"] = Version;
            Store.Values["GevCurrentIPConfigurationDHCP"] = Config == "dhcp" ? "true" : "false";
            Store.Values["GevCurrentIPConfigurationPersistentIP"] = Config == "static" ? "true" : "false";
            Store.Values["GevPersistentIPAddress"] = Ip.ToString();
            Store.Values["GevPersistentSubnetMask"] = Mask.ToString();
            Store.Values["GevPersistentDefaultGateway"] = Gateway.ToString();
        }

        /// <summary>Sets the current address as a static one, and writes it back.</summary>
        public void ForceIP(uint ip, uint mask, uint gateway)
        {
            lock (SimNetwork.Sync)
            {
                Ip = ip;
                Mask = mask;
                Gateway = gateway;
                Config = "static";
                WriteBack();
            }
        }

        /// <summary>
        /// Restarts: applies the persistent IP settings and any flashed firmware, writes them back,
        /// drops the connection and tells the connected Camera so.
        /// </summary>
        public unsafe void Reset()
        {
            Link link;
            lock (SimNetwork.Sync)
            {
                if (bool.Parse(Store.Values["GevCurrentIPConfigurationPersistentIP"]))
                {
                    Config = "static";
                    Ip = (uint)long.Parse(Store.Values["GevPersistentIPAddress"]);
                    Mask = (uint)long.Parse(Store.Values["GevPersistentSubnetMask"]);
                    Gateway = (uint)long.Parse(Store.Values["GevPersistentDefaultGateway"]);
                }
                else
                {
                    Config = bool.Parse(Store.Values["GevCurrentIPConfigurationDHCP"]) ? "dhcp" : "lla";
                }
                if (Flashed != null)
                {
                    Version = Flashed;
                    Flashed = null;
                }
                Store.Values["DeviceFirmwareVersion"] = Version;
                WriteBack();
                link = Link;
                Link = null;
            }
            if (link != null)
            {
                link.Camera = null;
                link.Started = false;
                if (link.EventCallback != IntPtr.Zero)
                {
                    Marshal.GetDelegateForFunctionPointer<DeviceEventCallbackHandler_impl>(link.EventCallback)(SeverityLevel.SL_WARNING, DeviceEvent.NVT_DEVICE_DISCONNECTED, NativeBlock.Str("Device restarted: " + Serial), link.EventParam.ToPointer());
                }
            }
        }

        private void WriteBack()
        {
            string[] lines = System.IO.File.ReadAllLines(File);
            for (int i = 0; i < lines.Length; i++)
            {
                string[] f = lines[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length > 2 && f[0] == "camera" && f[2] == Serial)
                {
                    lines[i] = Line = string.Join(" ", "camera", Model, Serial, Mac, SimNetwork.Ip(Ip), SimNetwork.Ip(Mask), SimNetwork.Ip(Gateway), Config, Interface, Version);
                }
            }
            System.IO.File.WriteAllLines(File, lines);
            SimNetwork.Serve(this);
        }
    }

    /// <summary>The state of one Camera object: the camera it is connected to, acquisition, callbacks.</summary>
    internal class Link
    {
        public SimCamera Camera;
        public bool Started;
        public int Run, Frames;
        public IntPtr ImageCallback, ImageParam, EventCallback, EventParam;

        internal static unsafe Link Of(melvomex.CameraAPI.Camera* camera)
        {
            Link link = NativeBlock.Get<Link>(camera);
            if (link == null)
            {
                NativeBlock.Attach(camera, link = new Link());
            }
            return link;
        }
    }
}
