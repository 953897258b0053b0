/*
 * Delegate filling a caller-sized ANSI StringBuilder with a version string for a connection.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdVersion(uint PcdConn,
		[MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszVersion);
}
