/*
 * Delegate opening a status dialog from tagPCDOPENDATA; unlike the others shown, it returns an
 * IntPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate IntPtr LP_PcdStatusDialog(IntPtr hParentWnd,
		ref tagPCDOPENDATA lpOpenData);
}
