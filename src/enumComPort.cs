/*
 * Port kinds run from 0 to 7, bounded by the PCD_FIRST_PORT and PCD_LAST_PORT aliases.
 */
namespace ElveRo.SCommWrapper
{
	public enum enumComPort
	{
		PCD_COM = 0,
		PCD_TAPI = 1,
		PCD_RAS = 2,
		PCD_PC104 = 3,
		PCD_BUES = 4,
		PCD_SOCKET = 5,
		PCD_SBUS_USB = 6,
		PCD_PROFI_SBUS = 7,
		PCD_FIRST_PORT = PCD_COM,
		PCD_LAST_PORT = PCD_PROFI_SBUS
	}
}
