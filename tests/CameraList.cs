using System;
using System.IO;

namespace Tests
{
    /// <summary>
    /// A temporary camera list named by MELVOMEX_CAMERAS until disposed: a copy of the one beside
    /// melvomex.dll, or the given lines.
    /// </summary>
    public sealed class CameraList : IDisposable
    {
        public readonly string FileName = Path.GetTempFileName();

        public CameraList(params string[] lines)
        {
            if (lines.Length == 0)
            {
                File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(melvomex.CameraAPI.CLR.DeviceManager).Assembly.CodeBase).LocalPath), "cameras.txt"), FileName, true);
            }
            else
            {
                File.WriteAllLines(FileName, lines);
            }
            Environment.SetEnvironmentVariable("MELVOMEX_CAMERAS", FileName);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MELVOMEX_CAMERAS", null);
            File.Delete(FileName);
        }
    }
}
