/*
 * Callback type taken by the block writers; it receives data, its size, a cookie and lParam.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_RWPCDBLOCK_NOTIFY(ref byte lpData, uint sizeData, uint cookie, uint lParam);
}
