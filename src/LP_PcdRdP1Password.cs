/*
 * Delegate reading a password into an ANSI StringBuilder and an access value into lpAccess.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdP1Password(uint PcdConn, [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszPassword, ref uint lpAccess);
}
