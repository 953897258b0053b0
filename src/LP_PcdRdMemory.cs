/*
 * Delegate for a native function reading Count memory values from Address into lpData.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdMemory(uint PcdConn, /* in */ uint Address, /* in */ uint Count, ref /* out */ uint lpData);
}
