/*
 * Delegate writing one Data value to EEPROM Address on a connection.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrEEPROM(uint PcdConn, uint Address, uint Data);
}
