/*
 * Delegate writing a tagPCDSBUSDATA structure, mirroring the signature of LP_PcdRdSbusData.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrSbusData(uint PcdConn, ref tagPCDSBUSDATA lpSbusData);
}
