/*
 * Declares internal, fixed-size placeholder value types, so none is visible outside this assembly.
 * Each exposes only a leading int or long field, while StructLayout Size reserves the remaining
 * bytes. The sizes used are 4, 8, 16, 24, 32, 40, 48, 56, 104 and 120 bytes. If one of these is
 * embedded in another sequential layout, a Size that differs from the native object's would shift
 * every offset after it.
 */
namespace std
{
	/// <summary>
	/// All four 32-byte blocks carry UnsafeValueTypeAttribute, and 24 of their 32 bytes lie after
	/// the field with no managed accessor.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
	internal struct OpaqueBlock32B
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
	internal struct OpaqueBlock32A
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
	internal struct OpaqueBlock32D
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
	internal struct OpaqueBlock32C
	{
		private long nativeData; // off:0 len:8
	}

	/// <summary>
	/// Size equals the 4-byte int field, so this field is the whole value. OpaqueIntA and _Lockit
	/// have the same shape.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct OpaqueIntB
	{
		private int nativeData; // off:0 len:4
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct OpaqueIntA
	{
		private int nativeData; // off:0 len:4
	}

	/// <summary>
	/// The seven OpaqueLong structs and the three underscore-named 8-byte types after them each
	/// fill Size 8 exactly with one long. With sequential layout they align to 8 and leave no
	/// trailing bytes.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct OpaqueLongD
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct OpaqueLongE
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct OpaqueLongA
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct OpaqueLongF
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct OpaqueLongG
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct OpaqueLongB
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct OpaqueLongC
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Basic_container_proxy_ptr12
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Container_base12
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Facet_base
	{
		private long nativeData; // off:0 len:8
	}

	/// <summary>
	/// 16 bytes with only the first 8 named. _Generic_error_category, _Iostream_error_category2,
	/// _Iterator_base12 and _Ref_count_base have the same size.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Container_proxy
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Generic_error_category
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Iostream_error_category2
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Iterator_base12
	{
		private long nativeData; // off:0 len:8
	}

	/// <summary>
	/// The only 24-byte type here: 16 bytes follow the field.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Cl_names
	{
		private long nativeData; // off:0 len:8
	}

	/// <summary>
	/// This 40-byte size is shared by the next four _Node_ types. 32 bytes follow the field, and
	/// since 40 is a multiple of 8, arrays keep an 8-aligned stride.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Node_assert
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Node_back
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Node_capture
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Node_end_group
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Node_end_rep
	{
		private long nativeData; // off:0 len:8
	}

	/// <summary>
	/// 32 bytes, as is _Node_endif. Unlike the 32-byte opaque blocks, neither is marked
	/// UnsafeValueType.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Node_base
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Node_endif
	{
		private long nativeData; // off:0 len:8
	}

	/// <summary>
	/// 48 bytes, the same size as _Root_node, with 40 of them after the field.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Node_if
	{
		private long nativeData; // off:0 len:8
	}

	/// <summary>
	/// 56 bytes, the largest _Node_ type in this file, with 48 bytes after the field.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Node_rep
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Root_node
	{
		private long nativeData; // off:0 len:8
	}

	/// <summary>
	/// The two 120-byte blocks are the largest types in this file and are marked UnsafeValueType.
	/// 112 bytes lie beyond the field.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 120)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
	internal struct OpaqueBlock120B
	{
		private long nativeData; // off:0 len:8
	}

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 120)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
	internal struct OpaqueBlock120A
	{
		private long nativeData; // off:0 len:8
	}

	/// <summary>
	/// 104 bytes with 96 after the field, and no UnsafeValueType marker, unlike the 120-byte
	/// blocks.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 104)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Locinfo
	{
		private long nativeData; // off:0 len:8
	}

	/// <summary>
	/// Another 4-byte type whose int field fills its whole declared Size.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Lockit
	{
		private int nativeData; // off:0 len:4
	}

	/// <summary>
	/// The last 16-byte type: 8 bytes of field followed by 8 unnamed bytes.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct _Ref_count_base
	{
		private long nativeData; // off:0 len:8
	}
}
