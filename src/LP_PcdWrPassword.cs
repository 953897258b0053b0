/*
 * Winapi delegate taking a connection, an ANSI password string and a Timeout value.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrPassword(uint PcdConn, [In] [MarshalAs(UnmanagedType.LPStr)] string lpszPassword, uint Timeout);
}
