namespace melvomex.CameraAPI.CLR.GenICam
{
    using melvomex.CameraAPI.GenICam;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wrapper for unmanaged ICategory.
    /// </summary>
    /// <remarks>		
    /// <para>		
    /// The category node offers a collection of other nodes. The collection is dynamic, which means that
    /// the contents can change with the progress of discovery of all nodes of a node map. ICategory can be used
    /// by an application that needs to organize large node maps into manageable groups.
    /// </para>
    /// <para>
    /// TypeBase and the interfaces that inherit from TypeBase (IInterger, IBoolean, 
    /// ICommand, IFloat, IString, IRegister, ICategory, IEnumeration, IEnumEntry, IPort)
    /// provide common methods to work with GenICam node elements. Most of the methods 
    /// are inherited from TypeBase. Because these methods are common to all types in the 
    /// base class, we recommend using different interfaces depending on the type of node 
    /// that is accessed. This makes the code in your program easier to read and understand.
    /// </para>
    /// <para>
    /// Please refer to Type Infos - <b>Generic Types</b> -
    /// <b>ICategory</b> section of the online help manual. This section includes a link to the 
    /// reference documentation for this interface. It also contains additional reference 
    /// information about the device-specific nodes that are accessed via this interface.        
    /// </para>
    /// </remarks>
    /// <seealso cref="melvomex.CameraAPI.CLR.GenICam.ITypeBase"/>
    public partial class ICategory : IDisposable
    {
        /// <summary>
        /// A pointer to the unmanaged ICategory interface.
        /// </summary>
        protected unsafe melvomex.CameraAPI.GenICam.ICategory* m_ICategory;

        /// <summary>
        /// Takes over a 16-byte native block that refers to the node; ReleaseNative() frees it.
        /// </summary>
        public unsafe ICategory(melvomex.CameraAPI.GenICam.ICategory* pICategory)
        {
            m_ICategory = pICategory;
        }

        /// <summary>
        /// Gets a pointer to the unmanaged ICategory interface.
        /// </summary>
        /// <returns>A pointer to the unmanaged ICategory interface.</returns>
        public unsafe melvomex.CameraAPI.GenICam.ICategory* GetCICategory()
        {
            // Hands out the field itself. Holding this pointer does not keep the wrapper alive, so
            // the wrapper must outlive every use of it.
            return m_ICategory;
        }

        /// <summary>
        /// Gets the type of this node. 
        /// </summary>
        /// <returns>The type of this node.</returns>
        public unsafe String GetType()
        {
            // The common node queries take the base pointer. The cast changes only the pointer
            // type, not the address. This GetType also hides Object.GetType, so a call through an
            // object reference still returns the runtime Type.
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetType((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory)));
            // Keeps this wrapper reachable until the native call has returned. It must stay after
            // that call, or the object could be collected while its pointer is still being read.
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the type name of this node.
        /// </summary>
        /// <returns>The type name of this node.</returns>
        public unsafe String GetTypeName()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetTypeName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the category name.
        /// </summary>
        /// <returns>The category name.</returns>
        public unsafe String GetCategory()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetCategory((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the feature name.
        /// </summary>
        /// <returns>The feature name.</returns>
        public unsafe String GetFeatureName()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetFeatureName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Checks if this interface is valid.
        /// </summary>
        /// <returns>True if this interface is valid.</returns>
        /// <remarks>
        /// An invalid interface indicates that the corresponding node of the nodemap 
        /// does not exist. This may happen due to device-specific changes in the XML
        /// file. For example, new nodes may be added, obsolete nodes may be removed, etc.
        /// </remarks>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsValid()
        {
            // The same base-pointer cast as above. The flag is returned as a one-byte boolean to
            // match the U1 marshalling.
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsValid((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Checks if this interface is implemented.
        /// </summary>
        /// <returns>True if this interface is implemented.</returns>
        /// <remarks>
        /// An unimplemented interface indicates that the corresponding node is a valid 
        /// node in the nodemap, but is not available in the current application context.
        /// </remarks>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsImplemented()
        {
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsImplemented((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Checks if this interface is locked.
        /// </summary>
        /// <returns>True if this interface is locked.</returns>
        /// <remarks>
        /// A locked interface indicates that the corresponding node cannot be changed
        /// momentarily. For example, in acquisition mode the IsLocked method will 
        /// return true for all nodes that cannot be changed during acquisition (IStrings
        /// associated with register of the Frame Grabber Control Interface are examples 
        /// of such nodes).
        /// If IsLocked returns true, the corresponding node may become writable after
        /// locks are released. It is recommended that this method be called when you 
        /// want to check if a node's value can be changed.
        /// </remarks>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsLocked()
        {
            // The lock state is read fresh on each call, so a caller that tests it before a change
            // should read it again after any step that could alter it.
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsLocked((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the access mode.
        /// </summary>
        /// <returns>The access mode.</returns>
        /// <remarks>
        /// This method returns the GenICam access mode of this node in the nodemap. 
        /// See help for the <b>AccessMode</b> enumeration for more information.
        /// </remarks>
        public unsafe AccessMode GetAccessMode()
        {
            // The native access mode is turned into the managed enum by numeric value, with no
            // range check. The two enums must keep matching member values.
            melvomex.CameraAPI.GenICam.AccessMode result = melvomex.CameraAPI.GenICam.ITypeBase.GetAccessMode((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory));
            GC.KeepAlive(this);
            return ((AccessMode)(result));
        }

        /// <summary>
        /// Gets the visibility mode.
        /// </summary>
        /// <returns>The visibility mode.</returns>
        public unsafe Visibility GetVisibility()
        {
            // The same by-value enum cast as for the access mode, here for visibility.
            melvomex.CameraAPI.GenICam.Visibility result = melvomex.CameraAPI.GenICam.ITypeBase.GetVisibility((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory));
            GC.KeepAlive(this);
            return ((Visibility)(result));
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <returns>The display name.</returns>
        /// <remarks>
        /// This method returns the display name, which should typically be used to 
        /// identify the nodes that belong to the same category.
        /// </remarks>
        public unsafe String GetDisplayName()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDisplayName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the tooltip.
        /// </summary>
        /// <returns>The tool tip.</returns>
        public unsafe String GetToolTip()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetToolTip((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <returns>The description.</returns>
        /// <remarks>
        /// This method returns a long description associated with this node. Among other things,
        /// this could be useful in creating "explanation windows" that are triggered, for example,
        /// from a double-click on the node.
        /// </remarks>
        public unsafe String GetDescription()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDescription((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the value for the element of a given name.
        /// </summary>
        /// <param name="elementName">The name of the element whose value to retrieve.</param>
        /// <returns>The value for the element of a given name.</returns>
        public unsafe String GetElement(String elementName)
        {
            // The element name goes to the native side as a character pointer, and the result
            // comes back as a managed string. Both conversions happen before KeepAlive runs.
            sbyte* name = Module1.CvtSystemStrToCharPtr(elementName);
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetElement((melvomex.CameraAPI.GenICam.ITypeBase*)(m_ICategory), name));
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete(m_ICategory, 16uL);
            m_ICategory = null;
        }

        /// <summary>
        /// Only disposing true reaches ReleaseNative(). A call with false leaves the native side untouched.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Disposes of all resources (memory and wrappers) used by this class.
        /// </summary>
        public void Dispose()
        {
            // Runs the release first. The finalizer suppression below is reached only if that call
            // returns normally.
            this.Dispose(true);
            // Stops the runtime from also running a finalizer for this object after the dispose
            // path has run.
            System.GC.SuppressFinalize(this);
        }
    }
}
