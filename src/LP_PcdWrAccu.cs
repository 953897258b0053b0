/*
 * Delegate passing a uint Flags value for an Accu write on a connection.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrAccu(uint PcdConn, uint Flags);
}
