/*
 * Delegate reading text Number into an ANSI buffer, with its length passed by reference in
 * lpLength.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdText(uint PcdConn, uint Number, ref uint lpLength,
		[MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszText);
}
