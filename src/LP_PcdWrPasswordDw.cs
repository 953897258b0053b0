/*
 * Delegate sending a numeric password, dwPassword, together with a Timeout value.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrPasswordDw(uint PcdConn, uint dwPassword, uint Timeout);
}
