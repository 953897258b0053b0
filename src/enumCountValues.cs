/*
 * Fixed sizes and limits; PCD_MAXBAUDRATE copies enumBaudRate.PCD_LASTBAUDRATE, so it equals 12.
 */
namespace ElveRo.SCommWrapper
{
	public enum enumCountValues
	{
		PCD_VERSIONSIZE = 9,
		PCD_P800VERSSIZE = 8,
		PCD_MAXBAUDRATE = (int)enumBaudRate.PCD_LASTBAUDRATE,
		PCD_MAXPROTOCOL = 2,
		PCD_MAXRETRY = 5,
		PCD_LANSIZE = 9,
		PCD_PROGNAMESIZE = 8
	}
}
