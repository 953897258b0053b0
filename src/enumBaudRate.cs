/*
 * Values are indexes 0 to 12, not speeds; PCD_LASTBAUDRATE aliases PCD_115200 at 12.
 */
namespace ElveRo.SCommWrapper
{
	public enum enumBaudRate
	{
		PCD_110 = 0,
		PCD_150 = 1,
		PCD_300 = 2,
		PCD_600 = 3,
		PCD_1200 = 4,
		PCD_2400 = 5,
		PCD_4800 = 6,
		PCD_9600 = 7,
		PCD_19200 = 8,
		PCD_38400 = 9,
		PCD_76800 = 10,
		PCD_57600 = 11,
		PCD_115200 = 12,
		PCD_LASTBAUDRATE = PCD_115200
	} 
}
