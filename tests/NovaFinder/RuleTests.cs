/*
 * Checks the rules beneath the forms without a message loop: how a scan over a CameraList
 * describes each camera, where Send Force IP puts a camera, how configuration bits read, how
 * ListViewColumnSorter compares, which firmware file fits which model and what version it names,
 * and how Log.ToDescription names values. Private members are reached through reflection, and
 * forms are built but never shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IP_Configure;
using NovaFinder;
using NovaFinder.Firmware;
using Xunit;

namespace Tests.NovaFinder
{
    /// <summary>
    /// The rules the jobs rest on: how a scanned camera is described, the address order of the
    /// list, which firmware file fits which model and what version it names, and the error texts.
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData("static", "GEV", "127.0.0.10", "255.255.255.0", "Static IP", "GEV", true)]
        [InlineData("dhcp", "TTA", "127.0.1.10", "255.255.255.0", "DHCP", "TTA", false)]
        [InlineData("lla", "GEV", "127.0.1.10", "255.255.0.0", "LLA", "GEV", true)]
        public void Scan_DescribesConfigurationInterfaceMacAndLink(string config, string kind, string ip, string mask, string configText, string kindText, bool linked)
        {
            List<GEVUtil.IpUpdatedEventArgs> found = new List<GEVUtil.IpUpdatedEventArgs>();
            using (new CameraList("adapter lo 127.0.0.1 255.255.255.0",
                $"camera iN4-GC2000 I4S0001 02:4E:46:0A:0B:FC {ip} {mask} 127.0.0.1 {config} {kind} 1.0.0"))
            {
                GEVUtil util = new GEVUtil();
                util.IpUpdated += (s, e) => found.Add(e);

                // The asserts read found after Dispose, so the scan's events must all have been
                // raised by then.
                util.StartUpdateDeviceList();
                util.Dispose();
            }

            GEVUtil.IpUpdatedEventArgs camera = Assert.Single(found);
            Assert.Equal(new object[] { configText, kindText, "02:4E:46:0A:0B:FC", ip, linked },
                         new object[] { camera.ipconfiguration, camera.interfaceType, camera.macAddress, camera.ipAddress, camera.linkState });
        }

        [Fact]
        public void SendForceIPs_SkipsCameraTheScanDidNotList_NextGetsFirstFreeAddress()
        {
            using (CameraList cameras = new CameraList())
            {
                GEVUtil util = new GEVUtil();
                util.StartUpdateDeviceList();

                // I4S0099 was not found by the scan and is skipped, so I4S0003 still gets the
                // first free address.
                util.SendForceIPs(new List<ListViewItem> { new ListViewItem(new[] { "", "", "I4S0099", "", "", "", "127.0.0.99" }),
                                                           new ListViewItem(new[] { "", "", "I4S0003", "", "", "", "127.0.1.20" }) });
                util.Dispose();

                // The result is read from the camera file, where the serial, MAC and new address
                // stand together.
                Assert.Contains(" I4S0003 02:4E:46:00:00:03 127.0.0.128 ", File.ReadAllText(cameras.FileName));
            }
        }

        [Theory]
        [InlineData(0x01000000u, "Static IP")]
        [InlineData(0x03000000u, "Static IP")]
        [InlineData(0x06000000u, "DHCP")]
        [InlineData(0x00000000u, "Unknown")]
        public void IPConfiguration_StaticBeforeDHCPBeforeLLA(uint current, string text)
        {
            MethodInfo check = typeof(GEVUtil).GetMethod("CheckIPConfiguration", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(text, check.Invoke(new GEVUtil(), new object[] { current }));
        }

        [Theory]
        [InlineData(6, SortOrder.Ascending, -1)]
        [InlineData(6, SortOrder.Descending, 1)]
        [InlineData(2, SortOrder.Ascending, 1)]
        public void ColumnSorter_AddressColumnsByNumber_OthersByText(int column, SortOrder order, int sign)
        {
            ListViewItem nine = new ListViewItem(new[] { "", "", "127.0.0.9", "", "", "", "127.0.0.9" });
            ListViewItem ten = new ListViewItem(new[] { "", "", "127.0.0.10", "", "", "", "127.0.0.10" });
            Assert.Equal(sign, Math.Sign(new ListViewColumnSorter(column, order).Compare(nine, ten)));
        }

        [Theory]
        [InlineData("iN4-GC2000", "i-Nova4_firmware_v1.2.3.nfw", NovaFinderErrorType.ERROR_OK)]
        [InlineData("i-Nova3 GC", "i-Nova3_firmware_v1.0.0.1.bin", NovaFinderErrorType.ERROR_OK)]
        [InlineData("iN2-IP1000", "iN2_v1_0_1.nfw", NovaFinderErrorType.ERROR_OK)]
        [InlineData("iN3-GC1300", "i-Nova4_firmware_v1.2.3.nfw", NovaFinderErrorType.ERROR_INVALID_FIRMWARE_FILE)]
        [InlineData("iN4-GC2000", "iN4_v1.2.3.nfw", NovaFinderErrorType.ERROR_INVALID_FIRMWARE_FILE)]
        public void IsAvailableFw_MatchesModelToFileName(string model, string file, NovaFinderErrorType result)
        {
            Assert.Equal(result, new FwGroupUpdateForm(new List<ListViewItem>()).IsAvailableFw(model, "/fw/" + file));
        }

        [Theory]
        [InlineData("iN2_v1_0_1.nfw", NovaFinderErrorType.ERROR_OK, "1_0_1")]
        [InlineData("i-Nova3_firmware_v1.0.0.7.nfw", NovaFinderErrorType.ERROR_OK, "1.0.0.7")]
        [InlineData("i-Nova4_firmware_v1.2.3.nfw", NovaFinderErrorType.ERROR_OK, "1.2.3")]
        [InlineData("iN4_firmware.nfw", NovaFinderErrorType.ERROR_INVALID_FIRMWARE_FILE, "")]
        public void GetFwFileVersion_ReadsVersionInModelsForm(string file, NovaFinderErrorType result, string version)
        {
            Assert.Equal(result, new FwGroupUpdateForm(new List<ListViewItem>()).GetFwFileVersion("/fw/" + file, out string read));
            Assert.Equal(version, read);
        }

        [Theory]
        [InlineData(NovaFinderErrorType.ERROR_OK, "Success")]
        [InlineData(NovaFinderErrorType.ERROR_UINT32_TO_IP_FAILED, "Error converting value")]
        [InlineData(NovaFinderErrorType.ERROR_FAILED_TO_CHANGE_STATIC_IP_MODE, "Failed to change static ip mode")]
        [InlineData(LogType.IPModify, "IPModify")]
        public void ToDescription_GivesDescriptionOrName(object value, string text)
        {
            Assert.Equal(text, Log.ToDescription((Enum)value));
        }
    }
}
