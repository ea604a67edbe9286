/*
 * Wraps a native camera library for managed callers. Most wrapper classes own one fixed-size
 * native block, allocated with Module1.@new in the constructor and returned to Module1.delete with
 * the same byte count on Dispose. Each exposes the raw pointer through a GetC... method so other
 * wrappers can hand it to native calls. Cameras are reached by running DeviceManager.Update, then
 * using GetNumberOfCameras and GetCameraInfo, or GetCameraHandleByIPAddress, to fill a Handle,
 * which Camera.Connect consumes before Start, GetImage or the callbacks. Native status ints are
 * cast to ErrorType and wrapped in Error, whose GetDescription gives the text, and methods call
 * GC.KeepAlive(this) after native work so the wrapper outlives the pointer it passed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace melvomex.CameraAPI.CLR
{
	/// <summary>
	/// Holds only an ErrorType code and no native memory, so disposing it has no effect.
	/// </summary>
	public class Error : IDisposable
	{
		/// <summary>
		/// The only state an Error has. Every operator, GetType and GetDescription read it, and
		/// both op_Assign overloads overwrite it in place.
		/// </summary>
		private ErrorType m_errType;

		public Error(ErrorType errorType)
		{
			this.m_errType = errorType;
		}

		/// <summary>
		/// A default Error starts at NVT_OK, so it compares equal to ErrorType.NVT_OK until it is
		/// reassigned.
		/// </summary>
		public Error()
		{
			this.m_errType = ErrorType.NVT_OK;
		}

		private void Destroy()
		{
		}

		[SpecialName]
		public Error op_Assign(Enum errorType)
		{
			// The instance is changed in place and returned, so every reference to this Error sees
			// the new code. The argument must hold a boxed value that unboxes to ErrorType.
			this.m_errType = (ErrorType)errorType;
			return this;
		}

		/// <summary>
		/// Copies the code of error into this instance and returns this instance, so error must be
		/// non-null. The two objects stay separate, and later changes to one do not reach the
		/// other.
		/// </summary>
		[SpecialName]
		public Error op_Assign(Error error)
		{
			this.m_errType = error.m_errType;
			return this;
		}

		/// <summary>
		/// Callers such as Camera.Connect write result == ErrorType.NVT_OK. The enum constant is
		/// boxed to Enum and selects this overload, not the Error-to-Error one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Error error, Enum errorType)
		{
			// object.Equals on a boxed enum compares the type as well as the value. An argument of
			// another enum type with the same number therefore returns false. A null error throws
			// NullReferenceException.
			return object.Equals(errorType, error.m_errType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Error errorA, Error errorB)
		{
			// Both operands are dereferenced, so a null on either side throws instead of
			// comparing.
			return errorB.m_errType == errorA.m_errType;
		}

		/// <summary>
		/// Returns the exact opposite of the matching == overload, with the same type-sensitive
		/// comparison and the same throw on a null error.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Error error, Enum errorType)
		{
			if (object.Equals(errorType, error.m_errType))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The exact opposite of the Error-to-Error ==, and a null on either side throws here too.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Error errorA, Error errorB)
		{
			if (errorB.m_errType == errorA.m_errType)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// This hides object.GetType. Called through an object-typed reference, it still returns
		/// System.Type, not the error code.
		/// </summary>
		public ErrorType GetType()
		{
			return this.m_errType;
		}

		/// <summary>
		/// Maps the code to fixed English text through range checks and switches. For example,
		/// NVT_ERROR_TIMEOUT passes the first bound, misses the equality test and returns "Timeout"
		/// from the switch. The text depends on the code alone, so two Errors with the same code
		/// give equal text.
		/// </summary>
		public string GetDescription()
		{
			ErrorType errorType = this.m_errType;
			// Codes fall in three bands: up to NVT_ERROR_INVALID_CAMERA_INTERFACE, then up to
			// NVT_ERROR_GVCP_NOT_IMPLEMENTED, then up to NVT_ERROR_GVCP_STATUS_ERROR. Any code
			// above the last bound, and any code inside a band with no matching case, falls
			// through to "Unknown Error." at the end. NVT_ERROR_UNDEFINED lands in the first band.
			if (errorType <= ErrorType.NVT_ERROR_INVALID_CAMERA_INTERFACE)
			{
				if (errorType == ErrorType.NVT_ERROR_INVALID_CAMERA_INTERFACE)
				{
					return "Invalid camera interface.";
				}
				switch (errorType)
				{
				case ErrorType.NVT_ERROR_UNDEFINED:
					return "Undefined error";
				case ErrorType.NVT_OK:
					return "OK";
				case ErrorType.NVT_ERROR_FAILED:
					return "General failure";
				case ErrorType.NVT_ERROR_TIMEOUT:
					return "Timeout";
				case ErrorType.NVT_ERROR_NO_IMAGE:
					return "No image";
				case ErrorType.NVT_ERROR_NOT_IMPLEMENTED:
					return "This function is not implemented";
				case ErrorType.NVT_ERROR_NOT_OPENED:
					return "Camera has not been opened";
				case ErrorType.NVT_ERROR_NOT_STARTED:
					return "Camera has not been started";
				case ErrorType.NVT_ERROR_ALREADY_OPENED:
					return "Camera is aleady opened";
				case ErrorType.NVT_ERROR_ALREADY_STARTED:
					return "Camera is aleady started";
				case ErrorType.NVT_ERROR_FAILED_TO_OPEN:
					return "failed to open";
				case ErrorType.NVT_ERROR_FAILED_TO_START:
					return "failed to start";
				case ErrorType.NVT_ERROR_FAILED_TO_GET_HANDLE:
					return "failed to get handle";
				case ErrorType.NVT_ERROR_INVALID_HANDLE:
					return "invalid handle";
				case ErrorType.NVT_ERROR_FAILED_TO_ACCESS_REGISTER:
					return "failed to access register";
				case ErrorType.NVT_ERROR_INVALID_REGISTER_ADDRESS:
					return "invalid register address";
				case ErrorType.NVT_ERROR_FORMAT_NOT_SUPPORTED:
					return "this format not supported";
				case ErrorType.NVT_ERROR_INVALID_FORMAT:
					return "invalid format";
				case ErrorType.NVT_ERROR_FAILED_TO_SAVE_IMAGE:
					return "failed to save image";
				case ErrorType.NVT_ERROR_INVALID_CHANNEL_NUMBER:
					return "invalid channel number";
				case ErrorType.NVT_ERROR_ABS_CONTROL_NOT_SUPPORTED:
					return "abs control not supported";
				case ErrorType.NVT_ERROR_INVALID_INTERFACE:
					return "invalid interface";
				case ErrorType.NVT_ERROR_REG_INVALID_RESPONSE:
					return "invalid register response";
				case ErrorType.NVT_ERROR_REG_FAULT:
					return "register fault";
				case ErrorType.NVT_ERROR_FAILED_TO_CREATE_SOCKET:
					return "Failed to create socket.";
				case ErrorType.NVT_ERROR_INVALID_ARGUMENT:
					return "Invalid argument.";
				case ErrorType.NVT_ERROR_FAILED_TO_LOAD_IMAGE:
					return "Failed to load image.";
				case ErrorType.NVT_ERROR_FAILED_TO_LOAD_XML:
					return "Failed to load xml file.";
				case ErrorType.NVT_ERROR_FAILED_TO_EXTRACT_XML_FILE:
					return "Failed to extract camera description file.";
				case ErrorType.NVT_ERROR_INVALID_VALUE:
					return "Invalid value.";
				case ErrorType.NVT_ERROR_BUFFER_TOO_SMALL:
					return "Buffer is too small.";
				case ErrorType.NVT_ERROR_INCOMPLETE_IMAGE:
					return "Incomplete image.";
				case ErrorType.NVT_ERROR_INVALID_OPERATION:
					return "Invalid operation. Please check function call sequence.";
				}
			}
			else if (errorType <= ErrorType.NVT_ERROR_GVCP_NOT_IMPLEMENTED)
			{
				if (errorType == ErrorType.NVT_ERROR_GVCP_NOT_IMPLEMENTED)
				{
					return "Command is not supported by the device.";
				}
				if (errorType == ErrorType.NVT_ERROR_FEATURE_NOT_FOUND)
				{
					return "Feature is not found.";
				}
				if (errorType == ErrorType.NVT_ERROR_FEATURE_TYPE_MISMATCH)
				{
					return "Feature type is mismatched.";
				}
				if (errorType == ErrorType.NVT_ERROR_ELEMENT_NOT_FOUND)
				{
					return "Element is not found.";
				}
				if (errorType == ErrorType.NVT_ERROR_XML_PARSE_ERROR)
				{
					return "Failed to parse register description xml file.";
				}
			}
			else if (errorType <= ErrorType.NVT_ERROR_GVCP_STATUS_ERROR)
			{
				if (errorType == ErrorType.NVT_ERROR_GVCP_STATUS_ERROR)
				{
					return "Generic GVCP error. ";
				}
				switch (errorType)
				{
				case ErrorType.NVT_ERROR_GVCP_INVALID_PARAMETER:
					return "At least one parameter provided in the command is invalid(or out of range) for the device.";
				case ErrorType.NVT_ERROR_GVCP_STATUS_INVALID_ADDRESS:
					return "An attempt was made to access a non-existent address space location.";
				case ErrorType.NVT_ERROR_GVCP_STATUS_WRITE_PROTECT:
					return "The addressed register cannot be written to";
				case ErrorType.NVT_ERROR_GVCP_STATUS_BAD_ALIGNMENT:
					return "A badly aligned address offset or data size was specified.";
				case ErrorType.NVT_ERROR_GVCP_STATUS_ACCESS_DENIED:
					return "Access denied.";
				case ErrorType.NVT_ERROR_GVCP_STATUS_BUSY:
					return "Device is busy";
				case ErrorType.NVT_ERROR_GVCP_STATUS_PACKET_UNAVAILABLE:
					return "The requested packet is not available anymore. ";
				case ErrorType.NVT_ERROR_GVCP_STATUS_DATA_OVERRN:
					return "Internal memory of GVSP transmitter overrun.";
				case ErrorType.NVT_ERROR_GVCP_STATUS_INVALID_HEADER:
					return "The message header is not valid. Some of its fields do not match the specification.";
				case ErrorType.NVT_ERROR_GVCP_STATUS_PACKET_NOT_YET_AVAILABLE:
					return "Not used starting with GigE Vision 2.0.  Consult GigE Vision 1.2 for a detailed list. ";
				case ErrorType.NVT_ERROR_GVCP_STATUS_PACKET_AND_PREV_REMOVED_FROM_MEMORY:
					return "The requested packet and all previous ones are not available anymore and have been discarded from the GVSP transmitter memory.";
				case ErrorType.NVT_ERROR_GVCP_STATUS_PACKET_REMOVED_FROM_MEMORY:
					return "The requested packet is not available anymore and has been discarded from the GVSP transmitter memory. ";
				case ErrorType.NVT_ERROR_GVCP_STATUS_NO_REF_TIME:
					return "The device is not synchronized to a master clock to be used as time reference. ";
				case ErrorType.NVT_ERROR_GVCP_STATUS_PACKET_TEMPORARILY_UNAVAILABLE:
					return "The packet cannot be resent at the moment due to temporary bandwidth issues and should be requested again in the future.";
				case ErrorType.NVT_ERROR_GVCP_STATUS_OVERFLOW:
					return "A device queue or packet data has overflowed.";
				case ErrorType.NVT_ERROR_GVCP_STATUS_ACTION_LATE:
					return "The requested scheduled action command was requested at a time that is already past. ";
				}
			}
			return "Unknown Error.";
		}

		/// <summary>
		/// Only an explicit Dispose reaches Destroy, and Destroy does nothing, so the code and
		/// every comparison still work after Dispose.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Owns one 64-byte native image block from construction until Dispose. GetCImage lends its
	/// pointer to native calls such as Camera.GetImage, which act on that block in place.
	/// </summary>
	public class Image : IDisposable
	{
		protected unsafe melvomex.CameraAPI.Image* m_Image;

		/// <summary>
		/// No native initializer runs here. The block gets its content from a later native call
		/// that receives it, such as Create, CreateJPEG or Camera.GetImage.
		/// </summary>
		public unsafe Image()
		{
			this.m_Image = (melvomex.CameraAPI.Image*)Module1.@new(64uL);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Copies the native image, buffer included, since the native block is only lent for the
		/// length of a callback.
		/// </summary>
		public unsafe Image(melvomex.CameraAPI.Image* pImage)
		{
			// The new block is allocated first so Copy has a destination. pImage itself is not
			// stored, so ownership of it stays with the caller.
			this.m_Image = (melvomex.CameraAPI.Image*)Module1.@new(64uL);
			melvomex.CameraAPI.Image.Copy(this.m_Image, pImage);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The native image is passed to its native Destroy before its 64-byte block is deleted.
		/// Swapping the two would hand freed memory to that call.
		/// </summary>
		private unsafe void Destroy()
		{
			melvomex.CameraAPI.Image* ptr = this.m_Image;
			if (ptr != null)
			{
				melvomex.CameraAPI.Image.Destroy(ptr);
				Module1.delete(ptr, 64uL);
			}
			// Keeps this wrapper reachable until the native calls above have finished with
			// m_Image.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Runs the same two native steps in the same order as Destroy. Being private, it is
		/// reached only through Dispose(false).
		/// </summary>
		private unsafe void DestroyOnFinalize()
		{
			melvomex.CameraAPI.Image* ptr = this.m_Image;
			if (ptr != null)
			{
				melvomex.CameraAPI.Image.Destroy(ptr);
				Module1.delete(ptr, 64uL);
			}
			GC.KeepAlive(this);
		}

		public unsafe int GetWidth()
		{
			// Reads the first 32-bit field of the native image as its width. m_Image must be
			// non-null here.
			return *(int*)this.m_Image;
		}

		/// <summary>
		/// Returns the raw pointer without copying. It is valid only until Dispose deletes the
		/// block, so callers must not keep it past that.
		/// </summary>
		public unsafe melvomex.CameraAPI.Image* GetCImage()
		{
			return this.m_Image;
		}

		/// <summary>
		/// Forwards to the native Create on the owned block. The managed PixelFormat is cast by
		/// number, so both PixelFormat enums must keep identical values.
		/// </summary>
		public unsafe void Create(int iWidth, int iHeight, PixelFormat ePixelFormat, uint uiChunkSize)
		{
			melvomex.CameraAPI.Image.Create(this.m_Image, iWidth, iHeight, (melvomex.CameraAPI.PixelFormat)ePixelFormat, uiChunkSize);
			GC.KeepAlive(this);
		}

		public unsafe void Create(int iWidth, int iHeight, PixelFormat ePixelFormat)
		{
			// Same as the four-argument overload, with a chunk size of 0.
			melvomex.CameraAPI.Image.Create(this.m_Image, iWidth, iHeight, (melvomex.CameraAPI.PixelFormat)ePixelFormat, 0u);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Like Create, with uiDataSize and uiChunkSize passed through unchanged. The managed
		/// PixelFormat is again cast by number.
		/// </summary>
		public unsafe void CreateJPEG(int iWidth, int iHeight, PixelFormat ePixelFormat, uint uiDataSize, uint uiChunkSize)
		{
			melvomex.CameraAPI.Image.CreateJPEG(this.m_Image, iWidth, iHeight, (melvomex.CameraAPI.PixelFormat)ePixelFormat, uiDataSize, uiChunkSize);
			GC.KeepAlive(this);
		}

		public unsafe void CreateJPEG(int iWidth, int iHeight, PixelFormat ePixelFormat, uint uiDataSize)
		{
			// Same as the five-argument overload, with a chunk size of 0.
			melvomex.CameraAPI.Image.CreateJPEG(this.m_Image, iWidth, iHeight, (melvomex.CameraAPI.PixelFormat)ePixelFormat, uiDataSize, 0u);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Calls the native Release on the block but does not delete it. The 64-byte block itself
		/// is freed only through Dispose.
		/// </summary>
		public unsafe void Release()
		{
			melvomex.CameraAPI.Image.Release(this.m_Image);
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// An explicit Dispose goes through Destroy. A call with disposing false goes through
			// DestroyOnFinalize, which releases the same native image in the same order.
			if (disposing)
			{
				this.Destroy();
				return;
			}
			this.DestroyOnFinalize();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// NetworkAdapterInfo.GetSubnet fills this. It pins both arrays as they are, so their lengths
	/// are the space the native call writes into.
	/// </summary>
	public class Subnet
	{
		public byte[] address;

		public byte[] mask;

		public Subnet()
		{
			// Four bytes each, one per IPv4 octet.
			this.address = new byte[4];
			this.mask = new byte[4];
		}
	}
	/// <summary>
	/// Holds a zero-filled six-byte array until a caller writes to it.
	/// </summary>
	public class MACAddress
	{
		public byte[] address;

		public MACAddress()
		{
			// Six bytes, one per MAC octet.
			this.address = new byte[6];
		}
	}
	public class Gateway
	{
		public byte[] address;

		public Gateway()
		{
			// Four bytes, one per IPv4 octet.
			this.address = new byte[4];
		}
	}
	/// <summary>
	/// Owns an 8-byte native block that DeviceManager.GetCameraInfo(uint, CameraInfo) receives by
	/// pointer. Every getter then reads the native object through that same pointer.
	/// </summary>
	public class CameraInfo : IDisposable
	{
		protected unsafe melvomex.CameraAPI.CameraInfo* m_CameraInfo;

		public unsafe CameraInfo()
		{
			this.m_CameraInfo = (melvomex.CameraAPI.CameraInfo*)Module1.@new(8uL);
			GC.KeepAlive(this);
		}

		private unsafe void Destroy()
		{
			melvomex.CameraAPI.CameraInfo* ptr = this.m_CameraInfo;
			if (ptr != null)
			{
				// The native object is passed to its native Destroy before its 8-byte block is
				// deleted. Swapping the two would hand freed memory to that call.
				melvomex.CameraAPI.CameraInfo.Destroy(ptr);
				Module1.delete(ptr, 8uL);
			}
			GC.KeepAlive(this);
		}

		public unsafe melvomex.CameraAPI.CameraInfo* GetCCameraInfo()
		{
			return this.m_CameraInfo;
		}

		/// <summary>
		/// Each string getter here turns the native char pointer into a new managed string. The
		/// returned string therefore does not depend on the native block after Dispose.
		/// </summary>
		public unsafe string GetID()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.CameraInfo.GetID(this.m_CameraInfo));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetManufacturer()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.CameraInfo.GetManufacturer(this.m_CameraInfo));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetModelName()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.CameraInfo.GetModelName(this.m_CameraInfo));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetTransportLayer()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.CameraInfo.GetTransportLayer(this.m_CameraInfo));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetDisplayName()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.CameraInfo.GetDisplayName(this.m_CameraInfo));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Returns the native status as a raw int, with no mapping to an enum.
		/// </summary>
		public unsafe int GetAccessStatus()
		{
			int result = melvomex.CameraAPI.CameraInfo.GetAccessStatus(this.m_CameraInfo);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetUserDefinedName()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.CameraInfo.GetUserDefinedName(this.m_CameraInfo));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetSerialNumber()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.CameraInfo.GetSerialNumber(this.m_CameraInfo));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetDeviceVersion()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.CameraInfo.GetDeviceVersion(this.m_CameraInfo));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe ulong GetTimestampFrequency()
		{
			ulong result = melvomex.CameraAPI.CameraInfo.GetTimestampFrequency(this.m_CameraInfo);
			GC.KeepAlive(this);
			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Owns a 248-byte native block, allocated in the constructor and deleted on Dispose.
	/// </summary>
	public class GEVCameraInfo : IDisposable
	{
		/// <summary>
		/// Read from offset 0 by DeviceManager.GetCameraInfo. Every public field of this class is
		/// written only by that method and only when it returns NVT_OK; otherwise a field keeps its
		/// earlier value, or its default on a new instance.
		/// </summary>
		public ushort spec_version_major;

		public ushort spec_version_minor;

		public uint device_mode;

		public ushort reserved_0;

		public byte[] device_MAC_address_h;

		public byte[] device_MAC_address_l;

		public uint IP_config_options;

		public uint IP_config_current;

		public uint reserved_1;

		public uint reserved_2;

		public uint reserved_3;

		public byte[] current_IP;

		public uint reserved_4;

		public uint reserved_5;

		public uint reserved_6;

		public byte[] current_subnet_mask;

		public uint reserved_7;

		public uint reserved_8;

		public uint reserved_9;

		public byte[] default_gateway;

		/// <summary>
		/// The six string fields come from fixed-width text fields cut at their first null by
		/// DeviceManager.Text. They stay null on an instance that has never been filled.
		/// </summary>
		public string manufacturer_name;

		public string model_name;

		public string device_version;

		public string manufacturer_specific_information;

		public string serial_number;

		public string user_defined_name;

		/// <summary>
		/// DeviceManager.GetCameraInfo passes this pointer to the native call and then reads the
		/// managed fields from the same 248 bytes, so the block must still exist during that call.
		/// </summary>
		protected unsafe melvomex.CameraAPI.GEVCameraInfo* m_GEVCameraInfo;

		public unsafe GEVCameraInfo()
		{
			// This size and the 248 passed to delete in Destroy must stay equal. Changing only one
			// leaves the sized delete mismatched.
			this.m_GEVCameraInfo = (melvomex.CameraAPI.GEVCameraInfo*)Module1.@new(248uL);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Deletes the block without a native Destroy call, unlike CameraInfo. The managed fields
		/// copied out earlier stay readable after Dispose.
		/// </summary>
		private unsafe void Destroy()
		{
			melvomex.CameraAPI.GEVCameraInfo* ptr = this.m_GEVCameraInfo;
			if (ptr != null)
			{
				Module1.delete(ptr, 248uL);
			}
			GC.KeepAlive(this);
		}

		public unsafe melvomex.CameraAPI.GEVCameraInfo* GetCGEVCameraInfo()
		{
			return this.m_GEVCameraInfo;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public class U3VCameraInfo : IDisposable
	{
		public ushort spec_version_major;

		public ushort spec_version_minor;

		public string manufacturer_name;

		public string model_name;

		public string device_version;

		public string manufacturer_specific_information;

		public string serial_number;

		public string user_defined_name;

		protected unsafe melvomex.CameraAPI.U3VCameraInfo* m_U3VCameraInfo;

		public unsafe U3VCameraInfo()
		{
			// This size and the 180 passed to delete in Destroy must stay equal.
			this.m_U3VCameraInfo = (melvomex.CameraAPI.U3VCameraInfo*)Module1.@new(180uL);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only deletes the 180-byte block; no native Destroy runs first.
		/// </summary>
		private unsafe void Destroy()
		{
			melvomex.CameraAPI.U3VCameraInfo* ptr = this.m_U3VCameraInfo;
			if (ptr != null)
			{
				Module1.delete(ptr, 180uL);
			}
			GC.KeepAlive(this);
		}

		public unsafe melvomex.CameraAPI.U3VCameraInfo* GetCU3VCameraInfo()
		{
			return this.m_U3VCameraInfo;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public class NU3CameraInfo : IDisposable
	{
		public string manufacturer;

		public string model_name;

		public string serial_number;

		public string device_version;

		protected unsafe melvomex.CameraAPI.NU3CameraInfo* m_NU3CameraInfo;

		public unsafe NU3CameraInfo()
		{
			// This size and the 114 passed to delete in Destroy must stay equal.
			this.m_NU3CameraInfo = (melvomex.CameraAPI.NU3CameraInfo*)Module1.@new(114uL);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only deletes the 114-byte block; no native Destroy runs first.
		/// </summary>
		private unsafe void Destroy()
		{
			melvomex.CameraAPI.NU3CameraInfo* ptr = this.m_NU3CameraInfo;
			if (ptr != null)
			{
				Module1.delete(ptr, 114uL);
			}
			GC.KeepAlive(this);
		}

		public unsafe melvomex.CameraAPI.NU3CameraInfo* GetCNU3CameraInfo()
		{
			return this.m_NU3CameraInfo;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Declares the same public fields and the same 248-byte block size as GEVCameraInfo.
	/// </summary>
	public class TTACameraInfo : IDisposable
	{
		public ushort spec_version_major;

		public ushort spec_version_minor;

		public uint device_mode;

		public ushort reserved_0;

		public byte[] device_MAC_address_h;

		public byte[] device_MAC_address_l;

		public uint IP_config_options;

		public uint IP_config_current;

		public uint reserved_1;

		public uint reserved_2;

		public uint reserved_3;

		public byte[] current_IP;

		public uint reserved_4;

		public uint reserved_5;

		public uint reserved_6;

		public byte[] current_subnet_mask;

		public uint reserved_7;

		public uint reserved_8;

		public uint reserved_9;

		public byte[] default_gateway;

		public string manufacturer_name;

		public string model_name;

		public string device_version;

		public string manufacturer_specific_information;

		public string serial_number;

		public string user_defined_name;

		protected unsafe melvomex.CameraAPI.TTACameraInfo* m_TTACameraInfo;

		public unsafe TTACameraInfo()
		{
			// This size and the 248 passed to delete in Destroy must stay equal.
			this.m_TTACameraInfo = (melvomex.CameraAPI.TTACameraInfo*)Module1.@new(248uL);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only deletes the 248-byte block; no native Destroy runs first.
		/// </summary>
		private unsafe void Destroy()
		{
			melvomex.CameraAPI.TTACameraInfo* ptr = this.m_TTACameraInfo;
			if (ptr != null)
			{
				Module1.delete(ptr, 248uL);
			}
			GC.KeepAlive(this);
		}

		public unsafe melvomex.CameraAPI.TTACameraInfo* GetCTTACameraInfo()
		{
			return this.m_TTACameraInfo;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class NetworkAdapterInfo : IDisposable
	{
		/// <summary>
		/// The 16-byte block that DeviceManager.GetCameraInfo receives by pointer for GEV cameras.
		/// The getters below read the native object through it.
		/// </summary>
		protected unsafe melvomex.CameraAPI.NetworkAdapterInfo* m_NetworkAdapterInfo;

		public unsafe NetworkAdapterInfo()
		{
			this.m_NetworkAdapterInfo = (melvomex.CameraAPI.NetworkAdapterInfo*)Module1.@new(16uL);
			GC.KeepAlive(this);
		}

		private unsafe void Destroy()
		{
			melvomex.CameraAPI.NetworkAdapterInfo* ptr = this.m_NetworkAdapterInfo;
			if (ptr != null)
			{
				Module1.delete(ptr, 16uL);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Unlike most methods here, it reports failure by throwing MelvomexException with the
		/// native code instead of returning an Error. index is passed without a check, and
		/// GetNumberOfSubnets gives the count to stay within. The fixed block pins both four-byte
		/// arrays only for the native call, so the native side must not keep those pointers.
		/// </summary>
		public unsafe Subnet GetSubnet(int index)
		{
			Subnet subnet = new Subnet();
			ErrorType error;
			fixed (byte* address = subnet.address, mask = subnet.mask)
			{
				error = (ErrorType)melvomex.CameraAPI.NetworkAdapterInfo.GetSubnet(this.m_NetworkAdapterInfo, index, address, mask);
			}
			GC.KeepAlive(this);
			// The check runs after GC.KeepAlive, so the wrapper stays alive through the native
			// call whether or not that call fails.
			if (error != ErrorType.NVT_OK)
			{
				throw new MelvomexException(error);
			}
			return subnet;
		}

		public unsafe melvomex.CameraAPI.NetworkAdapterInfo* GetCNetworkAdapterInfo()
		{
			return this.m_NetworkAdapterInfo;
		}

		public unsafe string GetAdapterName()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.NetworkAdapterInfo.GetAdapterName(this.m_NetworkAdapterInfo));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetFriendlyName()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.NetworkAdapterInfo.GetFriendlyName(this.m_NetworkAdapterInfo));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetDescription()
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.NetworkAdapterInfo.GetDescription(this.m_NetworkAdapterInfo));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe int GetNumberOfSubnets()
		{
			int result = melvomex.CameraAPI.NetworkAdapterInfo.GetNumberOfSubnets(this.m_NetworkAdapterInfo);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe int GetNumberOfGateways()
		{
			int result = melvomex.CameraAPI.NetworkAdapterInfo.GetNumberOfGateways(this.m_NetworkAdapterInfo);
			GC.KeepAlive(this);
			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public class HostControllerInfo : IDisposable
	{
		/// <summary>
		/// Read by Destroy and GetCHostControllerInfo. Destroy skips both native steps while it is
		/// null.
		/// </summary>
		protected unsafe melvomex.CameraAPI.HostControllerInfo* m_HostControllerInfo;

		private unsafe void Destroy()
		{
			melvomex.CameraAPI.HostControllerInfo* ptr = this.m_HostControllerInfo;
			if (ptr != null)
			{
				// The native Destroy receives the native object before its 8-byte block is deleted.
				// This order must hold.
				melvomex.CameraAPI.HostControllerInfo.Destroy(ptr);
				Module1.delete(ptr, 8uL);
			}
			GC.KeepAlive(this);
		}

		public unsafe melvomex.CameraAPI.HostControllerInfo* GetCHostControllerInfo()
		{
			return this.m_HostControllerInfo;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Owns a 24-byte native handle. DeviceManager.GetCameraHandleByIPAddress receives it by
	/// pointer, and Camera.Connect reads it through GetCHandle.
	/// </summary>
	public class Handle : IDisposable
	{
		protected unsafe melvomex.CameraAPI.Handle* handle;

		public unsafe Handle()
		{
			this.handle = (melvomex.CameraAPI.Handle*)Module1.@new(24uL);
			GC.KeepAlive(this);
		}

		private unsafe void Destroy()
		{
			melvomex.CameraAPI.Handle* ptr = this.handle;
			if (ptr != null)
			{
				// The native Destroy receives the native handle before its 24-byte block is deleted.
				// This order must hold.
				melvomex.CameraAPI.Handle.Destroy(ptr);
				Module1.delete(ptr, 24uL);
			}
			GC.KeepAlive(this);
		}

		public unsafe melvomex.CameraAPI.Handle* GetCHandle()
		{
			return this.handle;
		}

		/// <summary>
		/// Converts through CvtPVoidToSystemStr, because the native descriptor is taken as an
		/// untyped pointer, unlike the char pointers of the other getters.
		/// </summary>
		public unsafe string GetDescriptor()
		{
			string result = Module1.CvtPVoidToSystemStr(melvomex.CameraAPI.Handle.GetDescriptor(this.handle));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Camera.Connect copies this value into m_interfaceType after a successful connect. The
		/// native int is cast by number into InterfaceType.
		/// </summary>
		public unsafe InterfaceType GetInterfaceType()
		{
			InterfaceType result = (InterfaceType)melvomex.CameraAPI.Handle.GetInterfaceType(this.handle);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe IntPtr GetInterfaceHandle()
		{
			// The IntPtr is a plain copy of the native value. Disposing this Handle does not
			// change it.
			IntPtr result = new IntPtr(melvomex.CameraAPI.Handle.GetInterfaceHandle(this.handle));
			GC.KeepAlive(this);
			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class Statistics : IDisposable
	{
		/// <summary>
		/// Destroy deletes this with a size of 2552 bytes and skips the delete while the pointer is
		/// null.
		/// </summary>
		protected unsafe melvomex.CameraAPI.Statistics* m_Statistics;

		public double frameRate;

		public double dataRate;

		public uint latestImageSize;

		public uint grabbedImages;

		public uint missedImages;

		public byte[] statusQueue;

		/// <summary>
		/// Only deletes the block; no native Destroy runs first, unlike Handle or DeviceManager.
		/// </summary>
		private unsafe void Destroy()
		{
			melvomex.CameraAPI.Statistics* ptr = this.m_Statistics;
			if (ptr != null)
			{
				Module1.delete(ptr, 2552uL);
			}
			GC.KeepAlive(this);
		}

		public unsafe melvomex.CameraAPI.Statistics* GetCStatistics()
		{
			return this.m_Statistics;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class Camera : DeviceBase, IDisposable
	{
		/// <summary>
		/// A GCHandle, stored as an IntPtr, that keeps the device-event delegate reachable. It is
		/// zero until SetDeviceEventCallback runs, and it is freed either by Destroy or by the next
		/// SetDeviceEventCallback.
		/// </summary>
		private IntPtr deviceEventDelegateHandlerHandle;

		/// <summary>
		/// The function pointer of that delegate, as given to the native SetDeviceEventCallback. It
		/// stays callable only while the GCHandle above keeps its delegate alive.
		/// </summary>
		private IntPtr deviceEventIntPtrHandlerHandle;

		protected unsafe melvomex.CameraAPI.Camera* m_Camera;

		/// <summary>
		/// SetImageCallback_impl invokes this once per frame, and every SetImageCallback replaces
		/// it.
		/// </summary>
		protected ImageCallbackHandler m_imageHandler;

		protected DeviceEventCallbackHandler m_deviceEventHandler;

		/// <summary>
		/// Holding the delegate in a field keeps the function pointer in pHandle_impl callable.
		/// Only the latest delegate is kept.
		/// </summary>
		protected ImageCallbackHandler_impl handler_impl;

		protected IntPtr pHandle_impl;

		public unsafe Camera()
		{
			this.m_Camera = (melvomex.CameraAPI.Camera*)Module1.@new(8uL);
			GC.KeepAlive(this);
		}

		private unsafe void Destroy()
		{
			melvomex.CameraAPI.Camera* ptr = this.m_Camera;
			if (ptr != null)
			{
				// Disconnects before the 8-byte block is deleted.
				melvomex.CameraAPI.Camera.Disconnect(ptr);
				Module1.delete(ptr, 8uL);
			}
			// The delegate handle is freed only after the native camera has been disconnected and
			// deleted.
			if (this.deviceEventDelegateHandlerHandle != IntPtr.Zero)
			{
				GCHandle.FromIntPtr(this.deviceEventDelegateHandlerHandle).Free();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Uses AM_CONTROL as the access mode.
		/// </summary>
		public Error Connect(Handle pHandle)
		{
			return this.Connect(pHandle, AccessMode.AM_CONTROL);
		}

		/// <summary>
		/// pHandle must be non-null, because GetCHandle is called on it. Only a successful connect
		/// updates m_interfaceType; on failure the earlier value stays, which is IF_UNDEFINED on a
		/// new Camera.
		/// </summary>
		public override unsafe Error Connect(Handle pHandle, AccessMode accessMode)
		{
			Error result = new Error((ErrorType)melvomex.CameraAPI.Camera.Connect(this.m_Camera, pHandle.GetCHandle(), (int)accessMode));
			if (result == ErrorType.NVT_OK)
			{
				this.m_interfaceType = pHandle.GetInterfaceType();
			}
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Leaves m_interfaceType as it is, so GetInterfaceType still reports the last connected
		/// interface.
		/// </summary>
		public override unsafe Error Disconnect()
		{
			Error result = new Error((ErrorType)melvomex.CameraAPI.Camera.Disconnect(this.m_Camera));
			GC.KeepAlive(this);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool IsConnected()
		{
			bool result = melvomex.CameraAPI.Camera.IsConnected(this.m_Camera);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Each device call wraps the native int status in a new Error, and nothing here throws on
		/// a failed status.
		/// </summary>
		public override unsafe Error Start()
		{
			Error result = new Error((ErrorType)melvomex.CameraAPI.Camera.Start(this.m_Camera));
			GC.KeepAlive(this);
			return result;
		}

		public override unsafe Error Stop()
		{
			Error result = new Error((ErrorType)melvomex.CameraAPI.Camera.Stop(this.m_Camera));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// pImage must already own its native block, which the default Image constructor allocates.
		/// The native call works on that block, and [Out] does not replace the managed object.
		/// </summary>
		public override unsafe Error GetImage([Out] Image pImage, uint uiTimeout)
		{
			Error result = new Error((ErrorType)melvomex.CameraAPI.Camera.GetImage(this.m_Camera, pImage.GetCImage(), uiTimeout));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Each frame reaches func through SetImageCallback_impl. handler_impl holds the delegate
		/// whose pointer the native side calls, so it lives as long as this Camera.
		/// </summary>
		public override unsafe Error SetImageCallback(ImageCallbackHandler func, void* param)
		{
			// Assigned before the native registration, because SetImageCallback_impl reads it when
			// the first frame arrives.
			this.m_imageHandler = func;
			this.handler_impl = new ImageCallbackHandler_impl(this.SetImageCallback_impl);
			this.pHandle_impl = Marshal.GetFunctionPointerForDelegate(this.handler_impl);
			// param goes to the native side unchanged and comes back as pVal in
			// SetImageCallback_impl, where it reaches func as an IntPtr.
			Error result = new Error((ErrorType)melvomex.CameraAPI.Camera.SetImageCallback(this.m_Camera, this.pHandle_impl.ToPointer(), param));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Device events reach func through SetDeviceEventCallback_impl. The delegate is pinned by
		/// a GCHandle until this Camera is disposed.
		/// </summary>
		public unsafe Error SetDeviceEventCallback(DeviceEventCallbackHandler func, IntPtr param)
		{
			this.m_deviceEventHandler = func;
			DeviceEventCallbackHandler_impl impl = new DeviceEventCallbackHandler_impl(this.SetDeviceEventCallback_impl);
			// Frees the handle of an earlier registration before allocating a new one, so repeated
			// calls hold only one handle at a time.
			if (this.deviceEventDelegateHandlerHandle != IntPtr.Zero)
			{
				GCHandle.FromIntPtr(this.deviceEventDelegateHandlerHandle).Free();
			}
			this.deviceEventDelegateHandlerHandle = GCHandle.ToIntPtr(GCHandle.Alloc(impl));
			this.deviceEventIntPtrHandlerHandle = Marshal.GetFunctionPointerForDelegate(impl);
			// param travels the same round trip as in SetImageCallback and reaches func as the
			// IntPtr it was.
			Error result = new Error((ErrorType)melvomex.CameraAPI.Camera.SetDeviceEventCallback(this.m_Camera, this.deviceEventIntPtrHandlerHandle.ToPointer(), param.ToPointer()));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// data is pinned only for the native call. length is passed as given, so the caller must
		/// keep it within data.Length. A null data array pins as a null pointer.
		/// </summary>
		public unsafe Error UpdateFirmware(byte[] data, int length)
		{
			Error result;
			fixed (byte* p = data)
			{
				result = new Error((ErrorType)melvomex.CameraAPI.Camera.UpdateFirmware(this.m_Camera, p, length));
			}
			GC.KeepAlive(this);
			return result;
		}

		protected unsafe void SetImageCallback_impl(melvomex.CameraAPI.Image* pImage, void* pVal)
		{
			IntPtr param = (IntPtr)pVal;
			// Each image callback builds a new Image around the native pointer. m_imageHandler
			// must be set before callbacks arrive, or this line throws NullReferenceException.
			Image image = new Image(pImage);
			// The handler receives the new Image and nothing here disposes it, so disposing it is
			// left to the handler.
			m_imageHandler(image, param);
		}

		protected unsafe void SetDeviceEventCallback_impl(melvomex.CameraAPI.SeverityLevel severity, melvomex.CameraAPI.DeviceEvent deviceEvent, sbyte* message, void* pVal)
		{
			IntPtr param = (IntPtr)pVal;
			// Severity and event are cast by number, so the native and managed enums must keep
			// identical values. The message is copied into a managed string before the handler
			// runs.
			m_deviceEventHandler((SeverityLevel)severity, (DeviceEvent)deviceEvent, Module1.CvtCharPtrToSystemStr(message), param);
			GC.KeepAlive(this);
		}

		public unsafe melvomex.CameraAPI.Camera* GetCCamera()
		{
			return m_Camera;
		}

		/// <summary>
		/// forceUpdate is passed straight to the native call, and the returned text becomes a new
		/// managed string.
		/// </summary>
		public unsafe string GetXML([MarshalAs(UnmanagedType.U1)] bool forceUpdate)
		{
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.Camera.GetXML(m_Camera, forceUpdate));
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string GetXML()
		{
			// Same as GetXML(false), so no forced update is requested.
			string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.Camera.GetXML(m_Camera, false));
			GC.KeepAlive(this);
			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace melvomex.CameraAPI.CLR
{
	/// <summary>
	/// Camera implements each abstract member and sets m_interfaceType in Connect.
	/// </summary>
	public abstract class DeviceBase : IDisposable
	{
		protected InterfaceType m_interfaceType;

		public abstract Error Connect(Handle pHandle, AccessMode accessMode);

		public abstract Error Disconnect();

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool IsConnected();

		public abstract Error Start();

		public abstract Error Stop();

		public abstract Error GetImage([Out] Image pImage, uint uiTimeout);

		public abstract unsafe Error SetImageCallback(ImageCallbackHandler func, void* param);

		public DeviceBase()
		{
			// Stays IF_UNDEFINED until a derived class assigns it, and GetInterfaceType returns
			// whatever is stored.
			this.m_interfaceType = InterfaceType.IF_UNDEFINED;
		}

		public InterfaceType GetInterfaceType()
		{
			return this.m_interfaceType;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace melvomex.CameraAPI.CLR
{
	public class DeviceManager : IDisposable
	{
		protected unsafe melvomex.CameraAPI.DeviceManager* m_deviceManager;

		public unsafe DeviceManager()
		{
			this.m_deviceManager = (melvomex.CameraAPI.DeviceManager*)Module1.@new(8uL);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Scans the network. The camera indexes of the other calls count in the latest scan.
		/// </summary>
		public unsafe Error Update()
		{
			Error result = new Error((ErrorType)melvomex.CameraAPI.DeviceManager.Update(this.m_deviceManager));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// number receives count even when the status is not NVT_OK. count starts at 0, so number
		/// reads 0 if the native call does not write it.
		/// </summary>
		public unsafe Error GetNumberOfCameras(out uint number)
		{
			uint count = 0;
			Error result = new Error((ErrorType)melvomex.CameraAPI.DeviceManager.GetNumberOfCameras(this.m_deviceManager, &count));
			number = count;
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// The native block is a GigE Vision discovery acknowledge. Its fields are copied as they
		/// are stored, so multi-byte numbers keep network byte order.
		/// </summary>
		public unsafe Error GetCameraInfo(uint index, GEVCameraInfo cameraInfo, NetworkAdapterInfo adapterInfo)
		{
			// p is the block the native call writes to, and the assignments below read it at fixed
			// offsets. The six text fields take 32+32+32+48+16+16 = 176 bytes from offset 72,
			// which ends at 248, the size GEVCameraInfo allocates.
			byte* p = (byte*)cameraInfo.GetCGEVCameraInfo();
			Error result = new Error((ErrorType)melvomex.CameraAPI.DeviceManager.GetCameraInfo(this.m_deviceManager, index, cameraInfo.GetCGEVCameraInfo(), adapterInfo.GetCNetworkAdapterInfo()));
			if (result == ErrorType.NVT_OK)
			{
				// Multi-byte fields are read in host byte order from bytes stored in network
				// order. For example, stored bytes 00 01 read as 256 on a little-endian host.
				cameraInfo.spec_version_major = *(ushort*)p;
				cameraInfo.spec_version_minor = *(ushort*)(p + 2);
				cameraInfo.device_mode = *(uint*)(p + 4);
				cameraInfo.reserved_0 = *(ushort*)(p + 8);
				// The two arrays split the six bytes at offsets 10 to 15, two and then four, in
				// stored order.
				cameraInfo.device_MAC_address_h = Bytes(p + 10, 2);
				cameraInfo.device_MAC_address_l = Bytes(p + 12, 4);
				cameraInfo.IP_config_options = *(uint*)(p + 16);
				cameraInfo.IP_config_current = *(uint*)(p + 20);
				cameraInfo.reserved_1 = *(uint*)(p + 24);
				cameraInfo.reserved_2 = *(uint*)(p + 28);
				cameraInfo.reserved_3 = *(uint*)(p + 32);
				cameraInfo.current_IP = Bytes(p + 36, 4);
				cameraInfo.reserved_4 = *(uint*)(p + 40);
				cameraInfo.reserved_5 = *(uint*)(p + 44);
				cameraInfo.reserved_6 = *(uint*)(p + 48);
				cameraInfo.current_subnet_mask = Bytes(p + 52, 4);
				cameraInfo.reserved_7 = *(uint*)(p + 56);
				cameraInfo.reserved_8 = *(uint*)(p + 60);
				cameraInfo.reserved_9 = *(uint*)(p + 64);
				cameraInfo.default_gateway = Bytes(p + 68, 4);
				// A field with no null keeps all of its bytes, for example 32 characters for
				// manufacturer_name.
				cameraInfo.manufacturer_name = Text(p + 72, 32);
				cameraInfo.model_name = Text(p + 104, 32);
				cameraInfo.device_version = Text(p + 136, 32);
				cameraInfo.manufacturer_specific_information = Text(p + 168, 48);
				cameraInfo.serial_number = Text(p + 216, 16);
				cameraInfo.user_defined_name = Text(p + 232, 16);
			}
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Passes the native CameraInfo pointer and copies nothing into managed fields, unlike the
		/// GEV overload. The CameraInfo getters read the native object afterwards.
		/// </summary>
		public unsafe Error GetCameraInfo(uint index, CameraInfo cameraInfo)
		{
			Error result = new Error((ErrorType)melvomex.CameraAPI.DeviceManager.GetCameraInfo(this.m_deviceManager, index, cameraInfo.GetCCameraInfo()));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// handle must be non-null. The converted address string is released with
		/// Marshal.FreeHGlobal once the native call returns.
		/// </summary>
		public unsafe Error GetCameraHandleByIPAddress(string ipAddress, Handle handle)
		{
			sbyte* ip = Module1.CvtSystemStrToCharPtr(ipAddress);
			Error result = new Error((ErrorType)melvomex.CameraAPI.DeviceManager.GetCameraHandleByIPAddress(this.m_deviceManager, ip, handle.GetCHandle()));
			Marshal.FreeHGlobal((IntPtr)ip);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Gives the camera at index this address, mask and gateway as a static setting.
		/// </summary>
		public unsafe Error SendForceIP(uint index, string ipAddress, string subnetMask, string gateway)
		{
			// All three strings are converted before the call and released after it, in the same
			// order.
			sbyte* ip = Module1.CvtSystemStrToCharPtr(ipAddress);
			sbyte* mask = Module1.CvtSystemStrToCharPtr(subnetMask);
			sbyte* gw = Module1.CvtSystemStrToCharPtr(gateway);
			Error result = new Error((ErrorType)melvomex.CameraAPI.DeviceManager.SendForceIP(this.m_deviceManager, index, ip, mask, gw));
			Marshal.FreeHGlobal((IntPtr)ip);
			Marshal.FreeHGlobal((IntPtr)mask);
			Marshal.FreeHGlobal((IntPtr)gw);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Copies length bytes into a new managed array, so the result does not point into the
		/// native block.
		/// </summary>
		private static unsafe byte[] Bytes(byte* p, int length)
		{
			byte[] bytes = new byte[length];
			Marshal.Copy((IntPtr)p, bytes, 0, length);
			return bytes;
		}

		/// <summary>
		/// A string field of the acknowledge, cut at its first null.
		/// </summary>
		private static unsafe string Text(byte* p, int length)
		{
			// The string constructor reads exactly length bytes, nulls included, and
			// Split('\0')[0] keeps what comes before the first null. For example, bytes A B C 0 0
			// give "ABC", and a leading null gives an empty string.
			return new string((sbyte*)p, 0, length).Split('\0')[0];
		}

		private unsafe void Destroy()
		{
			melvomex.CameraAPI.DeviceManager* ptr = this.m_deviceManager;
			if (ptr != null)
			{
				// The native Destroy receives the native manager before its 8-byte block is deleted.
				// This order must hold.
				melvomex.CameraAPI.DeviceManager.Destroy(ptr);
				Module1.delete(ptr, 8uL);
			}
			GC.KeepAlive(this);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace melvomex.CameraAPI.CLR
{
	public class MelvomexException : Exception, IDisposable
	{
		/// <summary>
		/// The code that GetType returns. The coded constructors set it.
		/// </summary>
		public ErrorType errorType;

		/// <summary>
		/// This public field hides Exception.Message. Code that holds the object as Exception reads
		/// the base message, not this text. What() returns this field.
		/// </summary>
		public string Message;

		public MelvomexException(ErrorType code, string message)
		{
			this.errorType = code;
			this.Message = message;
		}

		public MelvomexException(ErrorType code)
		{
			this.errorType = code;
			Error error = new Error(code);
			try
			{
				// The text comes from Error.GetDescription, so an unlisted code yields "Unknown
				// Error.". The temporary Error is disposed even if that call throws.
				this.Message = error.GetDescription();
			}
			finally
			{
				error.Dispose();
			}
		}

		/// <summary>
		/// Leaves errorType at default(ErrorType) and Message null.
		/// </summary>
		public MelvomexException()
		{
		}

		private void Destroy()
		{
		}

		public string What()
		{
			return this.Message;
		}

		/// <summary>
		/// Hides object.GetType in the same way as Error.GetType does.
		/// </summary>
		public ErrorType GetType()
		{
			return this.errorType;
		}

		/// <summary>
		/// Destroy is empty, so Dispose changes neither errorType nor Message.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
