// Stand-in for the native camera library (not the real one; the real one is not here).
// Shared by the rest of stubs/CameraApi: the unmanaged blocks that Module1.@new and
// Module1.delete hand out, the simulated objects attached to them, and strings returned as
// char pointers.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>A real, zeroed unmanaged block of the size the caller passes.</summary>
    internal static unsafe void* @new(ulong size)
    {
        IntPtr block = Marshal.AllocHGlobal((IntPtr)(long)size);
        byte* p = (byte*)block.ToPointer();
        for (ulong i = 0; i < size; i++)
        {
            p[i] = 0;
        }
        return p;
    }

    /// <summary>Frees a block from @new, and drops whatever simulated object was attached to it.</summary>
    internal static unsafe void delete(void* block, ulong size)
    {
        melvomex.CameraAPI.NativeBlock.Detach(block);
        Marshal.FreeHGlobal(new IntPtr(block));
    }
}

namespace melvomex.CameraAPI
{
    /// <summary>
    /// Ties a simulated object to an unmanaged block by its address, so the block's own bytes stay
    /// free for the layout its callers read (Image's width at offset 0, for example).
    /// </summary>
    internal static class NativeBlock
    {
        private static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        private static readonly Dictionary<string, IntPtr> strings = new Dictionary<string, IntPtr>();

        internal static unsafe void Attach(void* block, object value)
        {
            lock (objects)
            {
                objects[new IntPtr(block)] = value;
            }
        }

        internal static unsafe T Get<T>(void* block) where T : class
        {
            lock (objects)
            {
                object value;
                return objects.TryGetValue(new IntPtr(block), out value) ? value as T : null;
            }
        }

        internal static unsafe void Detach(void* block)
        {
            lock (objects)
            {
                objects.Remove(new IntPtr(block));
            }
        }

        /// <summary>
        /// A null-terminated ANSI copy of text that stays valid for the life of the process; one copy
        /// per distinct text, so repeated reads don't grow memory.
        /// </summary>
        internal static unsafe sbyte* Str(string text)
        {
            if (text == null)
            {
                return null;
            }
            lock (strings)
            {
                IntPtr p;
                if (!strings.TryGetValue(text, out p))
                {
                    p = Marshal.StringToHGlobalAnsi(text);
                    strings[text] = p;
                }
                return (sbyte*)p.ToPointer();
            }
        }
    }

    /// <summary>
    /// The feature values of one simulated camera, by feature name, as text: Integer in decimal,
    /// Float in invariant culture, Boolean "true"/"false", Enumeration the entry's name, String as
    /// is. The simulated network keeps one per camera (kept across scans, matched by serial) and
    /// seeds the values tied to the camera itself; the GenICam node map reads and writes it, falls
    /// back to the description's Value for a name it lacks, and calls Executed with a Command's
    /// name when that command runs.
    /// </summary>
    internal class FeatureStore
    {
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public Action<string> Executed;
    }
}
