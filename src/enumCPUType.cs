/*
 * PCD_LAST_TYPE aliases PCD7V at 9, while PCDMxx7 at 0xFF lies beyond it.
 */
namespace ElveRo.SCommWrapper
{
	public enum enumCPUType
	{
		PCDUNKNOWN = 0x00,
		PCD1 = 0x01,
		PCD2 = 0x02,
		PCD3 = 0x03,
		PCD4 = 0x04,
		PCD5 = 0x05,
		PCD6 = 0x06,
		PCD7 = 0x07,
		PCS1 = 0x08,
		PCD7V = 0x09,
		PCDMxx7 = 0xFF,
        PCD_LAST_TYPE = PCD7V
    }
}
