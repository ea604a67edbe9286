namespace melvomex.CameraAPI.CLR.GenICam
{
    using melvomex.CameraAPI.GenICam;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wrapper class for unmanaged IString.
    /// </summary>
    /// <remarks>
    /// <para>		
    /// The string node describes a C-type 8-bit ASCII format string value. It is typically 
    /// used to hold node descriptions or names.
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
    /// <b>IString</b> section of the online help manual. This section includes a link to the 
    /// reference documentation for this interface. It also contains additional reference 
    /// information about the device-specific nodes that are accessed via this interface.        
    /// </para>
    /// </remarks>
    /// <seealso cref="melvomex.CameraAPI.CLR.GenICam.ITypeBase"/>
    public partial class IString : IDisposable
    {
        /// <summary>
        /// A pointer to the unmanaged IString interface.
        /// </summary>
        protected unsafe melvomex.CameraAPI.GenICam.IString* m_IString;

        /// <summary>
        /// Takes over a 16-byte native block that refers to the node; ReleaseNative() frees it.
        /// </summary>
        public unsafe IString(melvomex.CameraAPI.GenICam.IString* pIString)
        {
            m_IString = pIString;
        }

        /// <summary>
        /// Gets a pointer to the unmanaged IString interface.
        /// </summary>
        /// <returns>A pointer to the unmanaged IString interface.</returns>
        public unsafe melvomex.CameraAPI.GenICam.IString* GetCIString()
        {
            // Returns the field itself, not a copy. Holding the pointer does not keep this wrapper
            // alive, so the wrapper must outlive every use of it.
            return m_IString;
        }

        /// <summary>
        /// Gets the current value.
        /// </summary>
        /// <returns>The current value.</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException">Thrown if an error 
        /// occurs.</exception>
        /// <remarks>
        /// This method can be used to read this node's value. Note that if the value cannot be read, this - as any
        /// other method in the API - will throw an exception.
        /// </remarks>
        public unsafe String GetValue()
        {
            // The native text is converted into a managed string before KeepAlive runs, so the
            // returned string does not point into native memory.
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.IString.GetValue(m_IString));
            // Keeps this wrapper reachable until the native read has returned. It must stay after
            // that call.
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the cached value.
        /// </summary>
        /// <returns>The current cache value.</returns>
        /// <remarks>
        /// This method can be used to read the value in cache for this node. Please note that
        /// the value in the cache may no longer be up to date. This method will never throw
        /// an exception.
        /// </remarks>
        public unsafe String GetCacheValue()
        {
            // Returns only the cached text, which can differ from GetValue once the device value
            // has changed.
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.IString.GetCacheValue(m_IString));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="value">The value to use.</param>
        /// <exception cref="System.Runtime.InteropServices.COMException">Thrown if an error 
        /// occurs.</exception>
        /// <remarks>
        /// This method can be used to write a new value to this node. Note that if the value cannot be read or set, 
        /// this - as any other method in the API - will throw an exception.
        /// </remarks>
        public unsafe void SetValue(String value)
        {
            // The managed string is converted to a character pointer and passed on as given. This
            // wrapper does no length check against GetMaxLength, so any limit is enforced only by
            // the native call.
            sbyte* text = Module1.CvtSystemStrToCharPtr(value);
            melvomex.CameraAPI.GenICam.IString.SetValue(m_IString, text);
            Marshal.FreeHGlobal((IntPtr)text);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gets the maximum length.
        /// </summary>
        /// <returns>The maximum length.</returns>
        /// <remarks>
        /// This method can be used to determine what the maximum length of an IString can be. This is useful 
        /// when creating buffers to read from an IString. Please note that for the majority of cases, this method will 
        /// return 0. This indicates that the string is of variable length. This can occur, for example, when 
        /// replaying a recorded node list. In this case, the largest string to fit in the recorded list will be
        /// used to determine the size of the string.
        /// </remarks>
        public unsafe int GetMaxLength()
        {
            // The length is returned as given. Callers sizing a buffer from it must handle the 0
            // case separately, because 0 gives no bound.
            int result = melvomex.CameraAPI.GenICam.IString.GetMaxLength(m_IString);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the type of this node. 
        /// </summary>
        /// <returns>The type of this node.</returns>
        public unsafe String GetType()
        {
            // The common queries take the base pointer. The cast changes only the pointer type,
            // not the address. This GetType hides Object.GetType, so a call through an object
            // reference still returns the runtime Type.
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetType((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString)));
            // Must follow the native call, so the wrapper cannot be collected while its pointer is
            // still in use.
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the type name of this node.
        /// </summary>
        /// <returns>The type name of this node.</returns>
        public unsafe String GetTypeName()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetTypeName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the category name.
        /// </summary>
        /// <returns>The category name.</returns>
        public unsafe String GetCategory()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetCategory((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the feature name.
        /// </summary>
        /// <returns>The feature name.</returns>
        public unsafe String GetFeatureName()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetFeatureName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString)));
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
            // Uses the same base-pointer cast. The flag is returned as a one-byte boolean to match
            // the U1 marshalling.
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsValid((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString));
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
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsImplemented((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString));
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
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsLocked((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString));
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
            // The native access mode is mapped to the managed enum by numeric value alone, with no
            // range check, so both enums must keep the same member values.
            melvomex.CameraAPI.GenICam.AccessMode result = melvomex.CameraAPI.GenICam.ITypeBase.GetAccessMode((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString));
            GC.KeepAlive(this);
            return ((AccessMode)(result));
        }

        /// <summary>
        /// Gets the visibility mode.
        /// </summary>
        /// <returns>The visibility mode.</returns>
        public unsafe Visibility GetVisibility()
        {
            // The same by-value enum cast, here for visibility.
            melvomex.CameraAPI.GenICam.Visibility result = melvomex.CameraAPI.GenICam.ITypeBase.GetVisibility((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString));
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
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDisplayName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the tooltip.
        /// </summary>
        /// <returns>The tool tip.</returns>
        public unsafe String GetToolTip()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetToolTip((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString)));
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
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDescription((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString)));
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
            // The element name is converted to a character pointer for the native call, and the
            // answer is converted back to a managed string.
            sbyte* name = Module1.CvtSystemStrToCharPtr(elementName);
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetElement((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IString), name));
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete(m_IString, 16uL);
            m_IString = null;
        }

        /// <summary>
        /// Only disposing true reaches ReleaseNative(). A call with false does nothing here.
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
            // Runs the release first. The finalizer suppression below is reached only if it
            // returns normally.
            this.Dispose(true);
            // Stops the runtime from also finalizing this object after the dispose path has run.
            System.GC.SuppressFinalize(this);
        }
    }
}
