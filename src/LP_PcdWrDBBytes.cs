/*
 * Delegate writing nBytes bytes into DB Number, starting at byte Offset.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrDBBytes(uint PcdConn, uint Number, uint Offset, uint nBytes, [In] byte[] lpData);
}
