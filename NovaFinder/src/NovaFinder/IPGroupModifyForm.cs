/*
 * Copies the caller's camera rows into its own list and checks the typed IP setting on each edit.
 * On OK it applies the setting to each camera in turn on a worker task. Static IP gives the first
 * row the typed address and each later row the next address. A serial number starting "I3" or "I4"
 * selects the GEVCamera path; any other uses IPCamera. Each step reports to the row's progress
 * cell through Invoke and to a log, and the device manager made in the Load handler is disposed
 * when the form closes.
 */
using melvomex;
using melvomex.CameraAPI.CLR;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using CyteRa;

namespace NovaFinder
{
    /// <summary>
    /// Sets one IP configuration on the cameras of the given rows, one camera after another. With
    /// Static IP the first row gets the typed address and each next row the next address.
    /// </summary>
    public partial class IPGroupModifyForm : Form
    {
        /// <summary>
        /// Created in the Load handler, refreshed by Update at the start of each OK run, handed to
        /// every GEVCamera, and disposed in FormClosing.
        /// </summary>
        private DeviceManager m_deviceManager;
        /// <summary>
        /// Replaced by a new Log at the start of each OK run; the worker loop and ModifyFailed both
        /// write to it.
        /// </summary>
        private Log m_log;
        private CustomUserControl m_customUserControl = new CustomUserControl();

        /// <summary>
        /// Only sub-items 1, 2 and 6 of these rows are read, so each must have at least seven
        /// sub-items or the indexer throws.
        /// </summary>
        private List<ListViewItem> listViewItems;

        /// <summary>
        /// Shown as the back colour of a row's index cell by UpdateDeviceListViewProgress.
        /// </summary>
        private readonly Color inProgressColor = Color.Orange;
        private readonly Color failedColor = Color.IndianRed;
        private readonly Color successColor = Color.LightGreen;

        public IPGroupModifyForm(List<ListViewItem> _listViewItems)
        {
            InitializeComponent();

            listViewItems = _listViewItems;
        }

        private void IPGroupModifyForm_Load(object sender, EventArgs e)
        {
            m_deviceManager = new DeviceManager();

            // Columns: a 1-based index, then source sub-items 1, 2 and 6, then an empty progress
            // cell.
            foreach (var item in listViewItems)
            {
                deviceListView.Items.Add(new ListViewItem(new[] { (deviceListView.Items.Count + 1).ToString(),
                                                                  item.SubItems[1].Text,
                                                                  item.SubItems[2].Text,
                                                                  item.SubItems[6].Text,
                                                                  "" }));
            }

            // The form can grow to the primary screen's height but never wider than its size at
            // load.
            var desktopSize = Screen.PrimaryScreen.Bounds.Height;
            MaximumSize = new Size(this.Size.Width, desktopSize);
        }

        /// <summary>
        /// Runs on every change of the mode or of a text box. A box that holds no dotted IPv4
        /// address turns red, the first rule broken is shown in the status label, and OK is
        /// enabled only when none is. DHCP needs no values.
        /// </summary>
        private void IPSetting_Changed(object sender, EventArgs e)
        {
            // Keeps the first rule broken: address form, then mask, then gateway, then address
            // range.
            IP_Configure.NovaFinderErrorType error = IP_Configure.NovaFinderErrorType.ERROR_OK;
            bool isStaticIP = radioButtonStaticIP.Checked;
            NTextBox[] boxes = { nTextBoxIPAddress, nTextBoxSubnetMask, nTextBoxGateway };
            uint[] values = new uint[boxes.Length];
            NTextBox errorBox = null;

            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Enabled = isStaticIP;
                // On a failed parse values[i] may hold a partial result, but the values are used
                // below only when all three boxes parsed.
                bool isIPv4 = IPToUInt32(boxes[i].Text, out values[i]) == IP_Configure.NovaFinderErrorType.ERROR_OK;
                // Under DHCP the boxes are disabled and ignored, so they stay black even when
                // their text is not an address.
                m_customUserControl.UpdateNTextBoxForeColor(boxes[i], isIPv4 || !isStaticIP ? Color.Black : Color.Red);
                if (!isIPv4 && error == IP_Configure.NovaFinderErrorType.ERROR_OK)
                {
                    error = IP_Configure.NovaFinderErrorType.ERROR_INVALID_IPv4_FORM;
                }
            }

            uint ip = values[0], mask = values[1], gateway = values[2];
            // The last camera gets the typed address plus the number of rows after the first.
            long lastIP = (long)ip + deviceListView.Items.Count - 1;
            if (!isStaticIP)
            {
                error = IP_Configure.NovaFinderErrorType.ERROR_OK;
            }
            else if (error == IP_Configure.NovaFinderErrorType.ERROR_OK)
            {
                // Contiguous ones then zeros: the zeros below the ones, plus one, share no bit
                // with them.
                if ((~mask & (~mask + 1)) != 0)
                {
                    error = IP_Configure.NovaFinderErrorType.ERROR_INVALID_SUBNET;
                    errorBox = nTextBoxSubnetMask;
                }
                else if ((gateway & mask) != (ip & mask))
                {
                    error = IP_Configure.NovaFinderErrorType.ERROR_INVALID_GATEWAY;
                    errorBox = nTextBoxGateway;
                }
                // Neither the network nor the broadcast address, for the first and the last
                // camera.
                else if ((ip & ~mask) == 0 || (ip | mask) == uint.MaxValue || (lastIP & mask) != (ip & mask) || (lastIP | mask) == uint.MaxValue)
                {
                    error = IP_Configure.NovaFinderErrorType.ERROR_INVALID_IP;
                    errorBox = nTextBoxIPAddress;
                }
            }

            if (errorBox != null)
            {
                // Set after the loop, which may have painted this box black because its text
                // parsed.
                m_customUserControl.UpdateNTextBoxForeColor(errorBox, Color.Red);
            }
            m_customUserControl.UpdateLabelColor(labelStatus, Color.Red);
            // An empty label means every rule holds; the colour is set to red either way.
            m_customUserControl.UpdateLabelText(labelStatus, error == IP_Configure.NovaFinderErrorType.ERROR_OK ? "" : Log.ToDescription(error));
            m_customUserControl.UpdateBtnEnabled(btnOK, error == IP_Configure.NovaFinderErrorType.ERROR_OK);
        }

        /// <summary>
        /// "a.b.c.d" with four decimal bytes becomes a << 24 | b << 16 | c << 8 | d.
        /// </summary>
        private IP_Configure.NovaFinderErrorType IPToUInt32(string ipAddress, out uint value)
        {
            value = 0;
            string[] parts = ipAddress.Split('.');
            if (parts.Length != 4)
            {
                return IP_Configure.NovaFinderErrorType.ERROR_IP_TO_UINT32_FAILED;
            }
            foreach (string part in parts)
            {
                // NumberStyles.None takes digits only, so a sign, space, empty part or value past
                // 255 fails; "010" reads as 10.
                if (!byte.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out byte b))
                {
                    return IP_Configure.NovaFinderErrorType.ERROR_IP_TO_UINT32_FAILED;
                }
                // Each part shifts the earlier ones up a byte, so the first part ends in the top
                // byte.
                value = value << 8 | b;
            }
            return IP_Configure.NovaFinderErrorType.ERROR_OK;
        }

        /// <summary>
        /// Fails for a value past 255.255.255.255, the address after the last one.
        /// </summary>
        private IP_Configure.NovaFinderErrorType UInt32ToIP(long value, out string ipAddress)
        {
            ipAddress = null;
            if (value < 0 || uint.MaxValue < value)
            {
                return IP_Configure.NovaFinderErrorType.ERROR_UINT32_TO_IP_FAILED;
            }
            // Example: 3232235530 gives 192.168.0.10.
            ipAddress = $"{value >> 24 & 255}.{value >> 16 & 255}.{value >> 8 & 255}.{value & 255}";
            return IP_Configure.NovaFinderErrorType.ERROR_OK;
        }

        private async void btnOK_Click(object sender, EventArgs e)
        {
            // The buttons stay disabled, and ControlBox is off, so the dialog can't be closed or
            // restarted while cameras are being changed.
            AllBtnEnable(false);

            // All control values are read before the worker starts; the worker reaches controls
            // only through Invoke.
            bool isStaticIP = radioButtonStaticIP.Checked;
            string ipAddress = nTextBoxIPAddress.Text;
            string subnetMask = nTextBoxSubnetMask.Text;
            string gateway = nTextBoxGateway.Text;
            // Serial number and current address of each row, read here on the UI thread.
            string[][] rows = deviceListView.Items.Cast<ListViewItem>().Select(i => new[] { i.SubItems[2].Text, i.SubItems[3].Text }).ToArray();
            // Entries start false, so a row skipped by the continue below counts as failed.
            bool[] result = new bool[rows.Length];

            // Awaiting keeps the form responsive, and the summary below runs back on the UI thread
            // after the last camera.
            await Task.Run(() =>
            {
                m_log = new Log(LogType.IPModify);
                m_deviceManager.Update();

                for (int index = 0; index < rows.Length; index++)
                {
                    string serialNumber = rows[index][0];
                    m_log.WriteLog(serialNumber, "IP modify start");

                    // Row n gets the typed address plus n. A failed conversion fails this camera.
                    string newIP = null;
                    var error = IP_Configure.NovaFinderErrorType.ERROR_OK;
                    if (isStaticIP)
                    {
                        // Parsed again for every row; validation already proved it parses, so the
                        // sum below is what can fail.
                        error = IPToUInt32(ipAddress, out uint firstIP);
                        if (error == IP_Configure.NovaFinderErrorType.ERROR_OK)
                        {
                            error = UInt32ToIP((long)firstIP + index, out newIP);
                        }
                        // newIP is written as empty in this line when the conversion failed.
                        m_log.WriteLog(serialNumber, $"Static IP {newIP} {subnetMask} {gateway}");
                    }
                    if (error != IP_Configure.NovaFinderErrorType.ERROR_OK)
                    {
                        ModifyFailed(index, serialNumber, error);
                        continue;
                    }

                    // Column 2 is the Serial Number column. "I3" and "I4" cameras go through the
                    // GEV path, as in the firmware update; any other through the command port.
                    if (serialNumber.StartsWith("I3") || serialNumber.StartsWith("I4"))
                    {
                        // The row's current address is used to connect; the new values travel as
                        // text and are converted again inside.
                        result[index] = DoModifyIPGev(index, serialNumber, rows[index][1], isStaticIP, newIP, subnetMask, gateway);
                    }
                    else
                    {
                        result[index] = DoModifyIPCamera(index, serialNumber, rows[index][1], isStaticIP, newIP, subnetMask, gateway);
                    }
                    m_log.WriteLog(serialNumber, "================== Exit modify ==================");
                }
            });

            var successCount = result.Count(r => r == true);
            var failedCount = result.Count(r => r == false);
            // All succeeded gives a tick, a mix a warning sign, none a cross; with zero rows the
            // tick shows but the result is Cancel.
            string mark = failedCount <= 0 ? "✔" : 0 < successCount ? "⚠" : "❌";
            MessageBox.Show($"{successCount} success, {failedCount} failed\nClick OK to close the window",
                            $"{mark} Task ended",
                            MessageBoxButtons.OK
                            );
            // OK when at least one camera changed, so the caller scans again; Cancel when none.
            DialogResult = 0 < successCount ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Connect, set the mode and for Static IP the three persistent values, then reset so the
        /// camera restarts with them. Each failure stops this camera with its own error.
        /// </summary>
        private bool DoModifyIPGev(int index, string serialNumber, string ipAddress, bool isStaticIP, string newIP, string subnetMask, string gateway)
        {
            // Stays null if the constructor throws, so finally skips the release.
            GEVCamera device = null;
            try
            {
                device = new GEVCamera(m_deviceManager);

                m_log.WriteLog(serialNumber, "Connect start");
                UpdateDeviceListViewProgress(index, "Connecting...", inProgressColor);
                if (device.Connect(ipAddress) != ErrorType.NVT_OK)
                {
                    return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_CONNECT);
                }

                m_log.WriteLog(serialNumber, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_OK));
                UpdateDeviceListViewProgress(index, "Modifying...", inProgressColor);
                if (isStaticIP)
                {
                    // Results are ignored because these strings passed the same parse during
                    // validation and in the worker.
                    IPToUInt32(newIP, out uint ip);
                    IPToUInt32(subnetMask, out uint mask);
                    IPToUInt32(gateway, out uint gw);
                    // The static flag is set before DHCP is cleared, and the three values are
                    // written after both; the reset is only sent when every write succeeded.
                    if (device.SetStaticIP(true) != ErrorType.NVT_OK)
                        return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_CHANGE_STATIC_IP_MODE);
                    if (device.SetDHCP(false) != ErrorType.NVT_OK)
                        return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_CHANGE_DHCP_MODE);
                    if (device.SetPersistentIPAddress(ip) != ErrorType.NVT_OK)
                        return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_SEND_IP_ADDRESS_VALUE);
                    if (device.SetPersistentSubnetMask(mask) != ErrorType.NVT_OK)
                        return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_SEND_SUBNET_MASK_VALUE);
                    if (device.SetPersistentGateway(gw) != ErrorType.NVT_OK)
                        return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_SEND_GATEWAY_VALUE);
                }
                else
                {
                    // DHCP is turned on before the persistent flag is turned off.
                    if (device.SetDHCP(true) != ErrorType.NVT_OK)
                        return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_CHANGE_DHCP_MODE);
                    if (device.SetStaticIP(false) != ErrorType.NVT_OK)
                        return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_CHANGE_STATIC_IP_MODE);
                }

                m_log.WriteLog(serialNumber, "Reset start");
                if (device.DeviceReset() != ErrorType.NVT_OK)
                {
                    return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_DEVICE_RESET);
                }

                m_log.WriteLog(serialNumber, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_OK));
                UpdateDeviceListViewProgress(index, "Success", successColor);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the GEVCamera constructor, is logged with its
                // message and reported as a generic modify failure.
                m_log.WriteLog(serialNumber, $"Error: {ex.Message}");
                return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_IP_MODIFY_FAILED);
            }
            finally
            {
                // Disconnect runs before Dispose, which releases the feature interface, camera and
                // handle; both returned ErrorType values are ignored.
                device?.Disconnect();
                device?.Dispose();
            }
        }

        /// <summary>
        /// Same steps as the GEV path, but one call sets the mode and values; exceptions are not
        /// caught here, and finally still disposes the camera.
        /// </summary>
        private bool DoModifyIPCamera(int index, string serialNumber, string ipAddress, bool isStaticIP, string newIP, string subnetMask, string gateway)
        {
            IPCamera device = new IPCamera();
            try
            {
                m_log.WriteLog(serialNumber, "Connect start");
                UpdateDeviceListViewProgress(index, "Connecting...", inProgressColor);
                if (device.Connect(ipAddress) != ErrorType.NVT_OK)
                {
                    return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_CONNECT);
                }

                m_log.WriteLog(serialNumber, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_OK));
                UpdateDeviceListViewProgress(index, "Modifying...", inProgressColor);
                // Static IP passes the new address, mask and gateway as strings in a single call;
                // DHCP takes none.
                if ((isStaticIP ? device.SetStaticIP(newIP, subnetMask, gateway) : device.SetDHCP()) != ErrorType.NVT_OK)
                {
                    return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_IP_MODIFY_FAILED);
                }

                m_log.WriteLog(serialNumber, "Reset start");
                if (device.ResetCamera() != ErrorType.NVT_OK)
                {
                    return ModifyFailed(index, serialNumber, IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_DEVICE_RESET);
                }

                m_log.WriteLog(serialNumber, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_OK));
                UpdateDeviceListViewProgress(index, "Success", successColor);
                return true;
            }
            finally
            {
                device.Dispose();
            }
        }

        /// <summary>
        /// Always returns false, so callers can return its result directly.
        /// </summary>
        private bool ModifyFailed(int index, string serialNumber, IP_Configure.NovaFinderErrorType error)
        {
            m_log.WriteLog(serialNumber, Log.ToDescription(error));
            UpdateDeviceListViewProgress(index, Log.ToDescription(error), failedColor);
            return false;
        }

        /// <summary>
        /// Called from the worker; Invoke runs the change on the UI thread, which only awaits it.
        /// </summary>
        private void UpdateDeviceListViewProgress(int index, string status, Color color)
        {
            // Invoke makes the worker wait until the row is updated: sub-item 0 is the index cell,
            // sub-item 4 the progress text.
            deviceListView.Invoke(new Action(() =>
            {
                var item = deviceListView.Items[index];
                item.SubItems[0].BackColor = color;
                item.SubItems[4].Text = status;
            }));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void IPGroupModifyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Null-conditional because the device manager is set only by the Load handler.
            m_deviceManager?.Dispose();
        }

        /// <summary>
        /// In the shown code this is only called with false; after a run the form closes instead of
        /// enabling the buttons again.
        /// </summary>
        private void AllBtnEnable(bool enble)
        {
            m_customUserControl.UpdateBtnEnabled(btnOK, enble);
            m_customUserControl.UpdateBtnEnabled(btnCancel, enble);
        }
    }
}
