/*
 * Delegate writing Count int values, starting at lpData, to memory Address.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrMemory(uint PcdConn, uint Address, uint Count, /* in */ ref int lpData);
}
