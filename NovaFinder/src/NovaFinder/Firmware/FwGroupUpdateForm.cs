/*
 * Updates firmware on a batch of cameras handed in as list rows. Load copies the rows into
 * deviceListView, choosing a file marks the rows whose model matches it, and Update runs
 * InitFwUpdate on the thread pool (log, index queue, device manager refresh, firmware bytes,
 * semaphore, in that order). StartFwUpdateAsync then turns the queued row indexes into throttled
 * tasks that call DoUpdateFwGev. Worker tasks reach rows only through GetDeviceListViewItem and
 * UpdateDeviceListViewProgress, which marshal to the UI thread. The form closes itself when the
 * run ends, with Cancel only when at least one device was queued and all failed.
 */
using melvomex;
using melvomex.CameraAPI.CLR;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NovaFinder.Firmware
{
    public partial class FwGroupUpdateForm : Form
    {
        /// <summary>
        /// Created in Load and refreshed by UpdateDeviceManger before each run; every GEVCamera is
        /// built on it, and it is disposed when the form closes.
        /// </summary>
        private DeviceManager m_deviceManager;
        /// <summary>
        /// Created first in InitFwUpdate, so it exists on both the success path and the error path
        /// in btnOK_Click; all devices write to this one log.
        /// </summary>
        private Log m_log;

        /// <summary>
        /// Holds the caller's rows until Load copies them, then is cleared and reused for the
        /// deviceListView rows that match the chosen firmware, which InitQueue reads. It is the
        /// caller's list object, so the caller sees it emptied too.
        /// </summary>
        private List<ListViewItem> listViewItems;
        /// <summary>
        /// Zero-based row indexes into deviceListView, filled by InitQueue and emptied by
        /// StartFwUpdateAsync or by the error path in btnOK_Click.
        /// </summary>
        private ConcurrentQueue<int> indexQueue = new ConcurrentQueue<int>();
        /// <summary>
        /// The whole firmware file, read once by ReadFwData and handed to every concurrent
        /// DoUpdateFwGev call; dropped on close.
        /// </summary>
        private byte[] m_fwData;
        private string m_fwPath;
        /// <summary>
        /// Limits how many device updates run at once; sized by InitSemaphore.
        /// </summary>
        private SemaphoreSlim m_semaphore;

        /// <summary>
        /// selectColor marks rows matching the chosen file; the other colours track each device
        /// through connect, update and reset.
        /// </summary>
        private readonly Color defaultColor = Color.White;
        private readonly Color selectColor = Color.SkyBlue;
        private readonly Color inProgressColor = Color.Orange;
        private readonly Color failedColor = Color.IndianRed;
        private readonly Color successColor = Color.LightGreen;
        private readonly Color resetFailedColor = Color.Khaki;

        /// <summary>
        /// The rows are only stored here; Load copies them once the controls exist.
        /// </summary>
        public FwGroupUpdateForm(List<ListViewItem> _listViewItems)
        {
            InitializeComponent();

            listViewItems = _listViewItems;
        }

        private void FwGroupUpdateForm_Load(object sender, EventArgs e)
        {
            m_deviceManager = new DeviceManager();
            btnOK.Enabled = false;
            // A failed copy closes the dialog at once with Cancel.
            if (AddItemsToListView() != IP_Configure.NovaFinderErrorType.ERROR_OK)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            // Width stays at the current width; height may grow up to the primary screen's height.
            var desktopSize = Screen.PrimaryScreen.Bounds.Height;
            MaximumSize = new Size(this.Size.Width, desktopSize);

            nTextBoxSelectFirmwarePath.ReadOnly = true;
        }

        /// <summary>
        /// Builds one six-cell row per source item: a 1-based running number, source cells 1, 2, 6
        /// and 9, and an empty progress cell. Example: the third item gets "3" in cell 0, which
        /// InitQueue turns back into row index 2. An item with fewer than ten cells throws, and the
        /// whole copy reports ERROR_FAILED while rows already added stay.
        /// </summary>
        private IP_Configure.NovaFinderErrorType AddItemsToListView()
        {
            try
            {
                foreach (var item in listViewItems)
                {
                    ListViewItem newItem = new ListViewItem(new[] { (deviceListView.Items.Count + 1).ToString(),
                                                                    item.SubItems[1].Text,
                                                                    item.SubItems[2].Text,
                                                                    item.SubItems[6].Text,
                                                                    item.SubItems[9].Text,
                                                                    "" });

                    deviceListView.Items.Add(newItem);
                }
                listViewItems.Clear();

                return IP_Configure.NovaFinderErrorType.ERROR_OK;
            }
            catch
            {
                return IP_Configure.NovaFinderErrorType.ERROR_FAILED;
            }
        }

        private void btnSelectFirmware_Click(object sender, EventArgs e)
        {
            // Clearing first means a new file choice replaces the previous selection instead of
            // adding to it.
            listViewItems.Clear();

            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Melvomex Camera Firmware File (*.nfw;*.bin)|*.nfw;*.bin",
                Title = "Select Melvomex Camera Firmware File",
                Multiselect = false
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                m_fwPath = openFileDialog.FileName;
                nTextBoxSelectFirmwarePath.Text = openFileDialog.FileName;
                // Rows are matched on cell 1; rows that do not match are reset to white, so
                // highlights from an earlier file do not linger.
                foreach (ListViewItem deviceItem in deviceListView.Items)
                {
                    if (IsAvailableFw(deviceItem.SubItems[1].Text, m_fwPath) == IP_Configure.NovaFinderErrorType.ERROR_OK)
                    {
                        deviceItem.BackColor = selectColor;
                        listViewItems.Add(deviceItem);
                    }
                    else
                    {
                        deviceItem.BackColor = defaultColor;
                    }
                }
                btnOK.Enabled = 0 < listViewItems.Count;
                // A file name containing "iN2" blocks Update after the rows are marked, even when
                // some rows matched.
                if (Path.GetFileName(m_fwPath).Contains("iN2"))
                {
                    MessageBox.Show("i-Nova2 firmware update feature is not yet available", "", MessageBoxButtons.OK);
                    btnOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Matching uses substrings only: the model text must contain the short or long family
        /// name, and the file name the family marker. Example: a model containing "iN4" with file
        /// "i-Nova4_firmware_v1.2.3.nfw" gives ERROR_OK; the same model with an iN3 file gives
        /// ERROR_INVALID_FIRMWARE_FILE.
        /// </summary>
        public IP_Configure.NovaFinderErrorType IsAvailableFw(string modelName, string filePath)
        {
            string fwFileName = Path.GetFileName(filePath);

            if ((((modelName.Contains("iN2") || modelName.Contains("i-Nova2")) && fwFileName.Contains("iN2"))) ||
                ((modelName.Contains("iN3") || modelName.Contains("i-Nova3")) && fwFileName.Contains("i-Nova3_firmware_v")) ||
                ((modelName.Contains("iN4") || modelName.Contains("i-Nova4")) && fwFileName.Contains("i-Nova4_firmware_v")))
            {
                return IP_Configure.NovaFinderErrorType.ERROR_OK;
            }

            return IP_Configure.NovaFinderErrorType.ERROR_INVALID_FIRMWARE_FILE;
        }

        /// <summary>
        /// Steps run in order and stop at the first non-OK result, which is returned. The log is
        /// created before any step, so the caller can log that error; indexes queued before a later
        /// step fails stay queued until btnOK_Click drains them.
        /// </summary>
        private IP_Configure.NovaFinderErrorType InitFwUpdate()
        {
            m_log = new Log(LogType.FirmwareUpdate);

            IP_Configure.NovaFinderErrorType error;

            error = InitQueue();
            if (error != IP_Configure.NovaFinderErrorType.ERROR_OK)
            {
                return error;
            }

            error = UpdateDeviceManger();
            if (error != IP_Configure.NovaFinderErrorType.ERROR_OK)
            {
                return error;
            }

            error = ReadFwData();
            if (error != IP_Configure.NovaFinderErrorType.ERROR_OK)
            {
                return error;
            }

            error = InitSemaphore();
            if (error != IP_Configure.NovaFinderErrorType.ERROR_OK)
            {
                return error;
            }

            return IP_Configure.NovaFinderErrorType.ERROR_OK;
        }

        /// <summary>
        /// Each selected row's 1-based number cell becomes a zero-based index. A non-numeric cell
        /// throws and is reported as ERROR_QUEUE_INITIZLIZE_FAILED, leaving earlier indexes queued.
        /// </summary>
        private IP_Configure.NovaFinderErrorType InitQueue()
        {
            try
            {
                for (int index = 0; index < listViewItems.Count; index++)
                {
                    int item = Convert.ToInt32(listViewItems[index].SubItems[0].Text) - 1;
                    indexQueue.Enqueue(item);
                }
                return IP_Configure.NovaFinderErrorType.ERROR_OK;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Init queue error: {ex.Message}");
                return IP_Configure.NovaFinderErrorType.ERROR_QUEUE_INITIZLIZE_FAILED;
            }
        }

        private IP_Configure.NovaFinderErrorType UpdateDeviceManger()
        {
            // The status taken from the Update result by GetType() must equal NVT_OK; anything
            // else aborts initialisation.
            if (m_deviceManager.Update().GetType() != ErrorType.NVT_OK)
            {
                return IP_Configure.NovaFinderErrorType.ERROR_DEVICE_MANAGER_UPDATE_FAILED;
            }
            return IP_Configure.NovaFinderErrorType.ERROR_OK;
        }

        private IP_Configure.NovaFinderErrorType ReadFwData()
        {
            try
            {
                m_fwData = File.ReadAllBytes(m_fwPath);
                return IP_Configure.NovaFinderErrorType.ERROR_OK;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Read firmware data error: {ex.Message}");
                return IP_Configure.NovaFinderErrorType.ERROR_INVALID_FIRMWARE_FILE;
            }
        }

        /// <summary>
        /// Leaves two processors free with a floor of two: 8 processors give 6 slots, 4 give 2, and
        /// 2 give 0, which is raised to 2.
        /// </summary>
        private IP_Configure.NovaFinderErrorType InitSemaphore()
        {
            try
            {
                int maxConcurrency = (Environment.ProcessorCount) - 2;
                if (maxConcurrency < 2)
                {
                    maxConcurrency = 2;
                }

                m_semaphore = new SemaphoreSlim(maxConcurrency);
                return IP_Configure.NovaFinderErrorType.ERROR_OK;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Init semaphore error: {ex.Message}");
                return IP_Configure.NovaFinderErrorType.ERROR_SEMAPHORE_INITIZLIZE_FAILED;
            }
        }

        /// <summary>
        /// Started from the UI thread, so the code after each await, including the summary
        /// MessageBox and Close, resumes there. A semaphore slot is awaited before each task
        /// starts, so the loop pauses once the limit is reached.
        /// </summary>
        private async void StartFwUpdateAsync()
        {
            // One slot per queued device, all false until a task reports success.
            bool[] result = new bool[indexQueue.Count];
            try
            {
                List<Task> tasks = new List<Task>();
                while (indexQueue.TryDequeue(out int index))
                {
                    // Read after the dequeue, so the remaining count gives each task its own slot
                    // in reverse: with 3 queued, the first device writes slot 2, the next slot 1,
                    // the last slot 0.
                    var resultIndex = indexQueue.Count;
                    await m_semaphore.WaitAsync();
                    tasks.Add(Task.Run(async () =>
                    {
                        try
                        {
                            string modeName = GetDeviceListViewItem(index).SubItems[2].Text;
                            // Only rows whose cell 2 begins with I3 or I4 are updated; any other
                            // row leaves its slot false and is counted as failed.
                            if (modeName.StartsWith("I3") || modeName.StartsWith("I4"))
                            {
                                result[resultIndex] = await DoUpdateFwGev(index);
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine($"Index {index} camera Firmware update error: {ex.Message}");
                        }
                        finally
                        {
                            // Released on every path through the task, so a thrown update cannot
                            // use up the slots the loop waits for.
                            m_semaphore.Release();
                        }
                    }));
                }

                await Task.WhenAll(tasks);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Firmware update error: {ex.Message}");
            }
            finally
            {
                // Every slot is counted, including those of skipped devices and of tasks that
                // threw.
                var successCount = result.Count(r => r == true);
                var failedCount = result.Count(r => r == false);

                // Zero failures, including an empty queue, ends with OK; a mix also ends with OK
                // under a warning title; only all-failed ends with Cancel.
                if (failedCount <= 0)
                {
                    MessageBox.Show($"{successCount} success, {failedCount} failed\nClick OK to close the window",
                                    $"✔ Task ended",
                                    MessageBoxButtons.OK
                                    );
                    DialogResult = DialogResult.OK;
                }
                else if (failedCount < result.Count())
                {
                    MessageBox.Show($"{successCount} success, {failedCount} failed\nClick OK to close the window",
                                    $"⚠ Task ended",
                                    MessageBoxButtons.OK
                                    );
                    DialogResult = DialogResult.OK;
                }
                else if (failedCount == result.Count())
                {
                    MessageBox.Show($"{successCount} success, {failedCount} failed\nClick OK to close the window",
                                    $"❌ Task ended",
                                    MessageBoxButtons.OK
                                    );
                    DialogResult = DialogResult.Cancel;
                }
                // Closing raises FormClosing, which frees the firmware bytes, semaphore and device
                // manager.
                Close();
            }
        }

        /// <summary>
        /// Connects to the address in cell 3, sends the firmware bytes, pauses, then resets; cell 2
        /// labels every log line. A connect or update failure returns false; a failed reset only
        /// marks the row khaki and still returns true. After a good reset the version parsed from
        /// the file name replaces the row's version cell.
        /// </summary>
        private async Task<bool> DoUpdateFwGev(int index)
        {
            GEVCamera device = null;
            string ipAddress;
            string modelName = null;
            try
            {
                device = new GEVCamera(m_deviceManager);
                var item = GetDeviceListViewItem(index);
                ipAddress = item.SubItems[3].Text;
                modelName = item.SubItems[2].Text;


                m_log.WriteLog(modelName, "Connect start");
                UpdateDeviceListViewProgress(index, "Connecting...", inProgressColor);

                if (device.Connect(ipAddress) != ErrorType.NVT_OK)
                {
                    m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_CONNECT));
                    UpdateDeviceListViewProgress(index, "Connect Failed", failedColor);
                    return false;
                }

                m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_OK));
                m_log.WriteLog(modelName, "Firmware update start");
                UpdateDeviceListViewProgress(index, "Updating...", inProgressColor);

                if (device.UpdateFirmware(m_fwData, m_fwData.Length) != ErrorType.NVT_OK)
                {
                    m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_FIRMWARE_UPDATE_FAILED));
                    UpdateDeviceListViewProgress(index, "Fw update failed", failedColor);
                    return false;
                }

                m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_OK));
                UpdateDeviceListViewProgress(index, "Success", successColor);

                // Blocks this thread-pool thread for two seconds between the reported update
                // success and the reset request; the UI thread is not held.
                Thread.Sleep(2000);

                m_log.WriteLog(modelName, "Reset start");
                if (device.DeviceReset() != ErrorType.NVT_OK)
                {
                    m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_DEVICE_RESET));
                    UpdateDeviceListViewProgress(index, "Reset your device", resetFailedColor);
                }
                else
                {
                    string fwFileVersion;
                    string versionUpdate = null;
                    IP_Configure.NovaFinderErrorType result = GetFwFileVersion(m_fwPath, out fwFileVersion);
                    if (result == IP_Configure.NovaFinderErrorType.ERROR_OK)
                    {
                        // Example: cell 4 "1.0.0" and file version "1.2.3" log "1.0.0->1.2.3"; if
                        // parsing fails the suffix is blank and the version cell keeps its text.
                        versionUpdate = $"{item.SubItems[4].Text}->{fwFileVersion}";
                    }
                    m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_OK) + $" {versionUpdate}");
                    UpdateDeviceListViewProgress(index, "Device reset", successColor, fwFileVersion);
                }

                return true;
            }
            catch (Exception ex)
            {
                m_log.WriteLog(modelName, $"Error: {ex.Message}");
                return false;
            }
            finally
            {
                // The finally block runs on every path, so each device's log ends with this
                // separator and the camera is disconnected and disposed even after an exception.
                m_log.WriteLog(modelName, "================== Exit update ==================");
                device?.Disconnect();
                device?.Dispose();
            }
        }

        /// <summary>
        /// Same sequence as DoUpdateFwGev for an IPCamera, except UpdateFirmware takes no firmware
        /// bytes, there is no pause before reset, failures show a plain "Failed", and cleanup
        /// disposes without an explicit Disconnect.
        /// </summary>
        private async Task<bool> DoUpdateFwIpCamera(int index)
        {
            IPCamera device = null;
            string ipAddress;
            string modelName = null;
            try
            {
                device = new IPCamera();
                var item = GetDeviceListViewItem(index);
                ipAddress = item.SubItems[3].Text;
                modelName = item.SubItems[2].Text;

                m_log.WriteLog(modelName, "Connect start");
                UpdateDeviceListViewProgress(index, "Connecting...", inProgressColor);

                if (device.Connect(ipAddress) != ErrorType.NVT_OK)
                {
                    m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_CONNECT));
                    UpdateDeviceListViewProgress(index, "Failed", failedColor);
                    return false;
                }

                m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_OK));
                m_log.WriteLog(modelName, "Firmware update start");
                UpdateDeviceListViewProgress(index, "Updating...", inProgressColor);

                if (device.UpdateFirmware() != ErrorType.NVT_OK)
                {
                    m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_FIRMWARE_UPDATE_FAILED));
                    UpdateDeviceListViewProgress(index, "Failed", failedColor);
                    return false;
                }

                m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_OK));
                UpdateDeviceListViewProgress(index, "Success", successColor);

                m_log.WriteLog(modelName, "Reset start");
                if (device.ResetCamera() != ErrorType.NVT_OK)
                {
                    m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_FAILED_TO_DEVICE_RESET));
                    UpdateDeviceListViewProgress(index, "Reset your device", resetFailedColor);
                }
                else
                {
                    string fwFileVersion;
                    string versionUpdate = null;
                    IP_Configure.NovaFinderErrorType result = GetFwFileVersion(m_fwPath, out fwFileVersion);
                    if (result == IP_Configure.NovaFinderErrorType.ERROR_OK)
                    {
                        versionUpdate = $"{item.SubItems[4].Text}->{fwFileVersion}";
                    }
                    m_log.WriteLog(modelName, Log.ToDescription(IP_Configure.NovaFinderErrorType.ERROR_OK) + $" {versionUpdate}");
                    UpdateDeviceListViewProgress(index, "Device reset", successColor, fwFileVersion);
                }

                return true;
            }
            catch (Exception ex)
            {
                m_log.WriteLog(modelName, $"Error: {ex.Message}");
                return false;
            }
            finally
            {
                m_log.WriteLog(modelName, "================== Exit update ==================");
                device?.Dispose();
            }
        }

        public IP_Configure.NovaFinderErrorType GetFwFileVersion(string filePath, out string version)
        {
            string fwFileName = Path.GetFileName(filePath);
            string pattern;

            if (fwFileName.Contains("iN2"))
            {
                pattern = @"v(\d+_\d+_\d+)";
            }
            else if (fwFileName.Contains("iN3") || fwFileName.Contains("i-Nova3"))
            {
                pattern = @"v(\d+\.\d+\.\d+\.\d+)";
            }
            else if (fwFileName.Contains("iN4") || fwFileName.Contains("i-Nova4"))
            {
                pattern = @"v(\d+\.\d+\.\d+)";
            }
            else
            {
                pattern = string.Empty;
            }

            Match match = Regex.Match(fwFileName, pattern);
            if (match.Success)
            {
                version = match.Groups[1].Value;
                return IP_Configure.NovaFinderErrorType.ERROR_OK;
            }

            version = string.Empty;
            return IP_Configure.NovaFinderErrorType.ERROR_INVALID_FIRMWARE_FILE;
        }

        /// <summary>
        /// Called from worker tasks; off the UI thread it calls itself again through Invoke, where
        /// InvokeRequired is false and the row is read directly. An index outside the rows throws.
        /// </summary>
        private ListViewItem GetDeviceListViewItem(int index)
        {
            if (deviceListView.InvokeRequired)
            {
                var d = new GetDeviceListViewItemCallback(GetDeviceListViewItem);
                return (ListViewItem)this.Invoke(d, new object[] { index });
            }
            else
            {
                return deviceListView.Items[index];
            }
        }

        /// <summary>
        /// Applies the same edit on either thread; the Invoke branch blocks the worker until the UI
        /// thread has made it. Indexes outside the rows are ignored, and the version cell changes
        /// only when a non-empty firmware string is given.
        /// </summary>
        private void UpdateDeviceListViewProgress(int index, string status, Color color, string firmware = null)
        {
            if (deviceListView.InvokeRequired)
            {
                deviceListView.Invoke(new Action(() =>
                {
                    if (0 <= index && index < deviceListView.Items.Count)
                    {
                        var item = deviceListView.Items[index];
                        // The index cell's colour is the row's BackColor, so the progress colour
                        // replaces the one set at file selection.
                        item.SubItems[0].BackColor = color;
                        item.SubItems[5].Text = status;

                        if (!string.IsNullOrEmpty(firmware))
                        {
                            item.SubItems[4].Text = firmware;
                        }
                    }
                }));
            }
            else
            {
                if (0 <= index && index < deviceListView.Items.Count)
                {
                    var item = deviceListView.Items[index];
                    item.SubItems[0].BackColor = color;
                    item.SubItems[5].Text = status;

                    if (!string.IsNullOrEmpty(firmware))
                    {
                        item.SubItems[4].Text = firmware;
                    }
                }
            }
        }

        private async void btnOK_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("DO NOT TURN OFF CAMERA POWER and\nDO NOT CLOSE UPDATE UTILITY \n while update is progress",
                                "Firmware update is will be started.",
                                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Buttons stay disabled for the whole run; on success the form closes itself, so
                // only the error path re-enables them.
                AllBtnEnable(false);

                var errore = IP_Configure.NovaFinderErrorType.ERROR_FAILED;
                // Initialisation runs on the thread pool, and the handler resumes on the UI thread
                // once it has finished.
                await Task.Run(() =>
                {
                    errore = InitFwUpdate();
                });

                if (errore == IP_Configure.NovaFinderErrorType.ERROR_OK)
                {
                    // Not awaited: StartFwUpdateAsync returns at its first await and carries the
                    // run, including closing the form, on its own.
                    StartFwUpdateAsync();
                }
                else
                {
                    // Draining logs the error once per queued device and leaves the queue empty,
                    // so a retry does not queue devices twice.
                    while (indexQueue.TryDequeue(out int index))
                    {
                        string modeName = GetDeviceListViewItem(index).SubItems[2].Text;
                        m_log.WriteLog(modeName, Log.ToDescription(errore));
                    }
                    // Nothing was written to a camera, so the error is shown and the dialog can be
                    // retried or closed.
                    MessageBox.Show(Log.ToDescription(errore), "❌ Task ended", MessageBoxButtons.OK);
                    AllBtnEnable(true);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs on every close, including Cancel before any update, so the semaphore and device
        /// manager may still be unset and are null-checked.
        /// </summary>
        private void FwGroupUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_fwData = null;
            m_semaphore?.Dispose();
            m_deviceManager?.Dispose();

            GC.Collect();
        }

        /// <summary>
        /// Toggles all three buttons together so the selection cannot change and the dialog cannot
        /// be cancelled mid-run.
        /// </summary>
        private void AllBtnEnable(bool enble)
        {
            btnOK.Enabled = enble;
            btnCancel.Enabled = enble;
            btnSelectFirmware.Enabled = enble;
        }

        /// <summary>
        /// Signature Invoke needs so GetDeviceListViewItem can call itself on the UI thread.
        /// </summary>
        private delegate ListViewItem GetDeviceListViewItemCallback(int index);
    }
}
