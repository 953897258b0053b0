/*
 * Older subtypes use values 1 to 5 and newer ones 15 to 91, so the two groups share one numeric
 * space without overlapping.
 */
namespace ElveRo.SCommWrapper
{
    public enum enumCPUSubType
    {
        /* orig PCD1 controllers, obsolete */
        PCDX_M1 = 0x01,
        PCDX_M2 = 0x02,
        PCDX_M3 = 0x03,
        PCDX_M4 = 0x04,
        PCDX_M5 = 0x05,

        /* new PCD7 controllers */
        PCDX_M150 = 15,
        PCDX_M170 = 17,
        PCDX_M480 = 48,
        PCDX_T770 = 77,
        PCDX_M910 = 91,
    }
}
