/*
 * Winapi delegate passing a named block's type, size and byte data with a cookie and an
 * LP_RWPCDBLOCK_NOTIFY callback.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWRFBDataStream(uint PcdConn, uint blockType, [In] [MarshalAs(UnmanagedType.LPStr)] string blockName,
		uint blockSize, [In] byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
}
