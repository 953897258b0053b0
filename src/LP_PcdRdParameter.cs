/*
 * Delegate reading parameter ParmNum into an ANSI buffer; bInit is marshaled as a four-byte Win32
 * BOOL.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdParameter(uint PcdConn, uint ParmNum,[MarshalAs(UnmanagedType.LPStr)]  StringBuilder lpszParm, [MarshalAs(UnmanagedType.Bool)] bool bInit);

}
