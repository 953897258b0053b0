/*
 * Winapi delegate taking type, address, count and data as an ANSI LPStr string.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrOF(uint PcdConn, uint Type, uint Address, uint Count,
		[In] [MarshalAs(UnmanagedType.LPStr)] string lpData);
}
