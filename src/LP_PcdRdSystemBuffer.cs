/*
 * Delegate reading Count system-buffer values of a Type from Address into lpData.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdSystemBuffer(uint PcdConn, uint Type, uint Address, uint Count, /* out */ ref uint lpData);
}
