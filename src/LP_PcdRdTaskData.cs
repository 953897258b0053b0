/*
 * Delegate reading Count items of one task, selected by Type and TaskId, into lpData bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdTaskData(uint PcdConn, uint Type, uint TaskId, uint Address, uint Count,
		ref byte lpData);
}
