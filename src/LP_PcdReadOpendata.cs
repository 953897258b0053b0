/*
 * Winapi delegate for a native call that fills tagPCDOPENDATA by ref from LPTStr file and section
 * names.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdReadOpendata(ref tagPCDOPENDATA lpOpenData, [In] [MarshalAs(UnmanagedType.LPTStr)] string lpFileName,
		[In] [MarshalAs(UnmanagedType.LPTStr)] string lpSectionName, uint Flags);
}
