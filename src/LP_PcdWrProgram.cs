/*
 * Delegate writing nLines program lines from lpProg, starting at LineNo.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrProgram(uint PcdConn, uint LineNo, uint nLines, /* in */ ref int lpProg);
}
