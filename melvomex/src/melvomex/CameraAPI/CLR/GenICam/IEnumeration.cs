/*
 * Wraps a native enumeration feature node, whose value can be read and set either as an integer or
 * as a symbolic string, and whose entry count GetNumberOfEntries reports. Value calls go to the
 * enumeration-specific native functions, while the metadata methods cast the same pointer to
 * ITypeBase* for the shared calls. String arguments become native buffers that are freed once each
 * call returns. The wrapper owns its native block, frees it on Dispose and nulls the pointer.
 */
using System;
using System.Runtime.InteropServices;
using melvomex.CameraAPI;

namespace melvomex.CameraAPI.CLR.GenICam
{   
    using melvomex.CameraAPI.GenICam;

    public partial class IEnumeration : IDisposable
    {
        /// <summary>
        /// Pointer handed in by the constructor; it is cast to ITypeBase* for the metadata calls
        /// and is null after Dispose.
        /// </summary>
        protected unsafe melvomex.CameraAPI.GenICam.IEnumeration* m_IEnumeration;

        /// <summary>
        /// Takes over a 16-byte native block that refers to the node; ReleaseNative() frees it.
        /// </summary>
        public unsafe IEnumeration(melvomex.CameraAPI.GenICam.IEnumeration* pIEnumeration)
        {
            m_IEnumeration = pIEnumeration;
        }

        /// <summary>
        /// Returns the raw pointer without handing over ownership; it stops being usable once this
        /// wrapper is disposed.
        /// </summary>
        public unsafe melvomex.CameraAPI.GenICam.IEnumeration* GetCIEnumeration()
        {
            return m_IEnumeration;
        }        
        
        public unsafe int GetIntValue()
        {
            // Reads the integer form of the value, as opposed to the text that GetSymbolicValue
            // returns.
            int result = melvomex.CameraAPI.GenICam.IEnumeration.GetIntValue(m_IEnumeration);
            GC.KeepAlive(this);
            return result;

        }

        public unsafe int GetCacheIntValue()
        {
            // Uses the native GetCacheIntValue call instead of GetIntValue; the wrapper adds no
            // logic to either one.
            int result = melvomex.CameraAPI.GenICam.IEnumeration.GetCacheIntValue(m_IEnumeration);
            GC.KeepAlive(this);
            return result;

        }

        public unsafe void SetIntValue(Int64 value)
        {
            // The 64-bit value is passed to the native side unchanged, with no range check here.
            melvomex.CameraAPI.GenICam.IEnumeration.SetIntValue(m_IEnumeration, value);
            GC.KeepAlive(this);
        }

        public unsafe string GetSymbolicValue()
        {
            // The returned char pointer is converted to a new managed string, and this wrapper
            // frees nothing on the native side.
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.IEnumeration.GetSymbolicValue(m_IEnumeration));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe void SetSymbolicValue(string value)
        {
            // The converted text is freed right after SetSymbolicValue returns, so the buffer is
            // only valid for the length of that call.
            sbyte* text = Module1.CvtSystemStrToCharPtr(value);
            melvomex.CameraAPI.GenICam.IEnumeration.SetSymbolicValue(m_IEnumeration, text);
            Marshal.FreeHGlobal((IntPtr)text);
            GC.KeepAlive(this);
        }

        public unsafe int GetNumberOfEntries()
        {
            // Count of entries as the native side reports it, passed through unchanged.
            int result = melvomex.CameraAPI.GenICam.IEnumeration.GetNumberOfEntries(m_IEnumeration);
            GC.KeepAlive(this);
            return result;

        }

        /// <summary>
        /// Declared without override, so this hides object.GetType: through an IEnumeration
        /// reference it returns the node's type string, and through an object reference it returns
        /// System.Type.
        /// </summary>
        public unsafe string GetType()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetType((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetTypeName()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetTypeName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetCategory()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetCategory((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetFeatureName()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetFeatureName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe bool IsValid()
        {
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsValid((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe bool IsImplemented()
        {
            bool result =melvomex.CameraAPI.GenICam.ITypeBase.IsImplemented((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration));
            GC.KeepAlive(this);
            return result;

        }

        public unsafe bool IsLocked()
        {
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsLocked((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe AccessMode GetAccessMode()
        {
            // Converts the native enum to the managed AccessMode by numeric value, so the two
            // enums must keep matching values.
            melvomex.CameraAPI.GenICam.AccessMode result = melvomex.CameraAPI.GenICam.ITypeBase.GetAccessMode((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration));
            GC.KeepAlive(this);
            return (AccessMode) result;
        }

        public unsafe Visibility GetVisibility()
        {
            // Same numeric-value conversion as GetAccessMode, here into the managed Visibility.
            melvomex.CameraAPI.GenICam.Visibility result = melvomex.CameraAPI.GenICam.ITypeBase.GetVisibility((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration));
            GC.KeepAlive(this);
            return (Visibility)result;
        }

        public unsafe string GetDisplayName()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDisplayName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetToolTip()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetToolTip((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetDescription()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDescription((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetElement(string elementName)
        {
            // The element name is converted to a native buffer that is freed once the native call
            // returns.
            sbyte* name = Module1.CvtSystemStrToCharPtr(elementName);
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetElement((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IEnumeration), name));
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        private unsafe void ReleaseNative()
        {
            // Frees with the same 16-byte size used elsewhere for these blocks, then nulls the
            // pointer so GetCIEnumeration returns null afterwards.
            Module1.delete(m_IEnumeration, 16uL);
            m_IEnumeration = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path frees the block; Dispose(false) does nothing.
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
