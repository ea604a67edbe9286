namespace melvomex.CameraAPI.CLR.GenICam
{
    using melvomex.CameraAPI.GenICam;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wrapper class for unmanaged IFloat.
    /// </summary>
    /// <remarks>
    /// <para>		
    /// The float node describes a float value. It is used for hardware 
    /// nodes like gain, gamma, exposure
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
    /// <b>IFloat</b> section of the online help manual. This section includes a link to the 
    /// reference documentation for this interface. It also contains additional reference 
    /// information about the device-specific nodes that are accessed via this interface.        
    /// </para>
    /// </remarks>
    /// <seealso cref="melvomex.CameraAPI.CLR.GenICam.ITypeBase"/>
    public partial class IFloat : IDisposable
    {
        /// <summary>
        /// A pointer to the unmanaged IFloat interface.
        /// </summary>
        protected unsafe melvomex.CameraAPI.GenICam.IFloat* m_IFloat;

        /// <summary>
        /// Takes over a 16-byte native block that refers to the node; ReleaseNative() frees it.
        /// </summary>
        public unsafe IFloat(melvomex.CameraAPI.GenICam.IFloat* pIFloat)
        {
            m_IFloat = pIFloat;
        }

        /// <summary>
        /// Gets a pointer to the unmanaged IFloat interface.
        /// </summary>
        /// <returns>A pointer to the unmanaged IFloat interface.</returns>
        public unsafe melvomex.CameraAPI.GenICam.IFloat* GetCIFloat()
        {
            // Returns the field itself, not a copy. A raw pointer does not keep this wrapper
            // alive, so the caller must keep it alive while the pointer is used.
            return m_IFloat;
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
        public unsafe double GetValue()
        {
            // Reads through the native node each time, unlike GetCacheValue below. The value is a
            // double with no rounding here.
            double result = melvomex.CameraAPI.GenICam.IFloat.GetValue(m_IFloat);
            // Keeps this wrapper reachable until the native read has returned. It has to follow
            // the call, or the object could be collected while its pointer is still in use.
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
        public unsafe double GetCacheValue()
        {
            // Returns only the cached number, which can differ from GetValue once the device value
            // has changed.
            double result = melvomex.CameraAPI.GenICam.IFloat.GetCacheValue(m_IFloat);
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
        /// This method can be used to write a new value to this node. Note that some 
        /// IFloats have a minimum, maximum and increment value which can be retrieved using 
        /// the <b>GetMin</b>, <b>GetMax</b> and <b>GetInc</b> methods.
        /// Moreover, you can check if an increment or maximum value exists before attempting 
        /// to retrieve its value by using the <b>HasInc</b> and/or <b>HasMax</b> method.
        /// Note that if the value cannot be read or set, this - as any other method in the 
        /// API - will throw an exception.
        /// </remarks>
        public unsafe void SetValue(double value)
        {
            // The double is passed through as given, with no minimum, maximum or increment check
            // here. For example, with minimum 1.0 and a fixed increment of 0.5, the value 1.2 lies
            // between the valid steps 1.0 and 1.5.
            melvomex.CameraAPI.GenICam.IFloat.SetValue(m_IFloat, value);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Checks if there is a minimum value.
        /// </summary>
        /// <returns>True if there is a minimum value.</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException">Thrown if an error 
        /// occurs.</exception>
        /// <remarks>
        /// In cases where the underlying device does not provide a minimum value, this can 
        /// be used to determine that no minimum value is available (although operations on values will always 
        /// be clipped to 64-bit signed integers).
        /// </remarks>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasMin()
        {
            // The flag is returned as a one-byte boolean, to match the U1 marshalling.
            bool result = melvomex.CameraAPI.GenICam.IFloat.HasMin(m_IFloat);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Checks if there is a maximum value.
        /// </summary>
        /// <returns>True if there is a maximum value.</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException">Thrown if an error 
        /// occurs.</exception>
        /// <remarks>
        /// In cases where the underlying device does not provide a maximum value, this can 
        /// be used to determine that no maximum value is available (although operations on values will always 
        /// be clipped to 64-bit signed integers).
        /// </remarks>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasMax()
        {
            bool result = melvomex.CameraAPI.GenICam.IFloat.HasMax(m_IFloat);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Checks if an increment value exists.
        /// </summary>
        /// <returns>True if an increment value exists.</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException">Thrown if an error 
        /// occurs.</exception>
        /// <remarks>
        /// Right now increment values are only available for X and Y in the context of 
        /// GEV devices. However, we recommend to always use this method when working with 
        /// different GenTL producers.
        /// </remarks>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasInc()
        {
            // Check this before relying on GetInc, since the increment has meaning only when this
            // node has one.
            bool result = melvomex.CameraAPI.GenICam.IFloat.HasInc(m_IFloat);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the minimum value.
        /// </summary>
        /// <returns>The minimum value.</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException">Thrown if an error 
        /// occurs.</exception>
        /// <remarks>
        /// In cases where the underlying device does not provide a minimum value, the 
        /// maximum value of the 64-bit signed integer will be returned. Right now valid 
        /// minimum value can be retrieved for width and height, both 
        /// TL_StreamBufferHandlingMode enumeration, many TLParamsLocked and TriggerWaits, 
        /// and some node elements of GigE Vision devices.
        /// </remarks>
        public unsafe double GetMin()
        {
            // Check HasMin first. The double returned here cannot, on its own, tell a real limit
            // from the case where none is given.
            double result = melvomex.CameraAPI.GenICam.IFloat.GetMin(m_IFloat);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the maximum value.
        /// </summary>
        /// <returns>The maximum value.</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException">Thrown if an error 
        /// occurs.</exception>
        /// <remarks>
        /// In cases where the underlying device does not provide a maximum value, the 
        /// maximum value of the 64-bit signed integer will be returned. Right now valid 
        /// maximum value can be retrieved for width and height, TL_StreamBufferHandlingMode 
        /// enumeration, many TLParamsLocked and TriggerWaits, and some node elements of 
        /// GigE Vision devices.
        /// </remarks>
        public unsafe double GetMax()
        {
            // Check HasMax first, for the same reason as GetMin.
            double result = melvomex.CameraAPI.GenICam.IFloat.GetMax(m_IFloat);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the increment mode.
        /// </summary>
        /// <returns>The increment mode.</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException">Thrown if an error 
        /// occurs.</exception>
        /// <remarks>
        /// This method can be used to determine if increments are treated as fixed
        /// or as a list of valid values. See help for the <b>IncMode</b> enumeration
        /// and the <b>GetValidValue</b> method for more information.
        /// </remarks>
        public unsafe IncMode GetIncMode()
        {
            // The native increment mode is cast to the managed enum by numeric value, so both
            // enums must keep the same member values.
            melvomex.CameraAPI.GenICam.IncMode result = melvomex.CameraAPI.GenICam.IFloat.GetIncMode(m_IFloat);
            GC.KeepAlive(this);
            return ((IncMode)(result));
        }

        /// <summary>
        /// Gets the increment value.
        /// </summary>
        /// <returns>The increment.</returns>
        /// <remarks>
        /// Please note that the increment is only valid if GetIncMode is set
        /// to IL_INCREMENT_MODE_FIXED.
        /// </remarks>
        public unsafe double GetInc()
        {
            // In fixed mode, valid values are the minimum plus whole multiples of this step. With
            // minimum 1.0 and increment 0.5, they are 1.0, 1.5, 2.0 and so on.
            double result = melvomex.CameraAPI.GenICam.IFloat.GetInc(m_IFloat);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the number of valid values
        /// </summary>
        /// <returns>The number of valid values.</returns>
        /// <remarks>
        /// Please note that the number of valid values is only valid if GetIncType is set
        /// to IL_INCREMENT_MODE_LIST.
        /// </remarks>
        public unsafe int GetNumberOfValidValues()
        {
            // In list mode this count bounds GetValidValue. A count of 0 means no index is valid.
            int result = melvomex.CameraAPI.GenICam.IFloat.GetNumberOfValidValues(m_IFloat);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets a valid value at the specified index.
        /// </summary>
        /// <param name="index">The index whose valid value to retrieve.</param>
        /// <returns>The valid value at the specified index.</returns>
        /// <remarks>
        /// Please make sure the index is within proper range before using this method.
        /// To validate this, please ensure that the current index &gt;= 0 and 
        /// &lt; Number of Valid Values (the valid values list is sorted by increasing order).
        /// </remarks>
        public unsafe double GetValidValue(int index)
        {
            // The index is passed through unchecked. With a count of 3, only indexes 0 to 2 may be
            // used.
            double result = melvomex.CameraAPI.GenICam.IFloat.GetValidValue(m_IFloat, index);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the representation.
        /// </summary>
        /// <returns>The representation.</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException">Thrown if an error 
        /// occurs.</exception>
        /// <remarks>
        /// This method can be used to assist user interface widgets in finding the
        /// their best representation of the data. See help for the <b>FloatRepresentation</b> 
        /// enumeration for more information.
        /// See <a href="eb:GenTLDOCBase_Page_Documenting_Node_Elements.2.24.html#Documenting_Node_Elements_Register_Integer">GenTL Description File: <b>Documenting Note Elements Register Integer</b></a> 
        /// in the GenTL Standard for more information.
        /// </remarks>
        public unsafe FloatRepresentation GetRepresentation()
        {
            // The same by-value cast, from the native float representation to the managed enum.
            melvomex.CameraAPI.GenICam.FloatRepresentation result = melvomex.CameraAPI.GenICam.IFloat.GetRepresentation(m_IFloat);
            GC.KeepAlive(this);
            return ((FloatRepresentation)(result));
        }

        /// <summary>
        /// Gets the unit string.
        /// </summary>
        /// <returns>The unit.</returns>
        /// <exception cref="System.Runtime.InteropServices.COMException">Thrown if an error 
        /// occurs.</exception>
        /// <remarks>
        /// This method can be used to get a string describing the engineering unit associated with this
        /// node, eg. "ms".
        /// </remarks>
        public unsafe String GetUnit()
        {
            // The unit text is converted into a managed string before KeepAlive runs.
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.IFloat.GetUnit(m_IFloat));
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
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetType((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat)));
            // Must stay after the native call, so the wrapper cannot be collected while its
            // pointer is being read.
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the type name of this node.
        /// </summary>
        /// <returns>The type name of this node.</returns>
        public unsafe String GetTypeName()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetTypeName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the category name.
        /// </summary>
        /// <returns>The category name.</returns>
        public unsafe String GetCategory()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetCategory((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the feature name.
        /// </summary>
        /// <returns>The feature name.</returns>
        public unsafe String GetFeatureName()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetFeatureName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat)));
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
            // Uses the same base-pointer cast. The flag comes back as a one-byte boolean.
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsValid((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat));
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
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsImplemented((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat));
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
            bool result = melvomex.CameraAPI.GenICam.ITypeBase.IsLocked((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat));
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
            // The native access mode becomes the managed enum by numeric value alone, with no
            // range check.
            melvomex.CameraAPI.GenICam.AccessMode result = melvomex.CameraAPI.GenICam.ITypeBase.GetAccessMode((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat));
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
            melvomex.CameraAPI.GenICam.Visibility result = melvomex.CameraAPI.GenICam.ITypeBase.GetVisibility((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat));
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
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDisplayName((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gets the tooltip.
        /// </summary>
        /// <returns>The tool tip.</returns>
        public unsafe String GetToolTip()
        {
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetToolTip((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat)));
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
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetDescription((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat)));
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
            String result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.ITypeBase.GetElement((melvomex.CameraAPI.GenICam.ITypeBase*)(m_IFloat), name));
            Marshal.FreeHGlobal((IntPtr)name);
            GC.KeepAlive(this);
            return result;
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete(m_IFloat, 16uL);
            m_IFloat = null;
        }

        /// <summary>
        /// Only disposing true reaches ReleaseNative(). A call with false releases nothing here.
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
            // Runs the release first. The finalizer suppression below is skipped if this throws.
            this.Dispose(true);
            // Stops the runtime from also finalizing this object after the dispose path has run.
            System.GC.SuppressFinalize(this);
        }
    }
}
