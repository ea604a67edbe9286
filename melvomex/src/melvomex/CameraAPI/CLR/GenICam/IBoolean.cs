/*
 * Wraps a native boolean feature node. Reads and writes of the value go through the
 * boolean-specific native calls. Name, type, category, access, visibility and text metadata go
 * through the shared ITypeBase calls, which get the same pointer cast to ITypeBase*.
 * CameraInterface.GetFeature<IBoolean> creates instances; the wrapper owns its native block and
 * frees it on Dispose, after which the pointer is null.
 */
using System;
using System.Runtime.InteropServices;
using melvomex.CameraAPI;

namespace melvomex.CameraAPI.CLR.GenICam
{
    using melvomex.CameraAPI.GenICam;

    public partial class IBoolean : IDisposable
    {
        /// <summary>
        /// Pointer handed in by the constructor; it is cast to ITypeBase* for the metadata calls
        /// and is null after Dispose.
        /// </summary>
        protected unsafe melvomex.CameraAPI.GenICam.IBoolean* m_IBoolean;

        /// <summary>
        /// Takes over a 16-byte native block that refers to the node; ReleaseNative() frees it.
        /// </summary>
        public unsafe IBoolean(melvomex.CameraAPI.GenICam.IBoolean* pIBoolean)
        {
            m_IBoolean = pIBoolean;
        }

        /// <summary>
        /// Returns the raw pointer without handing over ownership; it stops being usable once this
        /// wrapper is disposed.
        /// </summary>
        public unsafe melvomex.CameraAPI.GenICam.IBoolean* GetCIBoolean()
        {
            return m_IBoolean;
        }

        public unsafe bool GetValue()
        {
            bool result = melvomex.CameraAPI.GenICam.IBoolean.GetValue(m_IBoolean);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Uses the native GetCacheValue call instead of GetValue; the wrapper adds no logic to
        /// either one.
        /// </summary>
        public unsafe bool GetCacheValue()
        {
            bool result = melvomex.CameraAPI.GenICam.IBoolean.GetCacheValue(m_IBoolean);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe void SetValue(bool value)
        {
            // The write goes straight to native SetValue; nothing here checks GetAccessMode or
            // IsLocked first.
            melvomex.CameraAPI.GenICam.IBoolean.SetValue(m_IBoolean, value);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Declared without override, so this hides object.GetType: through an IBoolean reference
        /// it returns the node's type string, and through an object reference it returns
        /// System.Type.
        /// </summary>
        public unsafe string GetType()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetType((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetTypeName()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetTypeName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetCategory()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetCategory((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetFeatureName()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetFeatureName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe bool IsValid()
        {
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsValid((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe bool IsImplemented()
        {
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsImplemented((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe bool IsLocked()
        {
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsLocked((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Converts the native enum to the managed AccessMode by numeric value, so the two enums
        /// must keep matching values.
        /// </summary>
        public unsafe AccessMode GetAccessMode()
        {
            melvomex.CameraAPI.GenICam.AccessMode result = melvomex.CameraAPI.GenICam.ITypeBase.GetAccessMode((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean));
            GC.KeepAlive(this);
            return (AccessMode)result;
        }

        /// <summary>
        /// Same numeric-value conversion as GetAccessMode, here into the managed Visibility.
        /// </summary>
        public unsafe Visibility GetVisibility()
        {
            melvomex.CameraAPI.GenICam.Visibility result = melvomex.CameraAPI.GenICam.ITypeBase.GetVisibility((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean));
            GC.KeepAlive(this);
            return (Visibility)result;
        }

        public unsafe string GetDisplayName()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDisplayName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetToolTip()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetToolTip((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetDescription()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDescription((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Reads any named element of the node; the converted name is freed right after the native
        /// call.
        /// </summary>
        public unsafe string GetElement(string elementName)
        {
            sbyte* name = Module1.CvtSystemStrToCharPtr(elementName);
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetElement((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IBoolean), name));
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        private unsafe void ReleaseNative()
        {
            // Uses the same size, 16, that CameraInterface passes to its own Module1.@new; after
            // disposal GetCIBoolean returns null.
            Module1.delete(m_IBoolean, 16uL);
            m_IBoolean = null;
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
