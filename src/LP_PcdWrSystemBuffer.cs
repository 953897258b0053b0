/*
 * Delegate writing Count int values of a given Type to system buffer Address.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrSystemBuffer(uint PcdConn, uint Type, uint Address, uint Count,
		/* in */ ref int lpData);
}
