/*
 * Winapi delegate taking LPTStr INI file and section names plus a tagPCDOPENDATA passed by ref.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrChanSetupToIni([In] [MarshalAs(UnmanagedType.LPTStr)] string lpszIniFile,
		[In] [MarshalAs(UnmanagedType.LPTStr)] string lpszAppName, ref tagPCDOPENDATA lpOpenData);
}
