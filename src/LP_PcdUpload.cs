/*
 * Winapi delegate taking a connection, a CPU, an LPTStr file name, a Control value and a callback
 * window handle.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdUpload(uint PcdConn, uint Cpu, [In] [MarshalAs(UnmanagedType.LPTStr)] string lpszFilename, uint Control,
		IntPtr hCallbackWnd);
}
