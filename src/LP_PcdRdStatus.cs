/*
 * Delegate reading the status of one Cpu into the ref uint lpStatus.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdStatus(uint PcdConn, uint Cpu, ref uint lpStatus);
}
