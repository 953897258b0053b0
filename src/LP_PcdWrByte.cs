/*
 * Delegate writing Count bytes from lpData starting at Adds.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrByte(uint PcdConn, uint Adds, uint Count, [In] byte[] lpData);
}
