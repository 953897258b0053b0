/*
 * Declares six option flags as distinct powers of two, 1 through 32.
 */
namespace ElveRo.SCommWrapper
{
    public enum enumPCDOPTFLAGS: int
    {
        /// <summary>
        /// Separate bits let several options combine in one int.
        /// </summary>
        PCDOPTFLAG_RESETOUTPUTENABLE  = (1 << 0),
        PCDOPTFLAG_XOB1ENABLE         = (1 << 1),
        PCDOPTFLAG_RUNHALTENABLE      = (1 << 2),
        PCDOPTFLAG_FULLRS232          = (1 << 3),
        PCDOPTFLAG_TERMINATION        = (1 << 4),
        PCDOPTFLAG_ETHERNETRIO        = (1 << 5),
    }
}
