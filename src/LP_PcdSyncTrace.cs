/*
 * Delegate passing a trace condition, an address and a size to a connection.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdSyncTrace(uint PcdConn, uint condition, uint address, uint size);
}
