/*
 * Delegate writing a header supplied by reference as a tagPCDEXTHDR structure.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrExtHeader(uint PcdConn, ref tagPCDEXTHDR lpExtHdr);
}
