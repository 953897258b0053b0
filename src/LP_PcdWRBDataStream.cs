/*
 * Delegate writing blockSize bytes to a numbered block, passing a notify callback and a cookie.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWRBDataStream(uint PcdConn, uint blockType, uint blockNumber, uint blockSize,
		[In] byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
}
