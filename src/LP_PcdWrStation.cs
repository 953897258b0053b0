/*
 * Delegate writing a Station number, with the same shape as LP_PcdSetStation.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrStation(uint PcdConn, uint Station);
}
