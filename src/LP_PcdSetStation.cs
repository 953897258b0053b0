/*
 * Delegate passing a Station number to set on connection PcdConn.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdSetStation(uint PcdConn, uint Station);
}
