/*
 * Enumerates network cameras through a DeviceManager, reports each one's model, serial, addressing
 * and link state through IpUpdated, and can push new addresses to selected cameras with force-IP.
 * A scan (UpdateGEVDeviceList, or StartUpdateDeviceList as its guarded entry point) stamps every
 * camera it reads into ipList with one shared timestamp. It then calls RemoveOldIPInList to drop
 * and announce entries that still carry an older stamp. SendForceIPs reads ipList and m_subnet,
 * both filled only by a scan, so a scan must run first. Reads and writes of ipList are serialized
 * on m_ipListLock, and progress messages go out through SystemLogWrite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using melvomex.CameraAPI.CLR;

namespace IP_Configure
{
    internal class GEVUtil
    {
        /// <summary>
        /// Raised with added=true for each camera read in a scan, and with added=false for each
        /// address dropped as stale.
        /// </summary>
        public event EventHandler<IpUpdatedEventArgs> IpUpdated;

        /// <summary>
        /// Removal events fill only ipAddress, added=false and linkState=true, and leave every
        /// other field null.
        /// </summary>
        public class IpUpdatedEventArgs : EventArgs
        {
            public readonly string modelName;
            public readonly string serialNumber;
            public readonly string ipconfiguration;
            public readonly string interfaceType;
            public readonly string ipAddress;
            public readonly string subnetMask;
            public readonly string gateway;
            public readonly string firmwareVersion;
            public readonly bool added;
            public readonly bool linkState;
            public readonly string macAddress;

            public IpUpdatedEventArgs(
                    string _modelName,
                    string _serialNumber,
                    string _ipconfiguration,
                    string _macAddress,
                    string _interfaceType,
                    string _ipAddress,
                    string _subnetMask,
                    string _gateway,
                    string _firmwareVersion,
                    bool _added,
                    bool _linkState)
            {
                modelName = _modelName;
                serialNumber = _serialNumber;
                ipconfiguration = _ipconfiguration;
                interfaceType = _interfaceType;
                ipAddress = _ipAddress;
                subnetMask = _subnetMask;
                gateway = _gateway;
                firmwareVersion = _firmwareVersion;
                added = _added;
                linkState = _linkState;
                macAddress = _macAddress;
            }
        }

        public event EventHandler<string> SystemLogWrite;
        private DeviceManager m_deviceManager = new DeviceManager();
        /// <summary>
        /// Keyed by dotted address, and holds the camera's enumeration index from the scan that
        /// last saw it and that scan's stamp. SendForceIPs passes that index to the manager, so it
        /// reflects the last enumeration.
        /// </summary>
        private Dictionary<string, Tuple<uint, DateTime>> ipList = new Dictionary<string, Tuple<uint, DateTime>>();
        private object m_ipListLock = new object();
        /// <summary>
        /// Every entry written in one scan gets this exact value, and RemoveOldIPInList treats any
        /// other value as stale.
        /// </summary>
        private DateTime m_updateTime;
        public bool isUpdating;
        /// <summary>
        /// Taken from the adapter of the last camera read without error, and used as the first
        /// three octets of force-IP candidates and of their .1 gateway.
        /// </summary>
        private Subnet m_subnet;

        public void StartUpdateDeviceList()
        {
            // A call that arrives while a scan started here is still running returns at once
            // instead of starting a second one.
            if (isUpdating == true)
            {
                return;
            }
            isUpdating = true;
            UpdateGEVDeviceList();
            isUpdating = false;            
        }

        public void RemoveOldIPInList()
        {
            lock (m_ipListLock)
            {
                // Keys are copied with ToList first, because removing from a Dictionary while
                // enumerating it throws. Events are raised while the lock is still held.
                foreach (string key in ipList.Where(pair => pair.Value.Item2 != m_updateTime).Select(pair => pair.Key).ToList())
                {
                    ipList.Remove(key);
                    IpUpdated?.Invoke(this, new IpUpdatedEventArgs(
                        _modelName: null,
                        _serialNumber: null,
                        _ipconfiguration: null,
                        _macAddress: null,
                        _interfaceType: null,
                        _ipAddress: key,
                        _subnetMask: null,
                        _gateway: null,
                        _firmwareVersion: null,
                        _added: false,
                        _linkState: true));
                }
            }
        }


        public void UpdateGEVDeviceList()
        {
            if (m_deviceManager == null) return;

            // If the manager update or the camera count fails, the method returns before
            // restamping or pruning, so ipList and subscribers keep the previous scan's state.
            var error = m_deviceManager.Update();
            if (error.GetType() != melvomex.CameraAPI.CLR.ErrorType.NVT_OK) return;

            uint numCameras;
            error = m_deviceManager.GetNumberOfCameras(out numCameras);

            if (error.GetType() != melvomex.CameraAPI.CLR.ErrorType.NVT_OK) return;

            WriteSystemLog(string.Format("<Update Device List> Number of detected cameras: {0}", numCameras));
            
            m_updateTime = DateTime.Now;
            // One info pair is reused for every index and disposed only after the loop.
            GEVCameraInfo cameraInfo = new GEVCameraInfo();
            NetworkAdapterInfo adapterInfo = new NetworkAdapterInfo();

            for (uint index = 0; index < numCameras; index++)
            {
                string modelName = null;
                string serialNumber = null;
                string ipConfiguration = null;
                string macAddress = null;
                string interfaceType = null;
                string ipAddress = null;
                string subnetMask = null;
                string gateway = null;
                string firmwareVersion = null;


                bool linkState = true;

                // A failure on one index is logged and the loop moves on. That camera's old entry
                // keeps its old stamp and is removed at the end of the scan.
                try
                {
                    m_deviceManager.GetCameraInfo(index, cameraInfo, adapterInfo);

                    modelName = cameraInfo.model_name;
                    serialNumber = cameraInfo.serial_number;
                    ipConfiguration = CheckIPConfiguration(cameraInfo.IP_config_current);
                    macAddress = ConvertMACAddressToString(cameraInfo.device_MAC_address_h, cameraInfo.device_MAC_address_l);
                    interfaceType = CheckInterfaceType(cameraInfo.reserved_3);
                    ipAddress = string.Join(".", cameraInfo.current_IP);
                    subnetMask = string.Join(".", cameraInfo.current_subnet_mask);
                    gateway = string.Join(".", cameraInfo.default_gateway);
                    firmwareVersion = cameraInfo.device_version;

                    linkState = CheckLinkState(ref cameraInfo, ref adapterInfo);

                    lock (m_ipListLock)
                    {
                        // If two cameras report the same address, the later index replaces the
                        // earlier one, but both still raise IpUpdated.
                        if (ipList.ContainsKey(ipAddress))
                            ipList.Remove(ipAddress);

                        ipList.Add(ipAddress, new Tuple<uint, DateTime>(index, m_updateTime));
                    }

                    IpUpdated?.Invoke(this, new IpUpdatedEventArgs(modelName, serialNumber, ipConfiguration, macAddress, interfaceType, ipAddress, subnetMask, gateway, firmwareVersion, true, linkState));

                    m_subnet = adapterInfo.GetSubnet(0);
                }
                catch (Exception e)
                {
                    WriteSystemLog(string.Format("<Update Device List>Failed to obtain index:{0} camera information error : {1}", index, e.Message));
                    Console.WriteLine(e.Message);
                }
            }
            cameraInfo.Dispose();
            adapterInfo.Dispose();

            // Runs after the loop, so only addresses this scan did not stamp are pruned.
            RemoveOldIPInList();
        }

        private string CheckIPConfiguration(uint IP_config_current)
        {
            // On a little-endian host the byte order is reversed. For example, 0x03000000 becomes
            // 3, which sets both the static and DHCP bits, and static wins because it is checked
            // first.
            uint convertInt32BigEndian = BitConverter.ToUInt32(BitConverter.GetBytes(IP_config_current).Reverse().ToArray(), 0);

            bool lla = (convertInt32BigEndian & 4) > 0 ? true : false;
            bool dhcp = (convertInt32BigEndian & 2) > 0 ? true : false;
            bool staticIP = (convertInt32BigEndian & 1) > 0 ? true : false;

            if (staticIP) return "Static IP";
            if (dhcp) return "DHCP";
            if (lla) return "LLA";
            return "Unknown";
        }

        private string CheckInterfaceType(uint interfaceType)
        {
            string result = "GEV";

            // Only 0xFF maps to "TTA", and every other value yields "GEV".
            if (interfaceType == 0xFF)
                result = "TTA";
            return result;
        }

        private bool CheckLinkState(ref GEVCameraInfo gevInfo, ref NetworkAdapterInfo netInfo)
        {
            for (int numSubnets = 0; numSubnets < netInfo.GetNumberOfSubnets(); numSubnets++)
            {
                int passIP = 0;

                for (int numByte = 0; numByte < 4; numByte++)
                {
                    if ((netInfo.GetSubnet(numSubnets).address[numByte] & netInfo.GetSubnet(numSubnets).mask[numByte])
                        == (gevInfo.current_IP[numByte] & gevInfo.current_subnet_mask[numByte]))
                    {
                        passIP++;
                    }
                }

                if (passIP == 4) return true;
            }

            return false;
        }

        /// <summary>
        /// The high bytes go first and the low bytes follow at offset mac_h.Length. For example, a
        /// 2-byte and a 4-byte part give "00:1A:2B:3C:4D:5E". If the parts total more than six
        /// bytes, CopyTo throws, and the caller's catch logs it.
        /// </summary>
        private string ConvertMACAddressToString(byte[] mac_h, byte[] mac_l)
        {
            byte[] mac = new byte[6];

            mac_h.CopyTo(mac, 0);
            mac_l.CopyTo(mac, mac_h.Length);

            return string.Join(":", mac.Select(b => b.ToString("X2")));
        }

        public ErrorType SendForceIPs(List<System.Windows.Forms.ListViewItem> camIpAddress)
        {
            WriteSystemLog(string.Format("<Send Force IP> Number of cameras that attempted send force ip: {0}", camIpAddress.Count()));

            // The counter is shared by all cameras and is incremented before use, so the first
            // candidate is .2 and .1 is never probed.
            int sequance_IP_Dclass = 1;
            lock (m_ipListLock)
            {
                for (int idx = 0; idx < camIpAddress.Count(); idx++)
                {
                    // A camera the last scan did not list is skipped before any candidate is tried.
                    if (!ipList.ContainsKey(camIpAddress[idx].SubItems[6].Text)) continue;

                    // Candidates stop at .254, below the subnet's broadcast address; once the
                    // counter reaches 254, any remaining cameras are skipped without being logged.
                    while (sequance_IP_Dclass < 254)
                    {
                        // For example, if .2 answers a ping, the counter moves on to .3. If .3
                        // stays silent, this camera is sent .3 and the next camera starts probing
                        // at .4.
                        sequance_IP_Dclass++;
                        string availableIP = null;

                        if (FindAvailableIP(sequance_IP_Dclass, out availableIP))
                        {
                            // Column 6 of the list row is used as the address key into ipList.
                            if (ipList.TryGetValue(camIpAddress[idx].SubItems[6].Text, out var ipInfo))
                            {
                                // Sends the enumeration index stored by the last scan, not the
                                // row's address.
                                var error = m_deviceManager.SendForceIP(ipInfo.Item1, availableIP,
                                "255.255.255.0", string.Format("{0}.{1}.{2}.1", m_subnet.address[0], m_subnet.address[1], m_subnet.address[2]));

                                if (error.GetType() == melvomex.CameraAPI.CLR.ErrorType.NVT_OK)
                                {
                                    WriteSystemLog("<Send Force IP> target camera: " + camIpAddress[idx].SubItems[2].Text + " Success");
                                }
                                else if(error.GetType() == melvomex.CameraAPI.CLR.ErrorType.NVT_ERROR_GVCP_STATUS_ACCESS_DENIED)
                                {
                                    WriteSystemLog("<Send Force IP> target camera: " + camIpAddress[idx].SubItems[2].Text + " Failed: Invalid ID, PW");
                                }
                                else
                                {
                                    WriteSystemLog("<Send Force IP> target camera: " + camIpAddress[idx].SubItems[2].Text + " Failed: " + error.ToString());
                                }
                                // Leaves the probe loop after a single attempt, whatever the
                                // result, so a refused address is still used up.
                                break;
                            }
                        }
                    }
                }
            }
            // The result is always NVT_OK, and per-camera outcomes are reported only through the
            // log.
            return melvomex.CameraAPI.CLR.ErrorType.NVT_OK;
        }

        /// <summary>
        /// Dclass 값으로 IP 할당 테스트
        /// </summary>
        public bool FindAvailableIP(int Dclass, out string availableIP)
        {
            string testIP = string.Format("{0}.{1}.{2}.{3}", m_subnet.address[0], m_subnet.address[1], m_subnet.address[2],
                Dclass.ToString());

            if (!IsIpAlreadyUsed(testIP))
            {
                availableIP = testIP;
                return true;
            }

            availableIP = null;
            return false;
        }

        private bool IsIpAlreadyUsed(string ipAddress)
        {
            try
            {
                using Ping ping = new Ping();
                // Waits up to 1000 ms, and while SendForceIPs holds m_ipListLock, a scan wanting
                // that lock waits through every probe. Any status other than Success, or a
                // PingException, counts as free, so a device that ignores echo requests looks
                // unused.
                PingReply reply = ping.Send(ipAddress, 1000);

                if (reply.Status == IPStatus.Success)
                {
                    //중복 IP 사용 불가
                    return true;
                }
                else
                {
                    return false; // IP 사용 가능
                }
            }
            catch (PingException)
            {
                return false; // IP 사용 가능
            }
        }

        public void Dispose()
        {
            // Clears IpUpdated subscribers but leaves SystemLogWrite attached.
            m_deviceManager?.Dispose();
            IpUpdated = null;
        }

        private void WriteSystemLog(string msg)
        {
            // Invoked synchronously on the caller's thread, and the message is dropped when there
            // is no subscriber.
            SystemLogWrite?.Invoke(this, msg);
        }
    }
}
