/*
 * Delegate for a native Winapi function writing LAN information into a caller-sized ANSI
 * StringBuilder.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdLAN(uint PcdConn, [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszInfo);
}
