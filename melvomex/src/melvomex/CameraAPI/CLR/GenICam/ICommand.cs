/*
 * Wraps a native command feature node. Execute triggers the command and IsDone polls it, both
 * through command-specific native calls. The metadata methods cast the same pointer to ITypeBase*
 * for the shared calls. CameraInterface.GetFeature<ICommand> produces the wrapper, which owns its
 * native block and frees it on Dispose, after which the pointer is null.
 */
using System;
using System.Runtime.InteropServices;
using melvomex.CameraAPI;

namespace melvomex.CameraAPI.CLR.GenICam
{
    using melvomex.CameraAPI.GenICam;

    public partial class ICommand : IDisposable
    {
        /// <summary>
        /// Pointer handed in by the constructor; it is cast to ITypeBase* for the metadata calls
        /// and is null after Dispose.
        /// </summary>
        protected unsafe melvomex.CameraAPI.GenICam.ICommand* m_ICommand;

        /// <summary>
        /// Takes over a 16-byte native block that refers to the node; ReleaseNative() frees it.
        /// </summary>
        public unsafe ICommand(melvomex.CameraAPI.GenICam.ICommand* pICommand)
        {
            m_ICommand = pICommand;
        }

        /// <summary>
        /// Returns the raw pointer without handing over ownership; it stops being usable once this
        /// wrapper is disposed.
        /// </summary>
        public unsafe melvomex.CameraAPI.GenICam.ICommand* GetCICommand()
        {
            return m_ICommand;
        }

        public unsafe void Execute()
        {
            // Returns nothing and does not wait, so a caller that needs to know about completion
            // calls IsDone afterwards.
            melvomex.CameraAPI.GenICam.ICommand.Execute(m_ICommand);
            GC.KeepAlive(this);
        }

        public unsafe bool IsDone()
        {
            bool result = melvomex.CameraAPI.GenICam.ICommand.IsDone(m_ICommand);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Declared without override, so this hides object.GetType: through an ICommand reference
        /// it returns the node's type string, and through an object reference it returns
        /// System.Type.
        /// </summary>
        public unsafe string GetType()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetType((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetTypeName()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetTypeName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetCategory()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetCategory((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetFeatureName()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetFeatureName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe bool IsValid()
        {
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsValid((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe bool IsImplemented()
        {
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsImplemented((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe bool IsLocked()
        {
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsLocked((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Converts the native enum to the managed AccessMode by numeric value, so the two enums
        /// must keep matching values.
        /// </summary>
        public unsafe AccessMode GetAccessMode()
        {
            melvomex.CameraAPI.GenICam.AccessMode result = melvomex.CameraAPI.GenICam.ITypeBase.GetAccessMode((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand));
            GC.KeepAlive(this);
            return (AccessMode)result;
        }

        public unsafe Visibility GetVisibility()
        {
            // Same numeric-value conversion as GetAccessMode, here into the managed Visibility.
            melvomex.CameraAPI.GenICam.Visibility result = melvomex.CameraAPI.GenICam.ITypeBase.GetVisibility((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand));
            GC.KeepAlive(this);
            return (Visibility)result;
        }

        public unsafe string GetDisplayName()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDisplayName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetToolTip()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetToolTip((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetDescription()
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDescription((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand)));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetElement(string elementName)
        {
            // The element name is converted to a native buffer that is freed once the native call
            // returns.
            sbyte* name = Module1.CvtSystemStrToCharPtr(elementName);
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetElement((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICommand), name));
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        private unsafe void ReleaseNative()
        {
            // Frees with the same 16-byte size used elsewhere for these blocks, then nulls the
            // pointer so GetCICommand returns null afterwards.
            Module1.delete(m_ICommand, 16uL);
            m_ICommand = null;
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
