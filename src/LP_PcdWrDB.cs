/*
 * Delegate writing Size int values, starting at lpData, for DB Number.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrDB(uint PcdConn, uint Number, uint Size, ref int lpData);
}
