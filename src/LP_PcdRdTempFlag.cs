/*
 * Delegate reading Count temporary flags from Address into an ANSI StringBuilder rather than into
 * numbers.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdTempFlag(uint PcdConn, uint Address, uint Count,
		[MarshalAs(UnmanagedType.LPStr)] StringBuilder lpData);
}
