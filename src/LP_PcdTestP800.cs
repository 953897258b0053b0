/*
 * Delegate taking only the connection handle and returning an int result.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdTestP800(uint PcdConn);
}
