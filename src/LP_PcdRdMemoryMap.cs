/*
 * Delegate reading a memory map: sizes come back through ref uints, allocation through a
 * structure, program names as a raw IntPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdMemoryMap(uint PcdConn, ref uint lpMemSize, ref uint lpExtSize,
		ref tagPCDMEMALLOC lpMemAlloc, ref IntPtr lpszProgNames);
}
