/*
 * Winapi delegate taking a connection, a station number and an extra station as an ANSI string.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdSetStationEx(uint PcdConn, uint Station, [In] [MarshalAs(UnmanagedType.LPStr)] string ExtraStation);
}
