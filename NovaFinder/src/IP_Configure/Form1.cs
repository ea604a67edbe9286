/*
 * Shows the devices found by GEVUtil in a checkable ListView and lets the user filter, sort, check
 * and act on them. A scan runs through StartUpdateDeviceList, and GEVUtil reports each device
 * through the IpUpdated event, which UpdateDeviceList applies on the UI thread. After each scan,
 * spareListViewItem keeps every row, and filtering and unsorting rebuild the view from it. The
 * first cell's back color records both the check state and the link state, and
 * UpdateButtonEnabled, Modify IP, Firmware Update and Send Force IP all pick rows by that color.
 * Load must run first, because it creates the log and subscribes to GEVUtil before the first scan.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using NovaFinder;

namespace IP_Configure
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Device scanner shared by every scan and by Send Force IP, and its events feed this
        /// form's list and log.
        /// </summary>
        readonly GEVUtil m_gevUtil = new GEVUtil();
        /// <summary>
        /// Matches UpdateDeviceList's signature so a call from a worker thread can be queued again
        /// on the UI thread.
        /// </summary>
        private delegate void UpdateDeviceListCallback(ListView listView, GEVUtil.IpUpdatedEventArgs args);
        private List<ListViewItem> spareListViewItem = new List<ListViewItem>();
        private Log m_log;

        /// <summary>
        /// Four colors mark row state: white is linked and unchecked, sky blue is linked and
        /// checked, tomato is link error and unchecked, orange red is link error and checked.
        /// </summary>
        readonly Color defaultColor = Color.White;
        readonly Color selectColor = Color.SkyBlue;
        readonly Color linkErrorColor = Color.Tomato;
        readonly Color linkErrorSelectColor = Color.OrangeRed;
        
        /// <summary>
        /// Column whose header carries the ▲/▼ mark. Column 0 is never sorted because clicking it
        /// toggles checks, so 0 also means no column is marked yet.
        /// </summary>
        private int m_sortedColumn = 0;

        public Form1()
        {
            InitializeComponent();

            // Replaces the title set in the designer with the running assembly's product version.
            string version = System.Windows.Forms.Application.ProductVersion;
            this.Text = "Nova Finder(v" + version + ")";
        }

        #region FORM FUNCTION

        private void Form1_Load(object sender, EventArgs e)
        {
            // The log is created here rather than in the constructor, so WriteSystemLog and the
            // other handlers that log are usable only after Load.
            m_log = new Log(LogType.System);
            m_log.WriteSystemLog($"================== start ==================");

            btnModifyIP.Enabled = false;
            btnFwUpdate.Enabled = false;
            comboBoxColumn.SelectedIndex = 0;   // "ALL"

            // The handlers are attached before the first scan so that devices reported during it
            // reach the list and the log.
            m_gevUtil.IpUpdated += IpUpdated;
            m_gevUtil.SystemLogWrite += WriteSystemLog;
            StartUpdateDeviceList();

            // Caps the window at the primary screen's full size, for example 1920 x 1080 on such a
            // display.
            int y = Screen.PrimaryScreen.Bounds.Height;
            int x = Screen.PrimaryScreen.Bounds.Width;
            this.MaximumSize = new Size(x, y);
        }
        
        private void IpUpdated(object sender, GEVUtil.IpUpdatedEventArgs args)
        {
            UpdateDeviceList(deviceListView, args);
        }

        private void WriteSystemLog(object sender, string msg)
        {
            m_log.WriteSystemLog(msg);
        }

        /// <summary>
        /// 장치 리스트를 update 하고 설정된 정보들을 deviceListView에 저장한다.
        /// </summary>
        private void StartUpdateDeviceList()
        {
            if (deviceListView.InvokeRequired)
            {
                // Updates are suspended for the whole scan. Invoke is needed when this runs on the
                // worker thread used by the button handlers.
                deviceListView.Invoke(new Action(deviceListView.BeginUpdate));
            }
            else
            {
                deviceListView.BeginUpdate();
            }

            // generate temporary camera list
            m_gevUtil.StartUpdateDeviceList();
            
            // spareListViewItem is the full, unfiltered and unsorted snapshot. Filtering and the
            // return to unsorted order rebuild the view from it, so it is re-taken after every
            // scan, on the UI thread that reads it.
            if (deviceListView.InvokeRequired)
            {
                deviceListView.Invoke(new Action(() =>
                {
                    deviceListView.EndUpdate();
                    spareListViewItem.Clear();
                    foreach (ListViewItem item in deviceListView.Items)
                    {
                        spareListViewItem.Add(item);
                    }
                }));
            }
            else
            {
                deviceListView.EndUpdate();
                spareListViewItem.Clear();
                foreach (ListViewItem item in deviceListView.Items)
                {
                    spareListViewItem.Add(item);
                }
            }
        }

        /// <summary>
        /// 장치 리스트를 추가하거나 제거한다.
        /// </summary>
        /// <param name="listView">장치 리스트를 저장할 ListView</param>
        /// <param name="args">연결된 장치 정보를 저장한 IpUpdateEventArgs 객체</param>
        private void UpdateDeviceList(ListView listView, GEVUtil.IpUpdatedEventArgs args)
        {
            try
            {
                // Events from the scanner can arrive off the UI thread. BeginInvoke queues this
                // same method on the UI thread and returns without waiting.
                if (listView.InvokeRequired)
                {
                    UpdateDeviceListCallback d = new UpdateDeviceListCallback(UpdateDeviceList);
                    BeginInvoke(d, new object[] { listView, args });
                }
                else if (args.added)
                {
                    // Rows are keyed by IP address through item.Name, so a second report for the
                    // same IP updates the row in place and does not add a duplicate.
                    ListViewItem item = listView.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Name == args.ipAddress);
                    if (item == null)
                    {
                        // The index is provisional (three rows give "4"). UpdateIndex renumbers
                        // every row after sorting or filtering.
                        item = new ListViewItem(new string[]
                        {
                            (listView.Items.Count + 1).ToString(),
                            args.modelName,
                            args.serialNumber,
                            args.ipconfiguration,
                            args.macAddress,
                            args.interfaceType,
                            args.ipAddress,
                            args.subnetMask,
                            args.gateway,
                            args.firmwareVersion
                        });
                        item.Name = args.ipAddress; // to modify
                        listView.Items.Add(item);
                    }
                    else
                    {
                        item.SubItems[1].Text = args.modelName;
                        item.SubItems[2].Text = args.serialNumber;
                        item.SubItems[3].Text = args.ipconfiguration;
                        item.SubItems[4].Text = args.macAddress;
                        item.SubItems[5].Text = args.interfaceType;
                        item.SubItems[6].Text = args.ipAddress;
                        item.SubItems[7].Text = args.subnetMask;
                        item.SubItems[8].Text = args.gateway;
                        item.SubItems[9].Text = args.firmwareVersion;
                    }

                    // This resets the color from link state only and drops the checked highlight.
                    // RefreshListView later reapplies it through UpdateAllItemsBackColor. In
                    // WinForms an item's BackColor is its first sub-item's BackColor, so this
                    // matches the colors set by UpdateItemBackColor.
                    item.BackColor = args.linkState ? defaultColor : linkErrorColor;
                }
                else
                {
                    // Camera 목록에 없는 index
                    listView.Items.RemoveByKey(args.ipAddress);
                }
            }
            catch (Exception e)
            {
                // Failures are written to the console only, so the row is simply not changed.
                Console.WriteLine("UpdateCameraList Error: " + e.Message);
            }
        }

        #endregion

        #region LISTVIEW FUNCTION
        
        private void deviceListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // CheckAll when index is '0'
            if (e.Column == 0)
            {
                // With any row checked, all rows are unchecked. With none checked, all rows are
                // checked. For example, 2 of 5 checked gives 0 of 5.
                CheckAllItems();
            }
            else
            {
                // Sorting moves rows, so the index column is renumbered by display position
                // afterwards.
                SortColumnClick(e.Column);
                UpdateIndex();
            }
        }

        private void CheckAllItems()
        {
            bool check = 0 < deviceListView.CheckedItems.Count;

            foreach (ListViewItem item in deviceListView.Items)
            {
                item.Checked = !check;
            }
        }

        private void SortColumnClick(int selectColumn)
        {
            // A new column always starts ascending. Its header gets ▲ and the previously sorted
            // header loses its mark.
            if (selectColumn != m_sortedColumn)
            {
                // Set the column number that is to be sorted; default to ascending.
                deviceListView.Columns[selectColumn].Text = "▲" + deviceListView.Columns[selectColumn].Text;
                deviceListView.Columns[m_sortedColumn].Text = deviceListView.Columns[m_sortedColumn].Text.Replace("▲", "").Replace("▼", "");

                deviceListView.Sorting = SortOrder.Ascending;
                deviceListView.ListViewItemSorter = new ListViewColumnSorter(selectColumn, deviceListView.Sorting);
                m_sortedColumn = selectColumn;
            }
            else
            {
                // Clicking the same column cycles ascending, descending, then unsorted, then
                // ascending again.
                switch (deviceListView.Sorting)
                {
                    case SortOrder.None:
                        deviceListView.Columns[m_sortedColumn].Text = "▲" + deviceListView.Columns[m_sortedColumn].Text;

                        deviceListView.Sorting = SortOrder.Ascending;
                        deviceListView.ListViewItemSorter = new ListViewColumnSorter(m_sortedColumn, deviceListView.Sorting);
                        break;

                    case SortOrder.Ascending:
                        deviceListView.Columns[m_sortedColumn].Text = deviceListView.Columns[m_sortedColumn].Text.Replace("▲", "▼");

                        deviceListView.Sorting = SortOrder.Descending;
                        deviceListView.ListViewItemSorter = new ListViewColumnSorter(m_sortedColumn, deviceListView.Sorting);
                        break;

                    case SortOrder.Descending:
                        deviceListView.Columns[m_sortedColumn].Text = deviceListView.Columns[m_sortedColumn].Text.Replace("▼", "");

                        deviceListView.Sorting = SortOrder.None;
                        // The unsorted order is rebuilt from the scan snapshot, and the current
                        // search filter is applied again so filtered-out rows stay hidden.
                        deviceListView.Items.Clear();

                        foreach (ListViewItem item in spareListViewItem)
                        {
                            deviceListView.Items.Add(item);
                        }
                        SearchItemInListView();
                        break;
                }
            }
        }

        private void deviceListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Each check change recolors only that row.
            UpdateItemBackColor(e.Item);

            // Posted instead of called, so the button state is recomputed after the current check
            // handling, such as the CheckAllItems loop, has finished.
            deviceListView.BeginInvoke(new Action(UpdateButtonEnabled));
        }

        #endregion

        #region BUTON CLICK EVENT

        private void btnModifyIP_Click(object sender, EventArgs e)
        {
            try
            {
                if (deviceListView.CheckedItems.Count <= 0)
                {
                    return;
                }

                // Only checked rows that are linked (sky blue) are passed on. Checked link-error
                // rows are left out.
                List<ListViewItem> ipList = new List<ListViewItem>();
                foreach (ListViewItem item in deviceListView.CheckedItems)
                {
                    if (item.BackColor == selectColor)
                    {
                        ipList.Add(item);
                    }
                }

                IPGroupModifyForm ipForm = new IPGroupModifyForm(ipList) { StartPosition = FormStartPosition.CenterParent };
                // The list is rescanned and redrawn only when the dialog returns OK. Cancel leaves
                // the view as it is.
                if (ipForm.ShowDialog() == DialogResult.OK)
                {
                    // success 
                    StartUpdateDeviceList();
                    RefreshListView();
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("Modify ip form open error: " + err.Message);
            }
        }

        private void btnFwUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (deviceListView.CheckedItems.Count <= 0)
                {
                    return;
                }

                List<ListViewItem> ipList = new List<ListViewItem>();
                foreach (ListViewItem item in deviceListView.CheckedItems)
                {
                    if (item.BackColor == selectColor)
                    {
                        ipList.Add(item);
                    }
                }

                NovaFinder.Firmware.FwGroupUpdateForm fwForm = new NovaFinder.Firmware.FwGroupUpdateForm(ipList) { StartPosition = FormStartPosition.CenterParent };
                if (fwForm.ShowDialog() == DialogResult.OK)
                {
                    // success 
                    StartUpdateDeviceList();
                    RefreshListView();
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("Fw update form open error: " + err.Message);
            }
        }

        private async void btnDeviceListUpdate_Click(object sender, EventArgs e)
        {
            m_log.WriteSystemLog($"<Update Device List> Start update device list");
            string originalText = btnUpdateDeviceList.Text;
            btnUpdateDeviceList.Text += "...";

            // All buttons stay disabled while the scan runs off the UI thread, which keeps a
            // second action from starting over it.
            SetAllBtnEnabled(false);
            // Runs the scan on a pool thread so the window keeps responding. This is why
            // StartUpdateDeviceList and UpdateDeviceList marshal to the UI thread.
            await System.Threading.Tasks.Task.Run(() => StartUpdateDeviceList());
            btnUpdateDeviceList.Text = originalText;
            RefreshListView();

            // Only this button is re-enabled directly. RefreshListView has already set the other
            // three from the checked rows.
            btnUpdateDeviceList.Enabled = true;
        }

        private async void btnSendForceIP_Click(object sender, EventArgs e)
        {
            // Collects checked rows that have a link error (orange red), the only rows Send Force
            // IP acts on.
            List<ListViewItem> list = new List<ListViewItem>();
            foreach (ListViewItem item in deviceListView.CheckedItems)
            {
                if (item.SubItems[0].BackColor == linkErrorSelectColor)
                {
                    list.Add(item);
                }
            }

            m_log.WriteSystemLog($"<Send Force IP> Start send force ip");
            string originalText = btnSendForceIP.Text;
            btnSendForceIP.Text += "...";

            SetAllBtnEnabled(false);
            await System.Threading.Tasks.Task.Run(() =>
            {
                m_gevUtil.SendForceIPs(list);
                // Waits 200 ms after sending before the rescan that shows the devices' new
                // settings.
                System.Threading.Thread.Sleep(200);
                StartUpdateDeviceList();
            });

            btnSendForceIP.Text = originalText;
            RefreshListView();

            btnUpdateDeviceList.Enabled = true;
        }

        #endregion

        #region GUI FUNCTION

        private void comboBoxColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "ALL" clears the search and restores every scanned row. Other choices only enable
            // the search box, and filtering waits for Search or Enter.
            bool isAll = comboBoxColumn.SelectedIndex == 0;
            if (isAll)
            {
                // Reset all contents
                textBoxSearch.Text = "";
                deviceListView.Items.Clear();
                foreach (ListViewItem item in spareListViewItem)
                {
                    deviceListView.Items.Add(item);
                }

                UpdateButtonEnabled();
                UpdateIndex();
            }

            // With "ALL" selected a search has no column to match, so the search controls are
            // disabled.
            textBoxSearch.Enabled = !isAll;
            btnSearch.Enabled = !isAll;
        }

        private void textBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the box runs the same path as clicking Search.
                btnSearch_Click(null, null);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchItemInListView();

            UpdateButtonEnabled();
            UpdateIndex();
        }

        #endregion

        #region UPDATE LISTVIEW FUNCTION

        private void RefreshListView()
        {
            // The filter runs first so that recoloring, button state and numbering apply to the
            // rows actually shown.
            SearchItemInListView();

            UpdateAllItemsBackColor();
            UpdateButtonEnabled();
            UpdateIndex();
        }

        private void SearchItemInListView()
        {
            // The combo text is matched to a column header with the sort arrows removed, so "IP
            // Address" finds column 6 even when it reads "▲IP Address".
            string columnHeaderText = comboBoxColumn.SelectedItem.ToString();

            ColumnHeader column = deviceListView.Columns.Cast<ColumnHeader>().FirstOrDefault(x => x.Text.Replace("▲", "").Replace("▼", "") == columnHeaderText);
            int columnIndex = deviceListView.Columns.IndexOf(column);

            // "ALL" matches no header and yields −1, which is mapped to 0 and means no filtering:
            // the view is left unchanged.
            columnIndex = columnIndex == -1 ? 0 : columnIndex;
            if (0 != columnIndex)
            {
                List<ListViewItem> serachList = new List<ListViewItem>();
                foreach (ListViewItem item in spareListViewItem)
                {
                    // The match is a case-sensitive substring test over the full snapshot. For
                    // example, "192.168" keeps any row whose IP contains it, and empty text keeps
                    // every row.
                    if (item.SubItems[columnIndex].Text.Contains(textBoxSearch.Text))
                    {
                        serachList.Add(item);
                    }
                }

                deviceListView.Items.Clear();
                foreach (ListViewItem item in serachList)
                {
                    deviceListView.Items.Add(item);
                }
            }
        }

        private void UpdateItemBackColor(ListViewItem item)
        {
            // A row in either link-error color stays in the error pair, and any other row uses the
            // normal pair. The check state picks the lighter or darker color of the pair.
            if (item.SubItems[0].BackColor == linkErrorColor || item.SubItems[0].BackColor == linkErrorSelectColor)
            {
                item.SubItems[0].BackColor = item.Checked ? linkErrorSelectColor : linkErrorColor;
            }
            else
            {
                item.SubItems[0].BackColor = item.Checked ? selectColor : defaultColor;
            }
        }

        private void UpdateAllItemsBackColor()
        {
            foreach (ListViewItem item in deviceListView.Items)
            {
                UpdateItemBackColor(item);
            }
        }

        private void UpdateButtonEnabled()
        {
            bool isModifyButtonEnable = false;
            bool isSendForceButtonEnable = false;

            // Modify IP and Firmware Update need at least one checked linked row. Send Force IP
            // needs at least one checked link-error row. A mixed selection enables all three.
            if (0 < deviceListView.CheckedItems.Count)
            {
                foreach (ListViewItem item in deviceListView.CheckedItems)
                {
                    // modify && fw update
                    if (item.BackColor == selectColor)
                    {
                        isModifyButtonEnable = true;
                    }

                    // send force button
                    if (item.BackColor == linkErrorSelectColor)
                    {
                        isSendForceButtonEnable = true;
                    }
                }
            }

            btnModifyIP.Enabled = isModifyButtonEnable;
            btnFwUpdate.Enabled = isModifyButtonEnable;
            btnSendForceIP.Enabled = isSendForceButtonEnable;
        }

        private void UpdateIndex()
        {
            // Numbers the rows 1..n in display order, so after a filter that keeps 3 rows they
            // read 1, 2, 3 whatever their scan order.
            for (int i = 0; i < deviceListView.Items.Count; i++)
            {
                deviceListView.Items[i].SubItems[0].Text = (i + 1).ToString();
            }
        }

        #endregion

        #region GUI FUNCTION

        private void SetAllBtnEnabled(bool enable)
        {
            // Used only with false around long operations. Each caller restores the buttons
            // afterwards, partly through UpdateButtonEnabled.
            btnUpdateDeviceList.Enabled = enable;
            btnModifyIP.Enabled = enable;
            btnFwUpdate.Enabled = enable;
            btnSendForceIP.Enabled = enable;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Marks the end of the session in the same system log that Load opened with its start
            // line.
            m_log.WriteSystemLog($"================== Exit ==================");
        }

        #endregion
    }
}
