/*
 * Wraps a native camera-interface object so managed code can load a feature description, walk its
 * node tree and get typed feature wrappers. Methods that take strings turn them into native char
 * buffers, call the matching native function with m_CameraInterface, and free the buffers once the
 * call returns. Returned char pointers are turned back into strings. Node handles from
 * GetFirstChildFeature and GetNextSiblingFeature are IntPtr values that callers pass back
 * unchanged to the name, type and traversal calls. The native object lives from construction until
 * Dispose, after which the pointer is null.
 */
using System;
using System.Runtime.InteropServices;
using melvomex.CameraAPI;

namespace melvomex.CameraAPI.CLR.GenICam
{
    using melvomex.CameraAPI.GenICam;

    public partial class CameraInterface : IDisposable
    {
        /// <summary>
        /// Native object allocated in either constructor and freed by ReleaseNative; null once
        /// disposed, and every member passes it straight to the native side.
        /// </summary>
        protected unsafe melvomex.CameraAPI.GenICam.CameraInterface* m_CameraInterface;

        /// <summary>
        /// Features of a connected camera: the node map reads and writes that camera's values and
        /// is loaded with the description the camera reports.
        /// </summary>
        public unsafe CameraInterface(Camera camera)
        {
            // Reserves a 16-byte block from Module1.@new, and Create then sets it up in place with
            // the camera's native handle; ReleaseNative hands the same size to Module1.delete.
            m_CameraInterface = (melvomex.CameraAPI.GenICam.CameraInterface*)Module1.@new(16uL);
            melvomex.CameraAPI.GenICam.CameraInterface.Create(m_CameraInterface, camera.GetCCamera());
            // The description text comes from the camera itself; a nonzero code is cast to
            // ErrorType and thrown, so 0 is the only result this constructor accepts.
            int result = OpenFromMem(camera.GetXML());
            // Keeps camera reachable until GetCCamera and GetXML have been used, since only their
            // results, not camera itself, are referenced after them.
            GC.KeepAlive(camera);
            if (result != 0) throw new MelvomexException((ErrorType)result);
        }

        /// <summary>
        /// No camera: a description is loaded with Open or OpenFromMem, and the values live in this
        /// interface only.
        /// </summary>
        public unsafe CameraInterface()
        {
            m_CameraInterface = (melvomex.CameraAPI.GenICam.CameraInterface*)Module1.@new(16uL);
            // Create gets null in place of a camera handle; unlike the other constructor, nothing
            // is loaded here and no result code is checked.
            melvomex.CameraAPI.GenICam.CameraInterface.Create(m_CameraInterface, null);
        }

        /// <summary>
        /// The named feature as wrapper T, which the caller disposes; ITypeBase takes a node of any
        /// type. Throws MelvomexException with NVT_ERROR_FEATURE_NOT_FOUND, or with
        /// NVT_ERROR_FEATURE_TYPE_MISMATCH when the node is not of T's type.
        /// </summary>
        public unsafe T GetFeature<T>(string name)
        {
            // The wrapper's name without its leading I is the node type it wraps.
            sbyte* nodeName = Module1.CvtSystemStrToCharPtr(name);
            // Example: T = IInteger gives "Integer", and T = ITypeBase gives "TypeBase"; both
            // buffers are freed right after the native lookup, so they only need to live for that
            // call.
            sbyte* type = Module1.CvtSystemStrToCharPtr(typeof(T).Name.Substring(1));
            void* p = melvomex.CameraAPI.GenICam.CameraInterface.GetFeature(m_CameraInterface, nodeName, type);
            Marshal.FreeHGlobal((IntPtr)nodeName);
            Marshal.FreeHGlobal((IntPtr)type);
            // Keeps this wrapper reachable until the native call has returned; every native call
            // in these files is followed the same way.
            GC.KeepAlive(this);
            object feature;
            if (typeof(T) == typeof(IBoolean)) feature = new IBoolean((melvomex.CameraAPI.GenICam.IBoolean*)p);
            else if (typeof(T) == typeof(ICategory)) feature = new ICategory((melvomex.CameraAPI.GenICam.ICategory*)p);
            else if (typeof(T) == typeof(ICommand)) feature = new ICommand((melvomex.CameraAPI.GenICam.ICommand*)p);
            else if (typeof(T) == typeof(IEnumEntry)) feature = new IEnumEntry((melvomex.CameraAPI.GenICam.IEnumEntry*)p);
            else if (typeof(T) == typeof(IEnumeration)) feature = new IEnumeration((melvomex.CameraAPI.GenICam.IEnumeration*)p);
            else if (typeof(T) == typeof(IFloat)) feature = new IFloat((melvomex.CameraAPI.GenICam.IFloat*)p);
            else if (typeof(T) == typeof(IInteger)) feature = new IInteger((melvomex.CameraAPI.GenICam.IInteger*)p);
            else if (typeof(T) == typeof(IString)) feature = new IString((melvomex.CameraAPI.GenICam.IString*)p);
            else feature = new ITypeBase((melvomex.CameraAPI.GenICam.ITypeBase*)p);
            // For a T outside the listed wrappers the ITypeBase wrapper is built, and this cast
            // throws InvalidCastException unless T can hold an ITypeBase, such as object.
            return (T)feature;
        }

        /// <summary>
        /// Loads the description from a file path and returns the native result code instead of
        /// throwing; the camera constructor reads 0 as success.
        /// </summary>
        public unsafe int Open(string XMLFilePath)
        {
            sbyte* path = Module1.CvtSystemStrToCharPtr(XMLFilePath);
            int result = melvomex.CameraAPI.GenICam.CameraInterface.Open(m_CameraInterface, path);
            Marshal.FreeHGlobal((IntPtr)path);
            GC.KeepAlive(this);
            return result;

        }

        /// <summary>
        /// Same as Open, but takes the description text itself; the converted buffer is freed after
        /// the call, so it only has to stay valid during that call.
        /// </summary>
        public unsafe int OpenFromMem(string xml)
        {
            sbyte* text = Module1.CvtSystemStrToCharPtr(xml);
            int result = melvomex.CameraAPI.GenICam.CameraInterface.OpenFromMem(m_CameraInterface, text);
            Marshal.FreeHGlobal((IntPtr)text);
            GC.KeepAlive(this);
            return result;

        }

        /// <summary>
        /// Returns the native result code; m_CameraInterface stays allocated until Dispose.
        /// </summary>
        public unsafe int Close()
        {
            int result = melvomex.CameraAPI.GenICam.CameraInterface.Close(m_CameraInterface);
            GC.KeepAlive(this);
            return result;
        }


        public unsafe IntPtr GetFirstChildFeature(IntPtr handle)
        {
            IntPtr result = new IntPtr(melvomex.CameraAPI.GenICam.CameraInterface.GetFirstChildFeature(m_CameraInterface, handle.ToPointer()));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Passes a null handle in place of a parent node, so a walk can start without an existing
        /// handle; the result feeds GetNextSiblingFeature, GetFeatureName and GetFeatureType.
        /// </summary>
        public unsafe IntPtr GetFirstChildFeature()
        {
            IntPtr result = new IntPtr(melvomex.CameraAPI.GenICam.CameraInterface.GetFirstChildFeature(m_CameraInterface, null));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The returned IntPtr wraps the native pointer as it is, so a null pointer comes back as
        /// IntPtr.Zero.
        /// </summary>
        public unsafe IntPtr GetNextSiblingFeature(IntPtr handle)
        {
            IntPtr result = new IntPtr(melvomex.CameraAPI.GenICam.CameraInterface.GetNextSiblingFeature(m_CameraInterface, handle.ToPointer()));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Names a node by its handle; pass this name to GetFeature to get a typed wrapper.
        /// </summary>
        public unsafe string GetFeatureName(IntPtr handle)
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.CameraInterface.GetFeatureName(m_CameraInterface, handle.ToPointer()));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// There are two overloads: this one finds the node by name, and the next one uses a handle
        /// from the traversal calls.
        /// </summary>
        public unsafe string GetFeatureType(string featureName)
        {
            sbyte* name = Module1.CvtSystemStrToCharPtr(featureName);
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.CameraInterface.GetFeatureType(m_CameraInterface, name));
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetFeatureType(IntPtr handle)
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.CameraInterface.GetFeatureType(m_CameraInterface, handle.ToPointer()));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The count and the indexed name come from separate native calls on the same feature name;
        /// GetInvalidator passes idx through unchecked.
        /// </summary>
        public unsafe uint GetNumberOfInvalidator(string featureName)
        {
            sbyte* name = Module1.CvtSystemStrToCharPtr(featureName);
            uint result = melvomex.CameraAPI.GenICam.CameraInterface.GetNumberOfInvalidator(m_CameraInterface, name);
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetInvalidator(string featureName, int idx)
        {
            sbyte* name = Module1.CvtSystemStrToCharPtr(featureName);
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.CameraInterface.GetInvalidator(m_CameraInterface, name, idx));
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Same count-and-index pattern as the invalidator pair, here for lockers.
        /// </summary>
        public unsafe uint GetNumberOfLocker(string featureName)
        {
            sbyte* name = Module1.CvtSystemStrToCharPtr(featureName);
            uint result = melvomex.CameraAPI.GenICam.CameraInterface.GetNumberOfLocker(m_CameraInterface, name);
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetLocker(string featureName, int idx)
        {
            sbyte* name = Module1.CvtSystemStrToCharPtr(featureName);
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.CameraInterface.GetLocker(m_CameraInterface, name, idx));
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        private unsafe void ReleaseNative()
        {
            // Frees with the same 16-byte size used at allocation, then nulls the pointer so it
            // does not keep pointing at freed memory.
            Module1.delete(m_CameraInterface, 16uL);
            m_CameraInterface = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path releases the native object; Dispose(false) leaves it
            // allocated.
            if (disposing)
            {
                ReleaseNative();
            }

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    
    }

  
}
