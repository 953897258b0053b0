/*
 * Delegate writing a tagPCDEXTHDR2 header, the structure type that LP_PcdWrAllocation also takes.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrExtHeader2(uint PcdConn, ref tagPCDEXTHDR2 lpExtHdr);
}
