/*
 * Converts between null-terminated 8-bit C strings and managed .NET strings, in both directions,
 * for unmanaged interop.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe string CvtPVoidToSystemStr(void* pVOID)
    {
        string ret = new string((sbyte*)pVOID);
        return ret;
    }

    internal static unsafe string CvtCharPtrToSystemStr(sbyte* pChar)
    {
        string ret = new string(pChar);
        return ret;
    }
    internal static unsafe sbyte* CvtSystemStrToCharPtr(string str)
    {
        // The ANSI copy lives on the unmanaged heap, so the caller must release the returned
        // pointer with Marshal.FreeHGlobal.
        var arr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(str);
        return (sbyte*)arr.ToPointer();
    }
}
