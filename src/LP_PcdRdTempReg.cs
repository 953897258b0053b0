/*
 * Delegate reading Count temporary registers starting at Address into lpData.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdTempReg(uint PcdConn, uint Address, uint Count, ref uint lpData);
}
