/*
 * Declares the enums, callback delegates and opaque structs that managed code uses to talk to a
 * native camera library. Each callback has two forms. One is a managed form that takes CLR enums,
 * a string and an IntPtr. The other is a raw _impl form that takes pointers. The structs at the
 * end carry no readable fields beyond their first one. StructLayout fixes each struct's full
 * native byte size, so code can size them and pass them by pointer but cannot inspect them from
 * managed code.
 */
using System;

namespace melvomex
{
	namespace CameraAPI
	{
		namespace CLR
		{
			/// <summary>
			/// AM_UNKNOWN is the first implicit member and takes 0, so a default-initialized
			/// AccessMode reads as AM_UNKNOWN, not AM_NONE. The values then rise by one in
			/// declaration order up to AM_EXCLUSIVE = 4.
			/// </summary>
			public enum AccessMode
			{
				AM_UNKNOWN,
				AM_NONE,
				AM_READ_ONLY,
				AM_CONTROL,
				AM_EXCLUSIVE
			}

			/// <summary>
			/// BM_DIRECT is 0, so it is the value of any BufferMode that was never assigned.
			/// </summary>
			public enum BufferMode
			{
				BM_DIRECT,
				BM_BUFFERED
			}

			/// <summary>
			/// Numbering starts at 1, so default(DebayerMethod) is 0, which names no member. A
			/// switch over this enum needs a branch for that unnamed value. NEAREST_NEIGHBOR and
			/// EDGE_SENSE follow as 2 and 3.
			/// </summary>
			public enum DebayerMethod
			{
				HQ_LINEAR = 1,
				NEAREST_NEIGHBOR,
				EDGE_SENSE
			}

			/// <summary>
			/// Every member has an explicit value, so reordering the members changes nothing, and
			/// default(DeviceEvent) is 0, which matches none of them. Casting an unlisted integer
			/// still yields a DeviceEvent, so use Enum.IsDefined to tell listed codes from others.
			/// </summary>
			public enum DeviceEvent
			{
				NVT_DEVICE_DISCONNECTED = 1073741825,
				NVT_DEVICE_HEARTBEAT_TIMEOUT = 536870913,
				NVT_DEVICE_FIRMWARE_IS_UPDATING = 268439552,
				NVT_DEVICE_IO_OPERATION_ABORTED = 995
			}
			/// <summary>
			/// Severity and event arrive as the CLR enums declared in this namespace, and the
			/// message arrives as a managed string. The param argument is an untyped pointer-sized
			/// value whose meaning the handler must already know.
			/// </summary>
			public delegate void DeviceEventCallbackHandler(SeverityLevel severity, DeviceEvent deviceEvent, string message, IntPtr param);
			/// <summary>
			/// Raw form that native code calls. It uses the enums from melvomex.CameraAPI rather
			/// than the CLR ones, and passes the message as a narrow character pointer. Its
			/// parameter order must match DeviceEventCallbackHandler.
			/// </summary>
			internal unsafe delegate void DeviceEventCallbackHandler_impl(melvomex.CameraAPI.SeverityLevel severity, melvomex.CameraAPI.DeviceEvent deviceEvent, sbyte* message, void* pVal);

			/// <summary>
			/// Members without an initializer take the previous value plus one. So NVT_OK is 0,
			/// right after NVT_ERROR_UNDEFINED = -1, and an unassigned ErrorType reads as success.
			/// The first run continues without gaps up to NVT_ERROR_INVALID_OPERATION = 32.
			/// Inserting or moving a member inside a run shifts every later value in that run, so
			/// new codes go at the end of a run or get explicit values.
			/// </summary>
			public enum ErrorType
			{
				NVT_ERROR_UNDEFINED = -1,
				NVT_OK,
				NVT_ERROR_FAILED,
				NVT_ERROR_TIMEOUT,
				NVT_ERROR_NO_IMAGE,
				NVT_ERROR_NOT_IMPLEMENTED,
				NVT_ERROR_NOT_OPENED,
				NVT_ERROR_NOT_STARTED,
				NVT_ERROR_ALREADY_OPENED,
				NVT_ERROR_ALREADY_STARTED,
				NVT_ERROR_FAILED_TO_OPEN,
				NVT_ERROR_FAILED_TO_START,
				NVT_ERROR_FAILED_TO_GET_HANDLE,
				NVT_ERROR_INVALID_HANDLE,
				NVT_ERROR_FAILED_TO_ACCESS_REGISTER,
				NVT_ERROR_INVALID_REGISTER_ADDRESS,
				NVT_ERROR_FORMAT_NOT_SUPPORTED,
				NVT_ERROR_INVALID_FORMAT,
				NVT_ERROR_FAILED_TO_SAVE_IMAGE,
				NVT_ERROR_INVALID_CHANNEL_NUMBER,
				NVT_ERROR_ABS_CONTROL_NOT_SUPPORTED,
				NVT_ERROR_IDLE_STATE,
				NVT_ERROR_INVALID_INTERFACE,
				NVT_ERROR_REG_INVALID_RESPONSE,
				NVT_ERROR_REG_FAULT,
				NVT_ERROR_FAILED_TO_CREATE_SOCKET,
				NVT_ERROR_INVALID_ARGUMENT,
				NVT_ERROR_FAILED_TO_LOAD_IMAGE,
				NVT_ERROR_FAILED_TO_LOAD_XML,
				NVT_ERROR_FAILED_TO_EXTRACT_XML_FILE,
				NVT_ERROR_INVALID_VALUE,
				NVT_ERROR_BUFFER_TOO_SMALL,
				NVT_ERROR_INCOMPLETE_IMAGE,
				NVT_ERROR_INVALID_OPERATION,
				/// <summary>
				/// Starts a second run: FEATURE_NOT_FOUND through XML_PARSE_ERROR take 268435457 to
				/// 268435460.
				/// </summary>
				NVT_ERROR_INVALID_CAMERA_INTERFACE = 268435456,
				NVT_ERROR_FEATURE_NOT_FOUND,
				NVT_ERROR_FEATURE_TYPE_MISMATCH,
				NVT_ERROR_ELEMENT_NOT_FOUND,
				NVT_ERROR_XML_PARSE_ERROR,
				/// <summary>
				/// The GVCP run climbs from here to STATUS_BUSY = 536903687.
				/// </summary>
				NVT_ERROR_GVCP_NOT_IMPLEMENTED = 536903681,
				NVT_ERROR_GVCP_INVALID_PARAMETER,
				NVT_ERROR_GVCP_STATUS_INVALID_ADDRESS,
				NVT_ERROR_GVCP_STATUS_WRITE_PROTECT,
				NVT_ERROR_GVCP_STATUS_BAD_ALIGNMENT,
				NVT_ERROR_GVCP_STATUS_ACCESS_DENIED,
				NVT_ERROR_GVCP_STATUS_BUSY,
				/// <summary>
				/// This explicit value skips 536903688 to 536903691, which name no member.
				/// DATA_OVERRN and INVALID_HEADER follow as 536903693 and 536903694.
				/// </summary>
				NVT_ERROR_GVCP_STATUS_PACKET_UNAVAILABLE = 536903692,
				NVT_ERROR_GVCP_STATUS_DATA_OVERRN,
				NVT_ERROR_GVCP_STATUS_INVALID_HEADER,
				/// <summary>
				/// Skips 536903695, then runs on to STATUS_ACTION_LATE = 536903702.
				/// </summary>
				NVT_ERROR_GVCP_STATUS_PACKET_NOT_YET_AVAILABLE = 536903696,
				NVT_ERROR_GVCP_STATUS_PACKET_AND_PREV_REMOVED_FROM_MEMORY,
				NVT_ERROR_GVCP_STATUS_PACKET_REMOVED_FROM_MEMORY,
				NVT_ERROR_GVCP_STATUS_NO_REF_TIME,
				NVT_ERROR_GVCP_STATUS_PACKET_TEMPORARILY_UNAVAILABLE,
				NVT_ERROR_GVCP_STATUS_OVERFLOW,
				NVT_ERROR_GVCP_STATUS_ACTION_LATE,
				/// <summary>
				/// Explicit, so members appended to the run above leave this value unchanged.
				/// </summary>
				NVT_ERROR_GVCP_STATUS_ERROR = 536907775
			}

			/// <summary>
			/// Like DebayerMethod, this enum starts at 1 and leaves 0 unnamed. BMP, JPEG and TIFF
			/// are 2, 3 and 4.
			/// </summary>
			public enum FileFormat
			{
				RAW = 1,
				BMP,
				JPEG,
				TIFF
			}

			public delegate void ImageCallbackHandler(Image image, IntPtr param);
			/// <summary>
			/// This raw form is public, unlike DeviceEventCallbackHandler_impl. The image arrives
			/// as a pointer to the 64-byte Image struct declared below, and the parameter arrives
			/// as void*.
			/// </summary>
			public unsafe delegate void ImageCallbackHandler_impl(melvomex.CameraAPI.Image* pImage, void* pVal);

			/// <summary>
			/// IF_UNDEFINED to TTA are 0 to 3. ONVIF restarts at 61440, and MELVOMEX_PROTOCOL, NU3
			/// and RTSP take 61441 to 61443, leaving every value between 4 and 61439 unnamed.
			/// </summary>
			public enum InterfaceType
			{
				IF_UNDEFINED,
				U3V,
				GEV,
				TTA,
				ONVIF = 61440,
				MELVOMEX_PROTOCOL,
				NU3,
				RTSP
			}

			/// <summary>
			/// PT_JPEG is pinned at 5, which leaves 4 unnamed. PT_JPEG2000, PT_H264 and
			/// PT_CHUNK_ONLY follow as 6, 7 and 8.
			/// </summary>
			public enum PayloadType
			{
				PT_UNKNOWN,
				PT_IMAGE,
				PT_RAW_DATA,
				PT_FILE,
				PT_JPEG = 5,
				PT_JPEG2000,
				PT_H264,
				PT_CHUNK_ONLY
			}

			/// <summary>
			/// Every member has an explicit value, and InvalidPixelFormat is the only one set to 0,
			/// so default(PixelFormat) is InvalidPixelFormat. A cast from an unlisted integer still
			/// gives a PixelFormat, which Enum.IsDefined rejects.
			/// </summary>
			public enum PixelFormat
			{
				Mono1p = 16842807,
				Mono2p = 16908344,
				Mono4p = 17039417,
				Mono8 = 17301505,
				Mono8s = 17301506,
				Mono10 = 17825795,
				Mono10p = 17432646,
				Mono12 = 17825797,
				Mono12p = 17563719,
				Mono14 = 17825829,
				Mono14p = 17694980,
				Mono16 = 17825799,
				BayerBG4p = 17039632,
				BayerBG8 = 17301515,
				BayerBG10 = 17825807,
				BayerBG10p = 17432658,
				BayerBG12 = 17825811,
				BayerBG12p = 17563731,
				BayerBG14 = 17826060,
				BayerBG14p = 17694984,
				BayerBG16 = 17825841,
				BayerGB4p = 17039631,
				BayerGB8 = 17301514,
				BayerGB10 = 17825806,
				BayerGB10p = 17432660,
				BayerGB12 = 17825810,
				BayerGB12p = 17563733,
				BayerGB14 = 17826059,
				BayerGB14p = 17694983,
				BayerGB16 = 17825840,
				BayerGR4p = 17039629,
				BayerGR8 = 17301512,
				BayerGR10 = 17825804,
				BayerGR10p = 17432662,
				BayerGR12 = 17825808,
				BayerGR12p = 17563735,
				BayerGR14 = 17826057,
				BayerGR14p = 17694981,
				BayerGR16 = 17825838,
				BayerRG4p = 17039630,
				BayerRG8 = 17301513,
				BayerRG10 = 17825805,
				BayerRG10p = 17432664,
				BayerRG12 = 17825809,
				BayerRG12p = 17563737,
				BayerRG14 = 17826058,
				BayerRG14p = 17694982,
				BayerRG16 = 17825839,
				RGBa8 = 35651606,
				RGBa10 = 37748831,
				RGBa10p = 36175968,
				RGBa12 = 37748833,
				RGBa12p = 36700258,
				RGBa14 = 37748835,
				RGBa16 = 37748836,
				RGB8 = 35127316,
				RGB8_Planar = 35127329,
				RGB10 = 36700184,
				RGB10_Planar = 36700194,
				RGB10p = 35520604,
				RGB10p32 = 35651613,
				RGB12 = 36700186,
				RGB12_Planar = 36700195,
				RGB12p = 35913821,
				RGB14 = 36700254,
				RGB16 = 36700211,
				RGB16_Planar = 36700196,
				RGB565p = 34603061,
				BGRa8 = 35651607,
				BGRa10 = 37748812,
				BGRa10p = 36175949,
				BGRa12 = 37748814,
				BGRa12p = 36700239,
				BGRa14 = 37748816,
				BGRa16 = 37748817,
				BGR8 = 35127317,
				BGR10 = 36700185,
				BGR10p = 35520584,
				BGR12 = 36700187,
				BGR12p = 35913801,
				BGR14 = 36700234,
				BGR16 = 36700235,
				BGR565p = 34603062,
				R8 = 17301705,
				R10 = 17432778,
				R12 = 17563851,
				R16 = 17825996,
				G8 = 17301709,
				G10 = 17432782,
				G12 = 17563855,
				G16 = 17826000,
				B8 = 17301713,
				B10 = 17432786,
				B12 = 17563859,
				B16 = 17826004,
				Coord3D_ABC8 = 35127474,
				Coord3D_ABC8_Planar = 35127475,
				Coord3D_ABC10p = 35520731,
				Coord3D_ABC10p_Planar = 35520732,
				Coord3D_ABC12p = 35913950,
				Coord3D_ABC12p_Planar = 35913951,
				Coord3D_ABC16 = 36700345,
				Coord3D_ABC16_Planar = 36700346,
				Coord3D_ABC32f = 39846080,
				Coord3D_ABC32f_Planar = 39846081,
				Coord3D_AC8 = 34603188,
				Coord3D_AC8_Planar = 34603189,
				Coord3D_AC10p = 34865392,
				Coord3D_AC10p_Planar = 34865393,
				Coord3D_AC12p = 35127538,
				Coord3D_AC12p_Planar = 35127539,
				Coord3D_AC16 = 35651771,
				Coord3D_AC16_Planar = 35651772,
				Coord3D_AC32f = 37748930,
				Coord3D_AC32f_Planar = 37748931,
				Coord3D_A8 = 17301679,
				Coord3D_A10p = 17432789,
				Coord3D_A12p = 17563864,
				Coord3D_A16 = 17825974,
				Coord3D_A32f = 18874557,
				Coord3D_B8 = 17301680,
				Coord3D_B10p = 17432790,
				Coord3D_B12p = 17563865,
				Coord3D_B16 = 17825975,
				Coord3D_B32f = 18874558,
				Coord3D_C8 = 17301681,
				Coord3D_C10p = 17432791,
				Coord3D_C12p = 17563866,
				Coord3D_C16 = 17825976,
				Coord3D_C32f = 18874559,
				Confidence1 = 17301700,
				Confidence1p = 16842949,
				Confidence8 = 17301702,
				Confidence16 = 17825991,
				Confidence32f = 18874568,
				BiColorBGRG8 = 34603174,
				BiColorBGRG10 = 35651753,
				BiColorBGRG10p = 34865322,
				BiColorBGRG12 = 35651757,
				BiColorBGRG12p = 35127470,
				BiColorRGBG8 = 34603173,
				BiColorRGBG10 = 35651751,
				BiColorRGBG10p = 34865320,
				BiColorRGBG12 = 35651755,
				BiColorRGBG12p = 35127468,
				SCF1WBWG8 = 17301607,
				SCF1WBWG10 = 17825896,
				SCF1WBWG10p = 17432681,
				SCF1WBWG12 = 17825898,
				SCF1WBWG12p = 17563755,
				SCF1WBWG14 = 17825900,
				SCF1WBWG16 = 17825901,
				SCF1WGWB8 = 17301614,
				SCF1WGWB10 = 17825903,
				SCF1WGWB10p = 17432688,
				SCF1WGWB12 = 17825905,
				SCF1WGWB12p = 17563762,
				SCF1WGWB14 = 17825907,
				SCF1WGWB16 = 17825908,
				SCF1WGWR8 = 17301621,
				SCF1WGWR10 = 17825910,
				SCF1WGWR10p = 17432695,
				SCF1WGWR12 = 17825912,
				SCF1WGWR12p = 17563769,
				SCF1WGWR14 = 17825914,
				SCF1WGWR16 = 17825915,
				SCF1WRWG8 = 17301628,
				SCF1WRWG10 = 17825917,
				SCF1WRWG10p = 17432702,
				SCF1WRWG12 = 17825919,
				SCF1WRWG12p = 17563776,
				SCF1WRWG14 = 17825921,
				SCF1WRWG16 = 17825922,
				YCbCr8 = 35127387,
				YCbCr8_CbYCr = 35127354,
				YCbCr10_CbYCr = 36700291,
				YCbCr10p_CbYCr = 35520644,
				YCbCr12_CbYCr = 36700293,
				YCbCr12p_CbYCr = 35913862,
				YCbCr411_8 = 34340954,
				YCbCr411_8_CbYYCrYY = 34340924,
				YCbCr422_8 = 34603067,
				YCbCr422_8_CbYCrY = 34603075,
				YCbCr422_10 = 35651685,
				YCbCr422_10_CbYCrY = 35651737,
				YCbCr422_10p = 34865287,
				YCbCr422_10p_CbYCrY = 34865306,
				YCbCr422_12 = 35651686,
				YCbCr422_12_CbYCrY = 35651739,
				YCbCr422_12p = 35127432,
				YCbCr422_12p_CbYCrY = 35127452,
				YCbCr601_8_CbYCr = 35127357,
				YCbCr601_10_CbYCr = 36700297,
				YCbCr601_10p_CbYCr = 35520650,
				YCbCr601_12_CbYCr = 36700299,
				YCbCr601_12p_CbYCr = 35913868,
				YCbCr601_411_8_CbYYCrYY = 34340927,
				YCbCr601_422_8 = 34603070,
				YCbCr601_422_8_CbYCrY = 34603076,
				YCbCr601_422_10 = 35651725,
				YCbCr601_422_10_CbYCrY = 35651741,
				YCbCr601_422_10p = 34865294,
				YCbCr601_422_10p_CbYCrY = 34865310,
				YCbCr601_422_12 = 35651727,
				YCbCr601_422_12_CbYCrY = 35651743,
				YCbCr601_422_12p = 35127440,
				YCbCr601_422_12p_CbYCrY = 35127456,
				YCbCr709_8_CbYCr = 35127360,
				YCbCr709_10_CbYCr = 36700305,
				YCbCr709_10p_CbYCr = 35520658,
				YCbCr709_12_CbYCr = 36700307,
				YCbCr709_12p_CbYCr = 35913876,
				YCbCr709_411_8_CbYYCrYY = 34340930,
				YCbCr709_422_8 = 34603073,
				YCbCr709_422_8_CbYCrY = 34603077,
				YCbCr709_422_10 = 35651733,
				YCbCr709_422_10_CbYCrY = 35651745,
				YCbCr709_422_10p = 34865302,
				YCbCr709_422_10p_CbYCrY = 34865314,
				YCbCr709_422_12 = 35651735,
				YCbCr709_422_12_CbYCrY = 35651747,
				YCbCr709_422_12p = 35127448,
				YCbCr709_422_12p_CbYCrY = 35127460,
				YCbCr2020_8_CbYCr = 35127540,
				YCbCr2020_10_CbYCr = 36700405,
				YCbCr2020_10p_CbYCr = 35520758,
				YCbCr2020_12_CbYCr = 36700407,
				YCbCr2020_12p_CbYCr = 35913976,
				YCbCr2020_411_8_CbYYCrYY = 34341113,
				YCbCr2020_422_8 = 34603258,
				YCbCr2020_422_8_CbYCrY = 34603259,
				YCbCr2020_422_10 = 35651836,
				YCbCr2020_422_10_CbYCrY = 35651837,
				YCbCr2020_422_10p = 34865406,
				YCbCr2020_422_10p_CbYCrY = 34865407,
				YCbCr2020_422_12 = 35651840,
				YCbCr2020_422_12_CbYCrY = 35651841,
				YCbCr2020_422_12p = 35127554,
				YCbCr2020_422_12p_CbYCrY = 35127555,
				YUV8_UYV = 35127328,
				YUV411_8_UYYVYY = 34340894,
				YUV422_8 = 34603058,
				YUV422_8_UYVY = 34603039,
				Mono10Packed = 17563652,
				Mono12Packed = 17563654,
				BayerBG10Packed = 17563689,
				BayerBG12Packed = 17563693,
				BayerGB10Packed = 17563688,
				BayerGB12Packed = 17563692,
				BayerGR10Packed = 17563686,
				BayerGR12Packed = 17563690,
				BayerRG10Packed = 17563687,
				BayerRG12Packed = 17563691,
				RGB10V1Packed = 35651612,
				RGB12V1Packed = 35913780,
				/// <summary>
				/// The two NV12 entries are the only negative members and have different codes. A
				/// value stored as one never compares equal to the other, and range checks must not
				/// assume formats are positive.
				/// </summary>
				YUV420_NV12_deprecated = -2146697215,
				YUV420_NV12 = -2113142783,
				InvalidPixelFormat = 0
			}

			/// <summary>
			/// Each value sets one distinct bit: 2^28, 2^29, 2^30, and bit 31 for SL_FATAL. That
			/// makes SL_FATAL equal to int.MinValue, so comparing severities as signed integers
			/// ranks SL_FATAL below SL_INFO. default(SeverityLevel) is 0 and matches no member.
			/// </summary>
			public enum SeverityLevel
			{
				SL_INFO = 268435456,
				SL_WARNING = 536870912,
				SL_ERROR = 1073741824,
				SL_FATAL = -2147483648
			}
		}

		namespace GenICam
		{
			/// <summary>
			/// This enum has the same name as CLR.AccessMode but is a separate type: here RW is 0
			/// and is the default. A file that imports both namespaces must qualify the name, or
			/// the reference is ambiguous.
			/// </summary>
			public enum AccessMode
			{
				RW,
				RO,
				WO
			}

			public enum FloatRepresentation
			{
				FR_Linear,
				FR_Logarithmic,
				FR_PureNumber
			}

			public enum IncMode
			{
				IM_Linear,
				IM_Step,
				IM_List
			}

			public enum IntRepresentation
			{
				IR_Linear,
				IR_Logarithmic,
				IR_Boolean,
				IR_PureNumber,
				IR_HexNumber,
				IR_IPV4Address,
				IR_MACAddress
			}

			/// <summary>
			/// Values rise in declaration order from BEGINNER = 0 to INVISIBLE = 3, so reordering
			/// members changes their integer values.
			/// </summary>
			public enum Visibility
			{
				BEGINNER,
				EXPERT,
				GURU,
				INVISIBLE
			}
		}
	}

	namespace CameraAPI
	{
		namespace GenICam
		{
			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
			[System.Runtime.CompilerServices.NativeCppClassAttribute()]
			public partial struct CameraInterface
			{
				/// <summary>
				/// Size = 16 reserves 16 bytes, but this field covers only the first 8. The other 8
				/// have no managed member. Every struct in this GenICam block has the same 16-byte,
				/// 8-plus-8 shape.
				/// </summary>
				private long nativeData;	// off:0 len:8
			}

			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
			[System.Runtime.CompilerServices.NativeCppClassAttribute()]
			public partial struct IBoolean
			{
				private long nativeData;	// off:0 len:8
			}

			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
			[System.Runtime.CompilerServices.NativeCppClassAttribute()]
			public partial struct ICategory
			{
				private long nativeData;	// off:0 len:8
			}

			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
			[System.Runtime.CompilerServices.NativeCppClassAttribute()]
			public partial struct ICommand
			{
				private long nativeData;	// off:0 len:8
			}

			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
			[System.Runtime.CompilerServices.NativeCppClassAttribute()]
			public partial struct IEnumEntry
			{
				private long nativeData;	// off:0 len:8
			}

			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
			[System.Runtime.CompilerServices.NativeCppClassAttribute()]
			public partial struct IEnumeration
			{
				private long nativeData;	// off:0 len:8
			}

			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
			[System.Runtime.CompilerServices.NativeCppClassAttribute()]
			public partial struct IFloat
			{
				private long nativeData;	// off:0 len:8
			}

			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
			[System.Runtime.CompilerServices.NativeCppClassAttribute()]
			public partial struct IInteger
			{
				private long nativeData;	// off:0 len:8
			}

			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
			[System.Runtime.CompilerServices.NativeCppClassAttribute()]
			public partial struct IString
			{
				private long nativeData;	// off:0 len:8
			}
		}

		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
		[System.Runtime.CompilerServices.NativeCppClassAttribute()]
		public partial struct HostControllerInfo
		{
			/// <summary>
			/// Size 8 equals this field exactly, so no unnamed bytes follow it.
			/// </summary>
			private long nativeData;	// off:0 len:8
		}

		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
		[System.Runtime.CompilerServices.NativeCppClassAttribute()]
		public partial struct Image
		{
			/// <summary>
			/// 64 bytes in all: 8 bytes through this field and 56 bytes beyond it that have no
			/// managed member.
			/// </summary>
			private long nativeData;	// off:0 len:8
		}

		/// <summary>
		/// Size 114 is not a multiple of 8. The 2-byte short sets 2-byte alignment, so 114 is also
		/// the array stride, and 112 bytes follow the field. UnsafeValueTypeAttribute flags the
		/// type as holding an unmanaged array that might overflow.
		/// </summary>
		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 114)]
		[System.Runtime.CompilerServices.NativeCppClassAttribute()]
		[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
		public struct NU3CameraInfo
		{
			private short nativeData;	// off:0 len:2
		}

		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
		[System.Runtime.CompilerServices.NativeCppClassAttribute()]
		public partial struct NetworkAdapterInfo
		{
			/// <summary>
			/// 16 bytes, with 8 reached through the field and 8 beyond it. It carries no
			/// UnsafeValueType marker, unlike the camera-info structs around it.
			/// </summary>
			private long nativeData;	// off:0 len:8
		}

		/// <summary>
		/// 2552 bytes, of which this long covers only the first 8, leaving 2544 unnamed. Copying it
		/// by value moves the whole block, so pass it by pointer or ref.
		/// </summary>
		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 2552)]
		[System.Runtime.CompilerServices.NativeCppClassAttribute()]
		[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
		public struct Statistics
		{
			private long nativeData;	// off:0 len:8
		}

		/// <summary>
		/// 248 bytes led by a 4-byte int, so 244 bytes lie after the field and the struct aligns to
		/// 4.
		/// </summary>
		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 248)]
		[System.Runtime.CompilerServices.NativeCppClassAttribute()]
		[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
		public struct TTACameraInfo
		{
			private int nativeData;	// off:0 len:4
		}

		/// <summary>
		/// 180 bytes led by a 2-byte short, so 178 bytes follow it, and 180 is a multiple of 2 and
		/// is the full array stride.
		/// </summary>
		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 180)]
		[System.Runtime.CompilerServices.NativeCppClassAttribute()]
		[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
		public struct U3VCameraInfo
		{
			private short nativeData;	// off:0 len:2
		}
	}
}
