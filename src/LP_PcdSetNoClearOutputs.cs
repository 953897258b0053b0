/*
 * Delegate setting the no-clear-outputs option; the bool is marshaled as a four-byte Win32 BOOL.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdSetNoClearOutputs(uint PcdConn, [MarshalAs(UnmanagedType.Bool)]  bool bNoClearOutputs); 
}
