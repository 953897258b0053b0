/*
 * Delegate restarting one Cpu of a connection with a restart Type.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRestart(uint PcdConn, uint Cpu, uint Type); 
}
