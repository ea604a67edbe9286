/*
 * Drives the real Form1 and its dialogs against a simulated camera list, pumping the WinForms
 * message loop by hand because the tests run on one thread. A WinForms timer answers every message
 * box and the file dialog the program raises, and passes each tick to onDialog while an IP-modify
 * or firmware dialog is open. Reflection helpers reach the forms' private controls and protected
 * handlers by name. Open must run before any form exists, because it sets the synchronization
 * context and starts the timer. Tests that build a dialog directly do that setup themselves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CyteRa;
using IP_Configure;
using NovaFinder;
using NovaFinder.Firmware;
using Xunit;

namespace Tests.NovaFinder
{
    /// <summary>
    /// The program's jobs on the real forms, on a temporary copy of the simulated camera list. Run
    /// inside stubs/camera-net (Send Force IP needs its free addresses). Message boxes, the file
    /// dialog and our own dialogs are answered from a WinForms timer.
    /// </summary>
    public class NovaFinderTests : IDisposable
    {
        /// <summary>
        /// Lets Get and Call find private, protected and static members as well as public ones,
        /// since the controls are private fields of the forms.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own camera list; tests
        /// rewrite the file behind cameras.FileName to change what the next scan finds.
        /// </summary>
        private readonly CameraList cameras = new CameraList();
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each instance has its own folder
        /// for firmware files; Dispose deletes it with everything in it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "nf-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Texts of the answered message boxes in the order they appeared; tests index into it,
        /// e.g. messages[0] is the first box of a run.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A WinForms timer only ticks while messages are processed, that is inside Pump,
        /// Application.DoEvents or a modal loop such as ShowDialog.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Forms already answered, so a box whose click has not closed it yet is not answered again
        /// on the next tick; the IP and firmware dialogs are never added, which is why onDialog
        /// runs on every tick.
        /// </summary>
        private readonly List<Form> handled = new List<Form>();
        // Called at every tick while our dialog is open; it acts through BeginInvoke so that a
        // dialog it opens is answered by later ticks.
        private Action<Form> onDialog;
        /// <summary>
        /// Path the file dialog is given; set before the click that opens the dialog.
        /// </summary>
        private string fileToOpen;

        public NovaFinderTests()
        {
            Directory.CreateDirectory(folder);
            // Subscribed once here and started only by Open or by a test, so tests that never
            // start it get no automatic answers.
            timer.Tick += Answer;
            // Logs of earlier tests are cleared, but only under a temporary HOME (Tests.runsettings).
            if (Logs.StartsWith(Path.GetTempPath()) && Directory.Exists(Logs))
            {
                Directory.Delete(Logs, true);
            }
        }

        /// <summary>
        /// The timer is disposed first so no tick acts on forms that are being disposed; OpenForms
        /// is copied to a list because disposing a form changes that collection.
        /// </summary>
        public void Dispose()
        {
            timer.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            cameras.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Takes a snapshot of the open forms not yet handled, because clicking a button closes a
        /// form and changes Application.OpenForms while it is being read.
        /// </summary>
        private void Answer(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !handled.Contains(f)).ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    handled.Add(form);
                    // The message text is read from a private field of the box form, so tests can
                    // assert on what the user would have seen.
                    messages.Add((string)Get(form, "msgbox_text"));
                    form.Controls.OfType<Button>().First().PerformClick();   // OK or Yes
                }
                else if (form.GetType().Name == "DialogForm")
                {
                    handled.Add(form);
                    // The empty ComboBox is taken to be the file-name box; typing fileToOpen there
                    // and clicking Open chooses that file.
                    form.Controls.Cast<Control>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = fileToOpen;
                    form.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
                else if (form is IPGroupModifyForm || form is FwGroupUpdateForm)
                {
                    // Called again on each tick until the dialog closes, so the callback keeps its
                    // own state to act only once per step.
                    onDialog?.Invoke(form);
                }
            }
        }

        private static object Get(object target, string name)
        {
            // GetField returns null for an unknown name, so a misspelled field fails here with a
            // NullReferenceException rather than later.
            return target.GetType().GetField(name, Any).GetValue(target);
        }

        private static T Get<T>(object target, string name)
        {
            return (T)Get(target, name);
        }

        private static object Call(object target, string name, params object[] args)
        {
            // GetMethod by name alone throws AmbiguousMatchException if the name is overloaded; it
            // is used for protected handlers such as OnKeyDown and OnColumnClick.
            return target.GetType().GetMethod(name, Any).Invoke(target, args);
        }

        /// <summary>
        /// Keeps the message loop running until done holds or the timeout (30 s by default) passes,
        /// with a 10 ms sleep between rounds. One last DoEvents runs after the wait, and the final
        /// assert then fails the test with "timed out" if done still does not hold.
        /// </summary>
        private static void Pump(Func<bool> done, int timeout = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
            Assert.True(done(), "timed out");
        }

        private Form1 Open()
        {
            // Work the form posts to the synchronization context then runs on this thread whenever
            // the loop is pumped; the timer starts before the form so boxes raised during start-up
            // are answered too.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            timer.Start();
            Form1 form = new Form1();
            form.Show();
            // Open returns only once the first scan has put at least one row into the list.
            Pump(() => Items(form).Count > 0);
            return form;
        }

        private static List<ListViewItem> Items(Form form)
        {
            return Get<ListView>(form, "deviceListView").Items.Cast<ListViewItem>().ToList();
        }

        private static ListViewItem Row(Form form, string serial)
        {
            // Column 2 holds the serial; SingleOrDefault gives null when the serial is missing and
            // throws if it is listed twice.
            return Items(form).SingleOrDefault(i => i.SubItems[2].Text == serial);
        }

        private static string[] Cells(ListViewItem item)
        {
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>
        /// A single DoEvents afterwards lets the handlers queued by the check changes run before
        /// the caller reads buttons or colours.
        /// </summary>
        private static void Check(Form form, params string[] serials)
        {
            foreach (string serial in serials)
            {
                Row(form, serial).Checked = true;
            }
            Application.DoEvents();
        }

        private static void Click(Form form, string button)
        {
            Get<NSolidButton>(form, button).PerformClick();
        }

        /// <summary>
        /// BeginInvoke only queues the action; it runs when the loop next processes messages, after
        /// the current tick handler has returned.
        /// </summary>
        private static void Later(Form form, Action action)
        {
            form.BeginInvoke(action);
        }

        private static void Type(Form form, string box, string text)
        {
            // Setting Text raises the control's text-changed handling at once, so validation in
            // the dialogs reacts without pumping.
            Get<Control>(form, box).Text = text;
        }

        /// <summary>
        /// Under the Personal folder; the constructor only clears it when that folder lies inside
        /// the temp path.
        /// </summary>
        private static readonly string Logs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Melvomex", "NovaFinder", "Log");

        private static string LogText(LogType type, string name)
        {
            // The folder name is the day's date followed directly by the LogType name, with no
            // separator; a missing file reads as "" so Contains asserts fail with readable output.
            string path = Path.Combine(Logs, DateTime.Now.ToString("yyyy-MM-dd") + type, name + ".log");
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        private static List<ListViewItem> Rows(params string[][] rows)
        {
            // Builds ten-column rows with model in column 1, serial in column 2 and address in
            // column 6, the columns the dialogs read; all other cells are empty.
            return rows.Select(r => new ListViewItem(new[] { "", r[0], r[1], "", "", "", r[2], "", "", "" })).ToList();
        }

        [Fact]
        public void Start_ListsEveryCameraWithItsValues_LinkErrorInItsColour_AndLogs()
        {
            Form1 form = Open();

            Assert.Equal(4, Items(form).Count);
            Assert.Equal(new[] { "2", "iN3-GC1300", "I3S0002", "DHCP", "02:4E:46:00:00:02", "GEV", "127.0.0.11", "255.255.255.0", "127.0.0.1", "1.0.0.0" }, Cells(Row(form, "I3S0002")));
            // Keeps only the configuration (index 3) and interface (index 5) cells.
            Assert.Equal(new[] { "Static IP", "TTA" }, Cells(Row(form, "I2S0004")).Where((c, i) => i == 3 || i == 5));
            // I4S0003 is the camera listed with a link error; a normal row stays white.
            Assert.Equal(Color.Tomato, Row(form, "I4S0003").BackColor);
            Assert.Equal(Color.White, Row(form, "I4S0001").BackColor);
            Assert.Contains("Number of detected cameras: 4", LogText(LogType.System, "System"));
        }

        [Fact]
        public void UpdateDeviceList_ShowsAddedChangedAndRemovedCameras_NoneTwice()
        {
            Form1 form = Open();
            string[] lines = File.ReadAllLines(cameras.FileName);
            File.WriteAllLines(cameras.FileName, lines.Where(l => !l.Contains("I2S0004")).Select(l => l.Replace("1.0.0.0", "1.0.0.7"))
                .Concat(new[] { "camera iN4-GC2000 I4S0009 02:4E:46:00:00:09 127.0.0.9 255.255.255.0 127.0.0.1 static GEV 1.0.0" }));

            Click(form, "btnUpdateDeviceList");
            // The update button is disabled while the rescan runs, so its return to enabled marks
            // the end.
            Pump(() => Get<NSolidButton>(form, "btnUpdateDeviceList").Enabled);

            // Sorting the serials makes the check independent of list order, and Row's
            // SingleOrDefault elsewhere would throw on duplicates.
            Assert.Equal(new[] { "I3S0002", "I4S0001", "I4S0003", "I4S0009" }, Items(form).Select(i => i.SubItems[2].Text).OrderBy(s => s));
            Assert.Equal("1.0.0.7", Row(form, "I3S0002").SubItems[9].Text);
            // The index column is renumbered from 1 after rows are added and removed.
            Assert.Equal(new[] { "1", "2", "3", "4" }, Items(form).Select(i => i.Text));
        }

        [Fact]
        public void Search_KeepsMatchingRowsByButtonOrEnter_AllRestores()
        {
            Form1 form = Open();
            ComboBox column = Get<ComboBox>(form, "comboBoxColumn");
            TextBox text = Get<TextBox>(form, "textBoxSearch");

            column.SelectedItem = "Serial Number";
            text.Text = "I4";
            Click(form, "btnSearch");
            Assert.Equal(new[] { "1 I4S0001", "2 I4S0003" }, Items(form).Select(i => i.Text + " " + i.SubItems[2].Text));

            column.SelectedItem = "Interface Type";
            text.Text = "TTA";
            // OnKeyDown is protected, so Return is fed through reflection; it must filter like the
            // search button.
            Call(text, "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "1 I2S0004" }, Items(form).Select(i => i.Text + " " + i.SubItems[2].Text));

            // Choosing index 0 of the column box restores every row and disables the search text
            // box.
            column.SelectedIndex = 0;
            Assert.Equal(new[] { "1", "2", "3", "4" }, Items(form).Select(i => i.Text));
            Assert.False(text.Enabled);
        }

        [Fact]
        public void Sort_HeaderCyclesAscendingDescendingUnsorted_ByAddress_IndexChecksAll()
        {
            File.AppendAllText(cameras.FileName, "camera iN4-GC2000 I4S0009 02:4E:46:00:00:09 127.0.0.9 255.255.255.0 127.0.0.1 static GEV 1.0.0\n");
            Form1 form = Open();
            ListView list = Get<ListView>(form, "deviceListView");
            // Only the last octet of each address is printed, so an order such as "30 20" means
            // the .20 camera is larger in an earlier octet.
            Func<string> order = () => string.Join(" ", Items(form).Select(i => i.SubItems[6].Text.Split('.')[3]));
            Action<int> header = c => Call(list, "OnColumnClick", new ColumnClickEventArgs(c));
            string unsorted = order();

            // Each click on the same header moves ascending to descending to unsorted; the arrow
            // in the header text shows the state.
            header(6);
            Assert.Equal("9 10 11 30 20", order());
            Assert.Equal("▲IP Address", list.Columns[6].Text);
            header(6);
            Assert.Equal("20 30 11 10 9", order());
            Assert.Equal("▼IP Address", list.Columns[6].Text);
            header(6);
            Assert.Equal(unsorted, order());
            Assert.Equal("IP Address", list.Columns[6].Text);
            // Whatever the sort, the index column is still numbered 1 to 5 from the top.
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Items(form).Select(i => i.Text));

            // The index header toggles the check of every row.
            header(0);
            Assert.All(Items(form), i => Assert.True(i.Checked));
            header(0);
            Assert.All(Items(form), i => Assert.False(i.Checked));
        }

        [Theory]
        [InlineData("I4S0001", true, false)]
        [InlineData("I4S0003", false, true)]
        public void CheckingRows_EnablesButtonsByRowKind_AndColours(string serial, bool modify, bool forceIP)
        {
            Form1 form = Open();
            Color before = Row(form, serial).BackColor;

            Check(form, serial);
            // Buttons are updated through queued work, so the test waits for both states instead
            // of reading them once.
            Pump(() => Get<NSolidButton>(form, "btnModifyIP").Enabled == modify && Get<NSolidButton>(form, "btnSendForceIP").Enabled == forceIP);
            Assert.Equal(modify, Get<NSolidButton>(form, "btnFwUpdate").Enabled);
            Assert.Equal(modify ? Color.SkyBlue : Color.OrangeRed, Row(form, serial).BackColor);

            Row(form, serial).Checked = false;
            Pump(() => !Get<NSolidButton>(form, "btnModifyIP").Enabled && !Get<NSolidButton>(form, "btnSendForceIP").Enabled);
            // Unchecking must give back the colour the row had before, white or the link-error
            // colour.
            Assert.Equal(before, Row(form, serial).BackColor);
        }

        [Fact]
        public void FirmwareUpdate_FlashesFittingCameras_ShowsProgress_ReportsAndListsNewVersion()
        {
            fileToOpen = Path.Combine(folder, "i-Nova4_firmware_v1.2.3.nfw");
            // The file name names i-Nova4 and its first line is the version "1.2.3".
            File.WriteAllText(fileToOpen, "1.2.3\nimage");
            Form1 form = Open();
            // An iN4 and an iN3 camera are checked, but only the iN4 fits this file.
            Check(form, "I4S0001", "I3S0002");
            int step = 0;
            string[] picked = null, progress = null;
            onDialog = d =>
            {
                // The pre-increment makes this branch run once: step goes from 0 to 1 and the test
                // is true.
                if (step == 0 && ++step == 1)
                {
                    Later(d, () => Click(d, "btnSelectFirmware"));
                }
                else if (step == 1 && Get<NSolidButton>(d, "btnOK").Enabled && ++step == 2)
                {
                    picked = Items(d).Select(i => i.SubItems[2].Text + " " + i.BackColor.Name).ToArray();
                    Later(d, () => Click(d, "btnOK"));
                }
                // Refreshed on every tick, so after the dialog closes it holds the last state of
                // each row.
                progress = Items(d).Select(i => i.SubItems[0].BackColor.Name + " " + i.SubItems[4].Text + " " + i.SubItems[5].Text).ToArray();
            };

            // The asserts below rely on this click returning only after the dialog has closed.
            Click(form, "btnFwUpdate");

            Assert.Equal(new[] { "I4S0001 SkyBlue", "I3S0002 White" }, picked);
            // The fitting row ends LightGreen with the new version and "Device reset"; the other
            // keeps its old version and an empty status.
            Assert.Equal(new[] { "LightGreen 1.2.3 Device reset", "White 1.0.0.0 " }, progress);
            // The first box warns before flashing; the second reports the counts.
            Assert.StartsWith("DO NOT TURN OFF", messages[0]);
            Assert.StartsWith("1 success, 0 failed", messages[1]);
            Assert.Equal("1.2.3", Row(form, "I4S0001").SubItems[9].Text);
            Assert.Equal("1.0.0.0", Row(form, "I3S0002").SubItems[9].Text);
            Assert.Contains("Success 1.0.0->1.2.3", LogText(LogType.FirmwareUpdate, "I4S0001"));
        }

        [Fact]
        public void FirmwareUpdate_FileGoneBeforeStart_SaysWhy_ButtonsBackOn()
        {
            fileToOpen = Path.Combine(folder, "i-Nova4_firmware_v1.2.3.nfw");
            File.WriteAllText(fileToOpen, "1.2.3\nimage");
            Form1 form = Open();
            Check(form, "I4S0001");
            int step = 0;
            // MaxValue keeps the third step from firing before step two has set a real deadline.
            DateTime giveUp = DateTime.MaxValue;
            bool[] enabled = null;
            onDialog = d =>
            {
                if (step == 0 && ++step == 1)
                {
                    Later(d, () => Click(d, "btnSelectFirmware"));
                }
                else if (step == 1 && Get<NSolidButton>(d, "btnOK").Enabled && ++step == 2)
                {
                    // The file disappears after it was chosen and checked but before OK starts the
                    // update.
                    File.Delete(fileToOpen);
                    giveUp = DateTime.Now.AddSeconds(10);
                    Later(d, () => Click(d, "btnOK"));
                }
                else if (step == 2 && (messages.Count == 2 || giveUp < DateTime.Now) && ++step == 3)
                {
                    enabled = new[] { "btnOK", "btnCancel", "btnSelectFirmware" }.Select(b => Get<NSolidButton>(d, b).Enabled).ToArray();
                    Later(d, d.Close);
                }
            };

            Click(form, "btnFwUpdate");

            // The first box is skipped; the only other one must name the bad file.
            Assert.Equal(new[] { "Invalid firmware file" }, messages.Skip(1));
            Assert.Equal(new[] { true, true, true }, enabled);
            // The camera keeps version 1.0.0 because nothing was flashed.
            Assert.Equal("1.0.0", Row(form, "I4S0001").SubItems[9].Text);
        }

        [Fact]
        public void FirmwareUpdate_IN2File_SaysNotYetAvailable_UpdateStaysOff()
        {
            // Form1 is not used here, so the synchronization context and timer are set up by the
            // test itself.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            timer.Start();
            fileToOpen = Path.Combine(folder, "iN2_v1_0_1.nfw");
            File.WriteAllText(fileToOpen, "1_0_1");
            using (FwGroupUpdateForm dialog = new FwGroupUpdateForm(Rows(new[] { "iN2-IP1000", "I2S0004", "127.0.0.30" })))
            {
                dialog.Show();
                Click(dialog, "btnSelectFirmware");
                // The box is answered during the click, so its text is already recorded when the
                // click returns.
                Assert.Equal("i-Nova2 firmware update feature is not yet available", messages.Single());
                Assert.False(Get<NSolidButton>(dialog, "btnOK").Enabled);
            }
        }

        [Fact]
        public void SendForceIP_MovesLinkErrorCameraToFirstFreeAddress_ListedAsNormal()
        {
            Form1 form = Open();
            Check(form, "I4S0003");
            Pump(() => Get<NSolidButton>(form, "btnSendForceIP").Enabled);

            Click(form, "btnSendForceIP");
            // The rescan after Force IP can take longer, so the wait is raised to 60 s.
            Pump(() => Get<NSolidButton>(form, "btnUpdateDeviceList").Enabled, 60000);

            Assert.Equal("127.0.0.128", Row(form, "I4S0003").SubItems[6].Text);
            Assert.Equal(Color.White, Row(form, "I4S0003").BackColor);
            Assert.Equal(4, Items(form).Count);
        }

        /// <summary>
        /// Checks the rows, then fills the dialog once: the radio button is chosen first and the
        /// three fields are typed after it. OK is clicked through Later so the tick returns before
        /// the result box appears.
        /// </summary>
        private void ModifyIP(Form1 form, bool staticIP, string ip, string mask, string gateway, params string[] serials)
        {
            Check(form, serials);
            bool clicked = false;
            onDialog = d =>
            {
                if (!clicked)
                {
                    clicked = true;
                    Get<RadioButton>(d, staticIP ? "radioButtonStaticIP" : "radioButtonDHCP").Checked = true;
                    Type(d, "nTextBoxIPAddress", ip);
                    Type(d, "nTextBoxSubnetMask", mask);
                    Type(d, "nTextBoxGateway", gateway);
                    Later(d, () => Click(d, "btnOK"));
                }
            };
            Click(form, "btnModifyIP");
        }

        [Fact]
        public void ModifyIP_StaticIP_GivesGroupConsecutiveAddresses_ListedAfterRescan()
        {
            Form1 form = Open();

            // The group starts at .41, so the two checked cameras get .41 and .42 in list order.
            ModifyIP(form, true, "127.0.0.41", "255.255.255.0", "127.0.0.1", "I4S0001", "I3S0002");

            // The full text is compared, including the line break before the closing hint.
            Assert.Equal("2 success, 0 failed\nClick OK to close the window", messages.Single());
            Assert.Equal(new[] { "Static IP", "127.0.0.41", "255.255.255.0", "127.0.0.1" }, Cells(Row(form, "I4S0001")).Where((c, i) => i == 3 || i == 6 || i == 7 || i == 8));
            Assert.Equal(new[] { "Static IP", "127.0.0.42" }, Cells(Row(form, "I3S0002")).Where((c, i) => i == 3 || i == 6));
            Assert.Equal(4, Items(form).Count);
            Assert.Contains("Success", LogText(LogType.IPModify, "I3S0002"));
        }

        [Theory]
        [InlineData("I4S0001", false, null, "DHCP")]
        [InlineData("I2S0004", true, "127.0.0.50", "Static IP")]
        [InlineData("I2S0004", false, null, "DHCP")]
        public void ModifyIP_DHCPAndCommandPortCamera_Applied(string serial, bool staticIP, string ip, string configuration)
        {
            Form1 form = Open();

            ModifyIP(form, staticIP, ip ?? "", "255.255.255.0", "127.0.0.1", serial);

            Assert.StartsWith("1 success, 0 failed", messages.Single());
            Assert.Equal(configuration, Row(form, serial).SubItems[3].Text);
            if (ip != null)
            {
                Assert.Equal(ip, Row(form, serial).SubItems[6].Text);
            }
        }

        [Theory]
        [InlineData("127.0.0.41", "255.255.255.0", "127.0.0.1", null, "")]
        [InlineData("127.0.0.41", "255.255.0.255", "127.0.0.1", "nTextBoxSubnetMask", "Invalid subnet mask")]
        [InlineData("127.0.0.41", "255.255.255.0", "127.0.1.1", "nTextBoxGateway", "Invalid gateway")]
        [InlineData("127.0.0.0", "255.255.255.0", "127.0.0.1", "nTextBoxIPAddress", "Invalid ip address")]
        [InlineData("127.0.0.255", "255.255.255.0", "127.0.0.1", "nTextBoxIPAddress", "Invalid ip address")]
        [InlineData("127.0.0.254", "255.255.255.0", "127.0.0.1", "nTextBoxIPAddress", "Invalid ip address")]
        [InlineData("127.0.0.256", "255.255.255.0", "127.0.0.1", "nTextBoxIPAddress", "Invalid IPv4 form")]
        [InlineData("127.0.0.41", "255.255.255", "127.0.0.1", "nTextBoxSubnetMask", "Invalid IPv4 form")]
        [InlineData("127.0.0.41", "255.255.255.0", "127.0.0.x", "nTextBoxGateway", "Invalid IPv4 form")]
        public void ModifyIP_Validation_RedFieldAndMessage_OKOnlyWhenAllHolds(string ip, string mask, string gateway, string red, string message)
        {
            // No timer is started, because no box is expected while typing.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Two cameras: the second gets the next address, so .254 leaves it on the broadcast.
            using (IPGroupModifyForm dialog = new IPGroupModifyForm(Rows(new[] { "iN4-GC2000", "I4S0001", "127.0.0.10" }, new[] { "iN3-GC1300", "I3S0002", "127.0.0.11" })))
            {
                dialog.Show();
                Type(dialog, "nTextBoxIPAddress", ip);
                Type(dialog, "nTextBoxSubnetMask", mask);
                Type(dialog, "nTextBoxGateway", gateway);

                Assert.Equal(red == null, Get<NSolidButton>(dialog, "btnOK").Enabled);
                Assert.Equal(message, Get<Label>(dialog, "labelStatus").Text);
                // The label stays red even when it shows no text.
                Assert.Equal(Color.Red, Get<Label>(dialog, "labelStatus").ForeColor);
                foreach (string box in new[] { "nTextBoxIPAddress", "nTextBoxSubnetMask", "nTextBoxGateway" })
                {
                    Assert.Equal(box == red ? Color.Red : Color.Black, Get<NTextBox>(dialog, box).ForeColor);
                }

                // Switching to DHCP enables OK and clears the status whatever the three fields
                // still hold.
                Get<RadioButton>(dialog, "radioButtonDHCP").Checked = true;
                Assert.True(Get<NSolidButton>(dialog, "btnOK").Enabled);
                Assert.Equal("", Get<Label>(dialog, "labelStatus").Text);
            }
        }

        [Theory]
        [InlineData("I4S0099")]
        [InlineData("I2S0099")]
        public void ModifyIP_UnreachableCamera_FailsToConnect_Cancel(string serial)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            timer.Start();
            string[] progress = null;
            using (IPGroupModifyForm dialog = new IPGroupModifyForm(Rows(new[] { "iN4-GC2000", serial, "127.0.0.99" })))
            {
                bool clicked = false;
                onDialog = d =>
                {
                    // The assignment inside the condition sets the flag and is true, so the fields
                    // are filled only on the first tick.
                    if (!clicked && (clicked = true))
                    {
                        Type(d, "nTextBoxIPAddress", "127.0.0.41");
                        Type(d, "nTextBoxSubnetMask", "255.255.255.0");
                        Type(d, "nTextBoxGateway", "127.0.0.1");
                        Later(d, () => Click(d, "btnOK"));
                    }
                    progress = Items(d).Select(i => i.SubItems[0].BackColor.Name + " " + i.SubItems[4].Text).ToArray();
                };

                // A run where every camera fails ends with Cancel.
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
            }
            Assert.StartsWith("0 success, 1 failed", messages.Single());
            Assert.Equal(new[] { "IndianRed Failed to connect" }, progress);
            Assert.Contains("Failed to connect", LogText(LogType.IPModify, serial));
        }
    }
}
