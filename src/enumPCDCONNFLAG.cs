/*
 * Declares four single-bit connection flags, 1, 2, 4 and 8, combinable with OR.
 */
namespace ElveRo.SCommWrapper
{
    public enum enumPCDCONNFLAG: int
    {
        PCD_FL_ISBUESPP = (1 << 0),
        PCD_FL_ISBUESUP = (1 << 1),
        PCD_FL_NOAUTODIAL = (1 << 2),
        PCD_FL_NOHANGUP = (1 << 3),
    }
}
