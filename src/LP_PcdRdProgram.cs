/*
 * Delegate reading nLines program lines starting at LineNo into lpProg.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdProgram(uint PcdConn, uint LineNo, uint nLines, ref uint lpProg);
}
