/*
 * Winapi delegate taking a connection, an ANSI password string and an Access value.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrP1Password(uint PcdConn, [In] [MarshalAs(UnmanagedType.LPStr)] string Password, uint Access);
}
