/*
 * Delegate returning the type of text Number through the ref uint lpType.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdRdTextType(uint PcdConn, uint Number, ref uint lpType);
}
