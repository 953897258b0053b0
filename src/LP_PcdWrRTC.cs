/*
 * Delegate writing Count int values of a given Type, starting at Address.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrRTC(uint PcdConn, uint Type, uint Address, uint Count, ref int lpData);
}
