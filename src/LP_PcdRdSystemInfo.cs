/*
 * Delegate taking cDataSrc bytes at lpDataSrc and filling lpDataDst, with its size passed through
 * lpcDataDst.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdSystemInfo(uint PcdConn, uint Type, ref byte lpDataSrc, uint cDataSrc, ref byte lpDataDst, ref uint lpcDataDst);
}
