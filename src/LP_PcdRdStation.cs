/*
 * Delegate returning a station number through the ref uint lpStation.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdStation(uint PcdConn, ref uint lpStation);
}
