/*
 * Delegate writing Count temporary registers from lpData, starting at Address.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrTempReg(uint PcdConn, uint Address, uint Count, ref int lpData);
}
