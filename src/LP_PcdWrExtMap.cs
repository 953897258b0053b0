/*
 * Delegate writing a map supplied by reference as a tagPCDEXTMAP structure.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrExtMap(uint PcdConn, ref tagPCDEXTMAP lpExtMap);
}
