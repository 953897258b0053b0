/*
 * Delegate writing Count byte values for a task chosen by Type and TaskId.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrTaskData(uint PcdConn, uint Type, uint TaskId, uint Address, uint Count,
		/* in */ [In] byte[] lpData);
}
