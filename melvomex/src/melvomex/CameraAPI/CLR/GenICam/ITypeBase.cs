namespace melvomex.CameraAPI.CLR.GenICam
{
    using melvomex.CameraAPI.GenICam;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wrapper class for unmanaged ITypeBase.
    /// </summary>
    /// <remarks>
    /// <para>
    /// TypeBase and the interfaces that inherit from TypeBase (IInterger, IBoolean, 
    /// ICommand, IFloat, IString, IRegister, ICategory, IEnumeration, IEnumEntry, IPort)
    /// provide common methods to work with GenICam node elements. Most of the methods 
    /// are inherited from TypeBase. Because these methods are common to all types in the 
    /// base class, we recommend using different interfaces depending on the type of node 
    /// that is accessed. This makes the code in your program easier to read and understand.
    /// </para>
    /// <para>
    /// In addition to the GenICam standard 
    /// (<a href="http://www.genicam.org">www.genicam.org</a>), further type-information 
    /// about the generic nodes can be found in section <b>Type Infos</b> 
    /// of the online help, including interface descriptions for device-specific nodes.
    /// With GigE Vision cameras, additional type information
    /// can also be found in section <b>GEV Type Infos</b> of the online help.
    /// In any case, your images, and therefore the examples shown throughout the online help,
    /// will vary depending on the device your are using.
    /// </para>
    /// </remarks>
    public partial class ITypeBase : IDisposable
    {
        /// <summary>
        /// A pointer to the unmanaged ITypeBase interface.
        /// </summary>
        protected unsafe melvomex.CameraAPI.GenICam.ITypeBase* m_ITypeBase;

        /// <summary>
        /// Takes over a 16-byte native block that refers to the node; ReleaseNative() frees it.
        /// </summary>
        public unsafe ITypeBase(melvomex.CameraAPI.GenICam.ITypeBase* pITypeBase)
        {
            m_ITypeBase = pITypeBase;
        }

        /// <summary>
        /// Gets a pointer to the unmanaged ITypeBase interface.
        /// </summary>
        /// <returns>A pointer to the unmanaged ITypeBase interface.</returns>
        public unsafe melvomex.CameraAPI.GenICam.ITypeBase* GetCITypeBase()
        {
            // Returns the field itself, not a copy of the node. The garbage collector does not
            // track a raw pointer, so the caller must keep this wrapper alive for as long as it
            // uses the pointer.
            return m_ITypeBase;
        }

        /// <summary>
        /// Gets the type of this node. 
        /// </summary>
        /// <returns>The type of this node.</returns>
        public unsafe String GetType()
        {
            // This GetType returns a string and hides Object.GetType. Code that holds the node
            // through an object reference still gets the runtime Type. The native text becomes a
            // managed string before the KeepAlive below runs.
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetType(m_ITypeBase));
            // Keeps this wrapper reachable until the native call above has returned. Without it
            // the object could be collected while only its raw pointer is in use, so this line
            // must stay after the call.
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the type name of this node.
        /// </summary>
        /// <returns>The type name of this node.</returns>
        public unsafe String GetTypeName()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetTypeName(m_ITypeBase));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the category name.
        /// </summary>
        /// <returns>The category name.</returns>
        public unsafe String GetCategory()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetCategory(m_ITypeBase));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the feature name.
        /// </summary>
        /// <returns>The feature name.</returns>
        public unsafe String GetFeatureName()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetFeatureName(m_ITypeBase));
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
            // The native flag comes back as a one-byte boolean, to match the U1 marshalling on the
            // return value.
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsValid(m_ITypeBase);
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
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsImplemented(m_ITypeBase);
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
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsLocked(m_ITypeBase);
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
            // The cast maps the native enum to the managed one by numeric value alone, so both
            // enums must keep the same member values.
            melvomex.CameraAPI.GenICam.AccessMode result = melvomex.CameraAPI.GenICam.ITypeBase.GetAccessMode(m_ITypeBase);
            GC.KeepAlive(this);
            return ((AccessMode)(result));
        }

        /// <summary>
        /// Gets the visibility mode.
        /// </summary>
        /// <returns>The visibility mode.</returns>
        public unsafe Visibility GetVisibility()
        {
            // This is the same by-value cast as for the access mode. The managed Visibility
            // members must match the native ones number for number.
            melvomex.CameraAPI.GenICam.Visibility result = melvomex.CameraAPI.GenICam.ITypeBase.GetVisibility(m_ITypeBase);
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
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDisplayName(m_ITypeBase));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the tooltip.
        /// </summary>
        /// <returns>The tool tip.</returns>
        public unsafe String GetToolTip()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetToolTip(m_ITypeBase));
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
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDescription(m_ITypeBase));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the value for the element of a given name.
        /// </summary>
        /// <param name="elementName">The name of the element whose value to return.</param>
        /// <returns>The value for the element of a given name.</returns>
        public unsafe String GetElement(String elementName)
        {
            // The element name is converted to a character pointer for the native call, and the
            // native answer is converted back to a managed string.
            sbyte* name = Module1.CvtSystemStrToCharPtr(elementName);
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetElement(m_ITypeBase, name));
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete(m_ITypeBase, 16uL);
            m_ITypeBase = null;
        }

        /// <summary>
        /// Only an explicit dispose, with disposing true, calls ReleaseNative(). A call with false releases
        /// nothing here.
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
            // Runs the release first. If it throws, the finalizer suppression below is skipped.
            this.Dispose(true);
            // Tells the runtime not to run a finalizer for this object, because the dispose path
            // has already run.
            System.GC.SuppressFinalize(this);
        }
    }
}
