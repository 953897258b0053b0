/*
 * Delegate writing nItems int values into DB Number, starting at item Item.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWrDBItem(uint PcdConn, uint Number,
		/* in */ uint Item, uint nItems,
		ref int lpData);
}
