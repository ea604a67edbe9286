/*
 * Exercises the managed GenICam feature wrappers against the camera description file. Most tests
 * open it through Load, fetch typed wrappers by feature name with GetFeature<T>, and check values,
 * limits, metadata and the error code each rejected call raises, read back through Fails.
 * Successful writes are checked against the cached value, and failed writes must leave the prior
 * value in place. Other tests walk the feature tree by native handles, measure C allocator growth
 * across repeated calls that pass strings in, and replace the loaded description. The last test
 * drives a connected camera found through a temporary camera list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using melvomex.CameraAPI.CLR;
using melvomex.CameraAPI.CLR.GenICam;
using Xunit;
using AccessMode = melvomex.CameraAPI.GenICam.AccessMode;
using FloatRepresentation = melvomex.CameraAPI.GenICam.FloatRepresentation;
using IncMode = melvomex.CameraAPI.GenICam.IncMode;
using IntRepresentation = melvomex.CameraAPI.GenICam.IntRepresentation;
using Visibility = melvomex.CameraAPI.GenICam.Visibility;

namespace Tests.CameraApi
{
    /// <summary>
    /// The GenICam wrappers over the description every simulated camera reports (camera.xml beside
    /// melvomex.dll), loaded without a camera unless a test says otherwise.
    /// </summary>
    public class GenICamTests
    {
        /// <summary>
        /// Directory of the assembly that defines CameraInterface, taken from its CodeBase file URI
        /// and turned into a local path so that it works as a folder for Path.Combine.
        /// </summary>
        private static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(CameraInterface).Assembly.CodeBase).LocalPath);
        private static readonly string Xml = Path.Combine(Folder, "camera.xml");

        /// <summary>
        /// Opens the description without a camera; a nonzero return from Open fails the calling
        /// test at this point, before any feature is touched.
        /// </summary>
        private static CameraInterface Load()
        {
            CameraInterface ci = new CameraInterface();
            Assert.Equal(0, ci.Open(Xml));
            return ci;
        }

        /// <summary>
        /// Assert.Throws accepts only this exact exception type, so a derived or different
        /// exception fails the test; the returned code lets callers compare the specific failure.
        /// </summary>
        private static ErrorType Fails(Action action)
        {
            return Assert.Throws<MelvomexException>(action).errorType;
        }

        [Fact]
        public void IntegerReadsWritesAndDescribesItself()
        {
            using (CameraInterface ci = Load())
            using (IInteger width = ci.GetFeature<IInteger>("Width"))
            using (IInteger binning = ci.GetFeature<IInteger>("BinningHorizontal"))
            {
                // 1280 is the description's starting value; writing 640 and reading it back from
                // the cache shows that the write updated the cache.
                Assert.Equal(1280, width.GetValue());
                width.SetValue(640);
                Assert.Equal(640, width.GetCacheValue());
                Assert.True(width.HasMin() && width.HasMax() && width.HasInc());
                // With min 16 and increment 16, the value 640 from above is valid because 640 - 16
                // = 624 = 39 × 16.
                Assert.Equal(new long[] { 16, 2592, 16 }, new[] { width.GetMin(), width.GetMax(), width.GetInc() });
                Assert.Equal(IncMode.IM_Step, width.GetIncMode());
                Assert.Equal(IntRepresentation.IR_Linear, width.GetRepresentation());
                // GetType here is the wrapper's own method and yields the node kind as text
                // ("Integer"), not the CLR type of the wrapper.
                Assert.Equal("Integer|IInteger|ImageFormatControl|Width|Width", string.Join("|", width.GetType(), width.GetTypeName(), width.GetCategory(), width.GetFeatureName(), width.GetDisplayName()));
                Assert.StartsWith("Width of the image provided", width.GetToolTip());
                Assert.Contains("TLParamsLocked", width.GetDescription());
                Assert.Equal("16", width.GetElement("Inc"));
                // Elements present in the node come back as raw text, as "16" for Inc above; an
                // element the node lacks throws instead of returning an empty string.
                Assert.Equal(ErrorType.NVT_ERROR_ELEMENT_NOT_FOUND, Fails(() => width.GetElement("Unit")));
                Assert.True(width.IsValid() && width.IsImplemented() && !width.IsLocked());
                Assert.Equal(AccessMode.RW, width.GetAccessMode());
                Assert.Equal(Visibility.BEGINNER, width.GetVisibility());

                // BinningHorizontal constrains values by a list rather than a step; the indices
                // are zero-based, so index 2 is the third of its 3 valid values.
                Assert.Equal(IncMode.IM_List, binning.GetIncMode());
                Assert.Equal(3, binning.GetNumberOfValidValues());
                Assert.Equal(4, binning.GetValidValue(2));
                binning.SetValue(4);
                Assert.Equal(4, binning.GetValue());
                Assert.Equal(Visibility.EXPERT, binning.GetVisibility());
            }
        }

        /// <summary>
        /// The cases break each limit in turn: 8 is below the minimum of 16, 2608 is one step past
        /// the maximum of 2592, and 650 lies in range but 650 - 16 = 634 is not a multiple of 16.
        /// For binning, 3 is not one of the listed values.
        /// </summary>
        [Theory]
        [InlineData("Width", 8)]
        [InlineData("Width", 2608)]
        [InlineData("Width", 650)]
        [InlineData("BinningHorizontal", 3)]
        public void IntegerRejectsValueOutsideItsLimits(string name, long value)
        {
            using (CameraInterface ci = Load())
            using (IInteger feature = ci.GetFeature<IInteger>(name))
            {
                // The value is captured before the write so the test can prove that a rejected
                // write changes nothing.
                long before = feature.GetValue();
                Assert.Equal(ErrorType.NVT_ERROR_INVALID_VALUE, Fails(() => feature.SetValue(value)));
                Assert.Equal(before, feature.GetValue());
            }
        }

        /// <summary>
        /// With min 10, max 1000000 and step 0.5: 20.5 is 21 steps above the minimum, and 1000000
        /// is exactly the maximum. 9.5 and 1000000.5 fall outside the range, and 1000.25 is 1980.5
        /// steps above the minimum, so it is off the step grid.
        /// </summary>
        [Theory]
        [InlineData(20.5, true)]
        [InlineData(1000000, true)]
        [InlineData(9.5, false)]
        [InlineData(1000000.5, false)]
        [InlineData(1000.25, false)]
        public void FloatKeepsMinMaxAndIncrement(double value, bool valid)
        {
            using (CameraInterface ci = Load())
            using (IFloat exposure = ci.GetFeature<IFloat>("ExposureTime"))
            {
                // The integer literals are promoted to double, so the whole row compares as a
                // double array of value, min, max and increment.
                Assert.Equal(new[] { 10000, 10, 1000000, 0.5 }, new[] { exposure.GetValue(), exposure.GetMin(), exposure.GetMax(), exposure.GetInc() });
                Assert.Equal(IncMode.IM_Step, exposure.GetIncMode());
                Assert.Equal("us", exposure.GetUnit());
                Assert.Equal(FloatRepresentation.FR_Logarithmic, exposure.GetRepresentation());
                if (valid)
                {
                    exposure.SetValue(value);
                }
                else
                {
                    Assert.Equal(ErrorType.NVT_ERROR_INVALID_VALUE, Fails(() => exposure.SetValue(value)));
                }
                // A rejected value leaves the cache at the starting 10000.
                Assert.Equal(valid ? value : 10000, exposure.GetCacheValue());
            }
        }

        [Fact]
        public void StringWritesUpToItsMaxLengthAndNotWhenReadOnly()
        {
            using (CameraInterface ci = Load())
            using (IString id = ci.GetFeature<IString>("DeviceUserID"))
            using (IString firmware = ci.GetFeature<IString>("DeviceFirmwareVersion"))
            {
                // DeviceUserID starts empty; its 16-character limit admits the 13-character text
                // below but rejects 17 characters.
                Assert.Equal("", id.GetValue());
                Assert.Equal(16, id.GetMaxLength());
                id.SetValue("line-3 camera");
                Assert.Equal("line-3 camera", id.GetCacheValue());
                Assert.Equal(ErrorType.NVT_ERROR_INVALID_VALUE, Fails(() => id.SetValue(new string('x', 17))));

                Assert.Equal("1.0.0", firmware.GetValue());
                Assert.Equal(AccessMode.RO, firmware.GetAccessMode());
                // Writing a read-only feature reports write protection, a different code from the
                // INVALID_VALUE an out-of-limit write gets.
                Assert.Equal(ErrorType.NVT_ERROR_GVCP_STATUS_WRITE_PROTECT, Fails(() => firmware.SetValue("9.9.9")));
                Assert.Equal("1.0.0", firmware.GetValue());
            }
        }

        [Fact]
        public void BooleanAndEnumerationReadBackWhatIsSet()
        {
            using (CameraInterface ci = Load())
            using (IBoolean dhcp = ci.GetFeature<IBoolean>("GevCurrentIPConfigurationDHCP"))
            using (IEnumeration format = ci.GetFeature<IEnumeration>("PixelFormat"))
            using (IEnumEntry rgb8 = ci.GetFeature<IEnumEntry>("EnumEntry_PixelFormat_RGB8"))
            {
                Assert.True(dhcp.GetValue());
                dhcp.SetValue(false);
                Assert.False(dhcp.GetCacheValue());

                // PixelFormat starts at Mono8 and accepts writes by symbol or by integer; both
                // forms stay in step, as the cross reads after each write show.
                Assert.Equal("Mono8", format.GetSymbolicValue());
                Assert.Equal((int)PixelFormat.Mono8, format.GetIntValue());
                Assert.Equal(3, format.GetNumberOfEntries());
                format.SetSymbolicValue("RGB8");
                Assert.Equal((int)PixelFormat.RGB8, format.GetCacheIntValue());
                format.SetIntValue((long)PixelFormat.Mono16);
                Assert.Equal("Mono16", format.GetSymbolicValue());
                // BayerRG8 exists in the PixelFormat enum but is not one of this feature's 3
                // entries, so both write forms reject it and Mono16 remains.
                Assert.Equal(ErrorType.NVT_ERROR_INVALID_VALUE, Fails(() => format.SetSymbolicValue("BayerRG8")));
                Assert.Equal(ErrorType.NVT_ERROR_INVALID_VALUE, Fails(() => format.SetIntValue((long)PixelFormat.BayerRG8)));
                Assert.Equal("Mono16", format.GetSymbolicValue());

                // An entry node can be fetched directly; its value is the integer code of its
                // symbol, and its display name ("RGB 8") differs from the symbol.
                Assert.Equal((long)PixelFormat.RGB8, rgb8.GetValue());
                Assert.Equal("RGB 8", rgb8.GetDisplayName());
            }
        }

        [Fact]
        public void LockedFeatureTurnsReadOnlyUntilTheLockIsCleared()
        {
            using (CameraInterface ci = Load())
            using (IBoolean locked = ci.GetFeature<IBoolean>("TLParamsLocked"))
            using (IInteger width = ci.GetFeature<IInteger>("Width"))
            using (IEnumeration format = ci.GetFeature<IEnumeration>("PixelFormat"))
            {
                // Width has one locker and one invalidator, each queried by index 0; Height has
                // none of the latter, which shows that the count is per feature.
                Assert.Equal(1u, ci.GetNumberOfLocker("Width"));
                Assert.Equal("TLParamsLocked", ci.GetLocker("Width", 0));
                Assert.Equal(1u, ci.GetNumberOfInvalidator("Width"));
                Assert.Equal("BinningHorizontal", ci.GetInvalidator("Width", 0));
                Assert.Equal(0u, ci.GetNumberOfInvalidator("Height"));
                Assert.Equal(Visibility.INVISIBLE, locked.GetVisibility());

                // TLParamsLocked is invisible but still writable; setting it turns Width read-only
                // and also blocks PixelFormat writes.
                locked.SetValue(true);
                Assert.True(width.IsLocked());
                Assert.Equal(AccessMode.RO, width.GetAccessMode());
                Assert.Equal(ErrorType.NVT_ERROR_GVCP_STATUS_WRITE_PROTECT, Fails(() => width.SetValue(640)));
                Assert.Equal(ErrorType.NVT_ERROR_GVCP_STATUS_WRITE_PROTECT, Fails(() => format.SetSymbolicValue("RGB8")));

                // Clearing the lock restores write access without reloading anything.
                locked.SetValue(false);
                width.SetValue(640);
                Assert.Equal(640, width.GetValue());
            }
        }

        [Fact]
        public void TraversalWalksCategoriesAndEntries()
        {
            using (CameraInterface ci = Load())
            {
                List<string> seen = new List<string>();
                // The delegate is assigned null first so that the lambda can call itself
                // recursively.
                Action<IntPtr, string> walk = null;
                walk = (handle, indent) =>
                {
                    // Each level follows sibling links until a zero handle ends the chain, and
                    // descends into a node's children before moving on to its next sibling. As a
                    // result, seen lists nodes in depth-first order, with one extra leading space
                    // per depth.
                    for (; handle != IntPtr.Zero; handle = ci.GetNextSiblingFeature(handle))
                    {
                        seen.Add(indent + ci.GetFeatureName(handle) + ":" + ci.GetFeatureType(handle));
                        walk(ci.GetFirstChildFeature(handle), indent + " ");
                    }
                };
                walk(ci.GetFirstChildFeature(), "");

                // The 23 entries include categories, features and enumeration entries; entries sit
                // two spaces deep under their enumeration.
                Assert.Equal(23, seen.Count);
                Assert.Equal("DeviceControl:Category", seen[0]);
                Assert.Equal(" DeviceModelName:String", seen[1]);
                Assert.Contains("  EnumEntry_PixelFormat_RGB8:EnumEntry", seen);
                Assert.Equal(" TLParamsLocked:Boolean", seen[22]);
                // A zero handle asks for the same first child as the parameterless call, that is,
                // the first node under the root.
                Assert.Equal(ci.GetFirstChildFeature(IntPtr.Zero), ci.GetFirstChildFeature());
                // The name-based overload reports the kind without a wrapper, and fails with
                // FEATURE_NOT_FOUND for a name the description lacks.
                Assert.Equal("Command", ci.GetFeatureType("DeviceReset"));
                Assert.Equal(ErrorType.NVT_ERROR_FEATURE_NOT_FOUND, Fails(() => ci.GetFeatureType("Gain")));
            }
        }

        [Fact]
        public void GetFeatureHandsOutEachWrapperTypeOrFails()
        {
            using (CameraInterface ci = Load())
            {
                // ITypeBase accepts any node kind, while each narrower wrapper type must match the
                // node's kind.
                using (ITypeBase any = ci.GetFeature<ITypeBase>("PixelFormat"))
                using (ICategory category = ci.GetFeature<ICategory>("DeviceControl"))
                using (ICommand reset = ci.GetFeature<ICommand>("DeviceReset"))
                {
                    Assert.Equal("Enumeration", any.GetType());
                    // A top-level category reports Root as its own category.
                    Assert.Equal("Device Control|Root", category.GetDisplayName() + "|" + category.GetCategory());
                    Assert.Equal(Visibility.GURU, reset.GetVisibility());
                    reset.Execute();
                    Assert.True(reset.IsDone());
                }
                // An absent name gives FEATURE_NOT_FOUND; a name that exists with another kind
                // gives FEATURE_TYPE_MISMATCH.
                Assert.Equal(ErrorType.NVT_ERROR_FEATURE_NOT_FOUND, Fails(() => ci.GetFeature<IInteger>("Gain")));
                Assert.Equal(ErrorType.NVT_ERROR_FEATURE_TYPE_MISMATCH, Fails(() => ci.GetFeature<IInteger>("PixelFormat")));
                Assert.Equal(ErrorType.NVT_ERROR_FEATURE_TYPE_MISMATCH, Fails(() => ci.GetFeature<IBoolean>("DeviceReset")));
            }
        }

        /// <summary>
        /// Laid out to match the result of glibc's mallinfo2, whose ten fields are size_t values;
        /// UIntPtr has the same width.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MallInfo2
        {
            public UIntPtr arena, ordblks, smblks, hblks, hblkhd, usmblks, fsmblks, uordblks, fordblks, keepcost;
        }

        [DllImport("libc")]
        private static extern MallInfo2 mallinfo2();

        /// <summary>Bytes the C allocator holds for the process, where unmanaged strings are kept.</summary>
        private static long Allocated()
        {
            // uordblks counts bytes in chunks handed out by malloc and hblkhd counts bytes in
            // mmap-backed blocks, so their sum covers both small and large allocations.
            MallInfo2 info = mallinfo2();
            return (long)info.uordblks + (long)info.hblkhd;
        }

        [Fact]
        public void NamesAndTextsPassedInAreReleasedAfterEachCall()
        {
            using (CameraInterface ci = Load())
            using (IBoolean locked = ci.GetFeature<IBoolean>("TLParamsLocked"))
            using (ICategory category = ci.GetFeature<ICategory>("ImageFormatControl"))
            {
                string xml = File.ReadAllText(Xml);
                // Each call passes a string into the library; OpenFromMem sends the whole
                // description text and also reloads it, which is why it runs before the
                // feature-based calls.
                foreach (Action call in new Action[] { () => ci.OpenFromMem(xml), () => ci.GetFeatureType("Width"),
                    () => ci.GetNumberOfInvalidator("Width"), () => ci.GetInvalidator("Width", 0), () => ci.GetNumberOfLocker("Width"),
                    () => ci.GetLocker("Width", 0), () => locked.GetElement("ToolTip"), () => category.GetElement("DisplayName") })
                {
                    // The first 2000 calls settle the allocator; the next 2000 must not grow it (a
                    // name left behind each call would add at least 64 KB).
                    long before = 0;
                    // 4000 iterations per call, with the reading taken at iteration 2000.
                    for (int i = 0; i < 4000; i++)
                    {
                        if (i == 2000)
                        {
                            before = Allocated();
                        }
                        call();
                    }
                    // The lower bound is long.MinValue, so shrinkage always passes; only growth
                    // beyond 16 KB fails.
                    Assert.InRange(Allocated() - before, long.MinValue, 16 * 1024);
                }
            }
        }

        [Fact]
        public void OpenAndOpenFromMemLoadAnotherDescription()
        {
            using (CameraInterface ci = Load())
            {
                // This wrapper is not in a using block because it must outlive the reloads below
                // to show their effect on an old wrapper.
                IInteger width = ci.GetFeature<IInteger>("Width");
                // A random file name in the temp folder does not exist, and the fragment below is
                // cut off, so both loads return nonzero. Width staying valid afterwards shows that
                // a failed load keeps the earlier description.
                Assert.NotEqual(0, ci.Open(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")));
                Assert.NotEqual(0, ci.OpenFromMem("<RegisterDescription><Integer Name=\"Gain\">"));
                Assert.True(width.IsValid());

                Assert.Equal(0, ci.OpenFromMem("<RegisterDescription><Category Name=\"Root\"><pFeature>Gain</pFeature></Category>"
                    + "<Integer Name=\"Gain\"><Value>3</Value><Max>8</Max></Integer></RegisterDescription>"));
                // A successful load replaces the description, and wrappers taken from the old one
                // report themselves invalid.
                Assert.False(width.IsValid());
                Assert.Equal("Gain", ci.GetFeatureName(ci.GetFirstChildFeature()));
                using (IInteger gain = ci.GetFeature<IInteger>("Gain"))
                {
                    Assert.Equal(3, gain.GetValue());
                    // The new Gain node declares no Min and no Inc; it reports HasMin false and
                    // linear increments, while its Max of 8 still rejects 9.
                    Assert.False(gain.HasMin());
                    Assert.Equal(IncMode.IM_Linear, gain.GetIncMode());
                    Assert.Equal(ErrorType.NVT_ERROR_INVALID_VALUE, Fails(() => gain.SetValue(9)));
                }
                Assert.Equal(ErrorType.NVT_ERROR_FEATURE_NOT_FOUND, Fails(() => ci.GetFeature<IInteger>("Width")));

                // After Close no description is loaded, so even Gain is not found; the stale Width
                // wrapper can still be disposed afterwards.
                Assert.Equal(0, ci.Close());
                Assert.Equal(ErrorType.NVT_ERROR_FEATURE_NOT_FOUND, Fails(() => ci.GetFeature<IInteger>("Gain")));
                width.Dispose();
            }
        }

        [Fact]
        public void ConnectedCameraInterfaceWorksOnThatCamerasValues()
        {
            // The camera list stays set for the whole test because it is the outermost using and
            // is disposed last.
            using (CameraList cameras = new CameraList())
            using (DeviceManager manager = new DeviceManager())
            using (Handle handle = new Handle())
            using (Camera camera = new Camera())
            {
                // A camera that has not been connected yet cannot back an interface.
                Assert.Equal(ErrorType.NVT_ERROR_NOT_OPENED, Fails(() => new CameraInterface(camera)));
                manager.Update();
                // GetType here returns the call's ErrorType, which is compared with NVT_OK.
                Assert.Equal(ErrorType.NVT_OK, manager.GetCameraHandleByIPAddress("127.0.0.11", handle).GetType());
                Assert.Equal(ErrorType.NVT_OK, camera.Connect(handle).GetType());
                using (CameraInterface ci = new CameraInterface(camera))
                using (IString version = ci.GetFeature<IString>("DeviceFirmwareVersion"))
                using (IBoolean persistent = ci.GetFeature<IBoolean>("GevCurrentIPConfigurationPersistentIP"))
                using (IInteger address = ci.GetFeature<IInteger>("GevPersistentIPAddress"))
                using (IEnumeration format = ci.GetFeature<IEnumeration>("PixelFormat"))
                using (ICommand reset = ci.GetFeature<ICommand>("DeviceReset"))
                {
                    Assert.Equal("1.0.0.0", version.GetValue());
                    Assert.False(persistent.GetValue());
                    Assert.Equal(0x7F00000B, address.GetValue());
                    Assert.Equal("Mono8", format.GetSymbolicValue());
                    persistent.SetValue(true);
                    address.SetValue(0x7F00000C);
                    reset.Execute();
                }
                // The wrappers are disposed before this point. The new persistent address and
                // static setting show up in the camera list file, and the executed reset leaves
                // the camera disconnected.
                Assert.Contains("I3S0002 02:4E:46:00:00:02 127.0.0.12 255.255.255.0 127.0.0.1 static", File.ReadAllText(cameras.FileName));
                Assert.False(camera.IsConnected());
            }
        }
    }
}
