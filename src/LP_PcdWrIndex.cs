/*
 * Delegate passing a single uint Index value to connection PcdConn.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrIndex(uint PcdConn, uint Index);
}
