/*
 * Delegate sending SrcSize bytes and filling lpDestData, with lpAidNumber and lpDestSize passed by
 * reference.
 */
using System.Runtime.InteropServices;

namespace ElveRo.SCommWrapper
{
	[UnmanagedFunctionPointer(CallingConvention.Winapi)]
	public delegate int LP_PcdWebServerSComm(uint PcdConn, uint RidNumber, uint PackN, byte[] lpSrcData, uint SrcSize,
		ref uint lpAidNumber, byte[] lpDestData, ref uint lpDestSize);
}
