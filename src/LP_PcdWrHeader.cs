/*
 * Delegate writing a tagPCDHEADER structure for one Cpu of a connection.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrHeader(uint PcdConn, uint Cpu, /* in */ ref tagPCDHEADER lpHeader);
}
