/*
 * Delegate writing a clock value supplied in a tagPCDCLOCK structure.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrClock(uint PcdConn, ref tagPCDCLOCK lpClock);
}
