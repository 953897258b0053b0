/*
 * Delegate filling a tagPCDOPENDATA by reference from an ini file and a channel name, both
 * marshaled as LPTStr strings.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdSetChannel([In] [MarshalAs(UnmanagedType.LPTStr)] string lpszIniFile,
		[In] [MarshalAs(UnmanagedType.LPTStr)] string lpszChannelName, ref tagPCDOPENDATA lpOpenData);
}
