/*
 * Delegate reading text Number from character Offset into an ANSI buffer, with the length passed
 * by reference through lpLength.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdTextChar(uint PcdConn, uint Number, uint Offset, ref uint lpLength,
		[MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszText); 
}
