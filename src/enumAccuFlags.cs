/*
 * Single-bit flags from 0x01 to 0x08 that can be combined with bitwise OR.
 */
namespace ElveRo.SCommWrapper
{
    public enum enumAccuFlags
    {
        PCD_ZERO = 0x08,
        PCD_NEG = 0x04,
        PCD_ERROR = 0x02,
        PCD_ACCU = 0x01
    }
}
