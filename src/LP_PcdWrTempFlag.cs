/*
 * Winapi delegate taking an address, a count and data as an ANSI LPStr string.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrTempFlag(uint PcdConn, uint Address, uint Count,
		[In] [MarshalAs(UnmanagedType.LPStr)] string lpData);
}
