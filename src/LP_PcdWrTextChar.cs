/*
 * Winapi delegate taking a text number, offset, length and the text as ANSI LPStr.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrTextChar(uint PcdConn, uint Number, uint Offset, uint Length,
		[In] [MarshalAs(UnmanagedType.LPStr)] string lpszText);
}
