/*
 * Delegate writing tagPCDMEMALLOC, tagPCDSBUSDATA and tagPCDEXTHDR2 structures together, plus a
 * Control value.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrAllocation(uint PcdConn, ref tagPCDMEMALLOC lpMemAlloc,
		ref tagPCDSBUSDATA lpSbusData,
		ref tagPCDEXTHDR2 lpExtHeader,
		uint Control);
}
