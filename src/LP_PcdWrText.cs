/*
 * Winapi delegate taking a text number, a Size and the text as ANSI LPStr.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrText(uint PcdConn, uint Number, uint Size,
		[In] [MarshalAs(UnmanagedType.LPStr)] string lpszText);
}
