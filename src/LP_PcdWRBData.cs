/*
 * Delegate writing dataSize bytes to a block; keep the notify delegate referenced while native
 * code can still call it.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWRBData(uint PcdConn, uint blockType, uint blockNumber, uint blockAddress, uint dataSize,
		[In] byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
}
